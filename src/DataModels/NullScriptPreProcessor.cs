namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Knows no scripts: text passes through unchanged and no text is a script, so typed text
	/// always goes to the value setter.
	/// </summary>
	public class NullScriptPreProcessor : IScriptPreprocessor
	{
		public string EscapeAsLiteral(string text)
		{
			return text;
		}

		public string EscapeAsNonLiteral(string script)
		{
			return script;
		}

		public string UnescapeAsLiteral(string text)
		{
			return text;
		}

		public string UnescapeAsNonLiteral(string text)
		{
			return null;
		}
	}
}
