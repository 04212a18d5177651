using System;
using System.IO;

namespace Agilent.BELDEREX.InterOpModels
{
	/// <summary>
	/// Writes the platform lines of an error report.
	/// </summary>
	public static class PlatformInfo
	{
		public static void Write(TextWriter writer)
		{
			writer.WriteLine(" * OS: {0}", Environment.OSVersion);
			writer.WriteLine(" * Runtime: {0}", Environment.Version);
			writer.WriteLine(" * Machine: {0}", Environment.MachineName);
		}
	}
}
