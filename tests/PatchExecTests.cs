/*
 * Runs the patch tool with command-line arguments through PatchRunner.Run and checks its exit
 * code, the texts of the windows it shows and the files it writes. The overload with an out array
 * is given a DialogResult and yields the window texts; the plain one is used where the run writes
 * a log or a folder. Each test first points WINDOWS_INSTALLER_STATE at a sample installer state
 * file. LocalizedString is checked on its own against the UI culture.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.DDPatch;
using Microsoft.WindowsInstaller;
using Xunit;

namespace Tests
{
	public class PatchExecTests
	{
		public PatchExecTests()
		{
			Environment.SetEnvironmentVariable("WINDOWS_INSTALLER_STATE", Path.Combine(PatchRunner.Root, "stubs/sample/installer-state.txt"));
		}

		[Fact]
		public void UsageShowsTheManifestTitleAndItsOptions()
		{
			string[] windows;
			// /? shows one usage window and exits with 0; the window starts with the manifest's
			// title and lists each option.
			Assert.Equal(0, PatchRunner.Run(out windows, DialogResult.OK, "/?"));
			var box = Assert.Single(windows);
			Assert.StartsWith("Sample Update for Example Suite\nOptions:", box);
			foreach (var line in new[] { "/U  --  Uninstall", "/Ld  --", "/Lp  --", "/Lf  --", "/Xp[:path]" })
				Assert.Contains(line, box);
		}

		/// <summary>
		/// An unknown switch, a bare file name, an empty target, an unknown extract letter and a
		/// dash in place of the colon each exit with -1 after one usage window.
		/// </summary>
		[Theory]
		[InlineData("/Z")]
		[InlineData("patch.msp")]
		[InlineData("/T:")]
		[InlineData("/Xq:out")]
		[InlineData("/Xm-out")]
		public void BadArgumentsShowUsageAndFail(string argument)
		{
			string[] windows;
			Assert.Equal(-1, PatchRunner.Run(out windows, DialogResult.OK, argument));
			Assert.StartsWith("Sample Update for Example Suite", Assert.Single(windows));
		}

		[Fact]
		public void LogListsDetailsProductsAndFiles()
		{
			var log = Path.Combine(PatchRunner.TempFolder(), "out.log");
			// The letters after /L pick the sections, details, products and files, and the log's
			// path follows the colon.
			Assert.Equal(0, PatchRunner.Run("/Ldpf:" + log));
			var text = File.ReadAllText(log);
			// The expected lines are joined with Environment.NewLine, so the check holds on any
			// platform.
			Assert.Contains("KB123456  {6E1F8A7C-3B2D-4C5E-9F10-2A3B4C5D6E7F}" + Environment.NewLine + "uninstallable", text);
			Assert.Contains("Example Suite" + Environment.NewLine + "TargetVersions=1.0" + Environment.NewLine + "TargetLanguages=1033" + Environment.NewLine +
				"InstalledVersion=1.0.4.0" + Environment.NewLine + "InstalledLanguage=1033" + Environment.NewLine + "InstalledLocation=C:\\Example\\", text);
			Assert.Contains("Example Viewer" + Environment.NewLine + "TargetVersions=2.1.5" + Environment.NewLine + Environment.NewLine, text);
			Assert.Contains("example.dll  1.0.0.3 (1033)" + Environment.NewLine + "(binary patch)" + Environment.NewLine + "TargetVersions=1.0.0.1,1.0.0.2" + Environment.NewLine +
				"TargetLanguages=1033" + Environment.NewLine + "InstalledLocation=C:\\Example\\bin\\example.dll" + Environment.NewLine + "InstalledVersion=1.0.0.2", text);
		}

		[Fact]
		public void LogLettersChooseTheSections()
		{
			var log = Path.Combine(PatchRunner.TempFolder(), "out.log");
			// An upper-case P is accepted and writes only products: a target version appears, but
			// neither the patch's details nor the file entry.
			Assert.Equal(0, PatchRunner.Run("/LP:" + log));
			var text = File.ReadAllText(log);
			Assert.Contains("TargetVersions=2.1.5", text);
			Assert.DoesNotContain("KB123456", text);
			Assert.DoesNotContain("(binary patch)", text);
		}

		[Fact]
		public void ExtractManifestWritesIntoAFolder()
		{
			var folder = PatchRunner.TempFolder();
			// /Xm with a folder writes manifest.xml there, equal to the sample manifest.
			Assert.Equal(0, PatchRunner.Run("/Xm:" + folder));
			Assert.Equal(File.ReadAllText(Path.Combine(PatchRunner.Root, "MicrosoftDDPatch/sample/manifest.xml")), File.ReadAllText(Path.Combine(folder, "manifest.xml")));
		}

		[Fact]
		public void ExtractManifestWithoutPathAsksForTheFile()
		{
			string[] windows;
			// Without a path a window titled Extract Manifest is shown; cancelling it still exits
			// with 0.
			Assert.Equal(0, PatchRunner.Run(out windows, DialogResult.Cancel, "/Xm"));
			Assert.StartsWith("Extract Manifest", Assert.Single(windows));
		}

		[Fact]
		public void ExtractPatchWritesTransformsCabinetAndSummary()
		{
			var folder = PatchRunner.TempFolder();
			Assert.Equal(0, PatchRunner.Run("/Xp:" + folder));
			var msp = Path.Combine(folder, "KB123456.msp");
			using (var db = Installer.OpenDatabase(msp, DatabaseOpenMode.ReadOnly))
			{
				// Each transform is stored together with a '#' companion, ExampleSuitePro.mst is
				// left out, and the cabinet is a stream named PATCH_CAB.
				foreach (var transform in new[] { "ExampleSuite.mst", "#ExampleSuite.mst", "ExampleViewer.mst", "#ExampleViewer.mst" })
					Assert.True(db.RowExists("_Storages", transform), transform);
				Assert.False(db.RowExists("_Storages", "ExampleSuitePro.mst"));
				Assert.True(db.RowExists("_Streams", "PATCH_CAB"));
			}
			using (var summary = Installer.SummaryInformation(msp, 0))
			{
				// The revision number begins with the code logged next to KB123456, LastSavedBy
				// lists the four storages, each after a colon, in the same order, and the word
				// count is 3.
				Assert.Equal("{6E1F8A7C-3B2D-4C5E-9F10-2A3B4C5D6E7F}{11111111-2222-3333-4444-555555555555}{66666666-7777-8888-9999-AAAAAAAAAAAA}", summary.RevisionNumber);
				Assert.Equal("{A1B2C3D4-0001-0000-0000-000000000001};{A1B2C3D4-0002-0000-0000-000000000002}", summary.Template);
				Assert.Equal(":ExampleSuite.mst;:#ExampleSuite.mst;:ExampleViewer.mst;:#ExampleViewer.mst", summary.LastSavedBy);
				Assert.Equal(3, summary.WordCount);
			}
		}

		[Fact]
		public void CreateWithTargetFolderWritesBoth()
		{
			// The out folder does not exist yet; /C with /T creates it and writes both the
			// manifest and the patch.
			var folder = Path.Combine(PatchRunner.TempFolder(), "out");
			Assert.Equal(0, PatchRunner.Run("/C", "/T:" + folder));
			Assert.True(File.Exists(Path.Combine(folder, "manifest.xml")));
			Assert.True(File.Exists(Path.Combine(folder, "KB123456.msp")));
		}

		[Fact]
		public void FileExtractionAndAdminModeAreNotImplemented()
		{
			string[] windows;
			// /Xf shows one message and exits with 0, while /A exits with -1.
			Assert.Equal(0, PatchRunner.Run(out windows, DialogResult.OK, "/Xf:out"));
			Assert.Contains("Files extraction not yet implemented.", Assert.Single(windows));
			Assert.Equal(-1, PatchRunner.Run("/A"));
		}

		[Fact]
		public void LocalizedStringFallsBackToEnglish()
		{
			var title = new LocalizedString { ENU = "Update", DEU = "Aktualisierung" };
			// An unknown language number falls back to ENU when read, while setting it throws.
			Assert.Equal("Update", title[9999]);
			Assert.Throws<ArgumentOutOfRangeException>(() => title[9999] = "x");
			var culture = Thread.CurrentThread.CurrentUICulture;
			try
			{
				// ToString picks the text for the UI culture: German gets DEU, and French, having
				// no text of its own, gets ENU; the culture is restored in finally.
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
				Assert.Equal("Aktualisierung", title.ToString());
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("fr-FR");
				Assert.Equal("Update", title.ToString());
			}
			finally
			{
				Thread.CurrentThread.CurrentUICulture = culture;
			}
		}
	}
}
