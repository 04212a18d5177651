namespace Agilent.BELDEREX.DataModels
{
	/// <summary>
	/// Tells a script from a literal in a field's text. The Unescape methods read typed text: as a
	/// literal value, or as a script (null when the text is no script). The Escape methods give the
	/// text that shows a value or a script.
	/// </summary>
	public interface IScriptPreprocessor
	{
		string EscapeAsLiteral(string text);
		string EscapeAsNonLiteral(string script);
		string UnescapeAsLiteral(string text);
		string UnescapeAsNonLiteral(string text);
	}
}
