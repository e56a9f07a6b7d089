/*
 * STAND-IN for the cabinet library (Microsoft.Cab.MiniExtract), which these machines lack. It holds
 * the one member the patch installer calls and hands the work to Debian's cabextract.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.Cab.MiniExtract
{
	public static class Cabinet
	{
		// Returns the named file of the cabinet, or null when the cabinet does not hold it.
		public static Stream Extract(Stream cabinet, string name)
		{
			var folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			try
			{
				var cabFile = Path.Combine(folder, "cabinet.cab");
				using (var file = File.Create(cabFile))
					cabinet.CopyTo(file);
				var psi = new ProcessStartInfo("cabextract", "-q -d \"" + Path.Combine(folder, "out") + "\" -F \"" + name + "\" \"" + cabFile + "\"");
				psi.UseShellExecute = false;
				psi.RedirectStandardError = true;
				using (var process = Process.Start(psi))
				{
					process.StandardError.ReadToEnd();
					process.WaitForExit();
				}
				var extracted = Path.Combine(Path.Combine(folder, "out"), name);
				return File.Exists(extracted) ? new MemoryStream(File.ReadAllBytes(extracted)) : null;
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}
	}
}
