/*
 * Tests the patch installer's install, uninstall and target selection, both by running the built
 * exe through PatchRunner and by calling static members of the PatchInstallation type through
 * reflection. The constructor gives each test a temporary folder holding an installer state file,
 * two local patch packages and a shell-script msiexec.exe placed first on PATH. That script keeps
 * a copy of each package it receives, then runs the msiexec.exe from stubs/scripts. Tests read the
 * resulting log through Runs and choose exit codes through MSIEXEC_EXIT_CODE. Dispose puts back
 * PATH, the exit code, the manifest field and the registry key, because all of these are
 * process-wide and the tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.DDPatch;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	public class PatchInstallationTests : IDisposable
	{
		/// <summary>
		/// Product codes used as [product] section names in the state file. Both also serve as the
		/// codes the built patch targets: Suite alone, or Suite and Viewer joined by ';'.
		/// </summary>
		const string Suite = "{A1B2C3D4-0001-0000-0000-000000000001}";
		const string Viewer = "{A1B2C3D4-0002-0000-0000-000000000002}";
		/// <summary>
		/// Uninstall reads UninstallString from this HKLM key. Dispose deletes it again.
		/// </summary>
		const string UninstallKey = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\KB123456";
		/// <summary>
		/// Looked up by name, so that Call can reach this type's static methods, public or not.
		/// </summary>
		static readonly Type Installation = typeof(PatchExec).Assembly.GetType("Microsoft.DDPatch.PatchInstallation");
		/// <summary>
		/// Static field of PatchExec holding the manifest. Tests assign a PatchManifest to it so
		/// that Call runs against that manifest, and Dispose sets it back to null.
		/// </summary>
		static readonly FieldInfo ManifestField = typeof(PatchExec).GetField("manifest", BindingFlags.NonPublic | BindingFlags.Static);
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets a fresh random folder.
		/// </summary>
		readonly string folder = PatchRunner.TempFolder();
		readonly string log;
		/// <summary>
		/// PATH as it was before the constructor changed it; Dispose restores this value.
		/// </summary>
		readonly string path = Environment.GetEnvironmentVariable("PATH");

		public PatchInstallationTests()
		{
			log = Path.Combine(folder, "msiexec.log");
			Environment.SetEnvironmentVariable("MSIEXEC_LOG", log);
			// PATH entries are joined with ':'. The folder comes first, so its msiexec.exe is
			// found before the one in stubs/scripts.
			Environment.SetEnvironmentVariable("PATH", folder + ":" + Path.Combine(PatchRunner.Root, "stubs/scripts") + ":" + path);
			// A product with a local package that holds Feature ProTools, and a patch applied to it
			// whose package says that it uninstalls.
			File.Copy(Path.Combine(PatchRunner.Root, "stubs/sample/ExampleSuite.msi"), Path.Combine(folder, "suite.msi"));
			// Each package holds one _SummaryInformation row with a Comments value.
			// InstallPatchesEachMatchingProduct expects {OLD} among the revision number's codes
			// but not {KEPT}.
			File.WriteAllText(Path.Combine(folder, "old.msp"), "_SummaryInformation\tComments\tCan uninstall\n");
			File.WriteAllText(Path.Combine(folder, "kept.msp"), "_SummaryInformation\tComments\tPermanent\n");
			// Two patches are applied to Suite, each with its own local package.
			State(Product(Suite, "1.0.4.0", "suite.msi") +
				"[patch {OLD}]\nProducts=" + Suite + "\nLocalPackage=old.msp\n[patch {KEPT}]\nProducts=" + Suite + "\nLocalPackage=kept.msp\n");
			// An msiexec earlier on PATH that keeps the package it is given, then hands on to the stand-in.
			File.WriteAllText(Path.Combine(folder, "msiexec.exe"), "#!/bin/sh\ncp \"$2\" \"$0.$(date +%N).msp\"\nexec \"" + Path.Combine(PatchRunner.Root, "stubs/scripts/msiexec.exe") + "\" \"$@\"\n");
			// File.WriteAllText creates the script without execute permission, and it must be
			// executable to be run from PATH.
			Executable(Path.Combine(folder, "msiexec.exe"));
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("PATH", path);
			Environment.SetEnvironmentVariable("MSIEXEC_EXIT_CODE", null);
			ManifestField.SetValue(null, null);
			// With false, no exception is thrown when the key was never created.
			Registry.LocalMachine.DeleteSubKeyTree(UninstallKey, false);
		}

		/// <summary>
		/// Builds one [product] section. For Suite, Substring(9, 4) yields "-000". When package is
		/// null the LocalPackage line is left out, so that product has no local package for
		/// conditions to read.
		/// </summary>
		static string Product(string code, string version, string package)
		{
			return "[product " + code + "]\nProductName=Product " + code.Substring(9, 4) + "\nVersionString=" + version + "\nLanguage=1033\n" +
				(package == null ? "" : "LocalPackage=" + package + "\n");
		}

		/// <summary>
		/// Replaces the whole state, including what the constructor wrote, and points
		/// WINDOWS_INSTALLER_STATE at it.
		/// </summary>
		void State(string text)
		{
			var file = Path.Combine(folder, "state.txt");
			File.WriteAllText(file, text);
			Environment.SetEnvironmentVariable("WINDOWS_INSTALLER_STATE", file);
		}

		static void Executable(string file)
		{
			using (var chmod = System.Diagnostics.Process.Start("chmod", "+x \"" + file + "\""))
				chmod.WaitForExit();
		}

		/// <summary>
		/// Each msiexec call adds one line; if nothing ran there is no log, so the result is empty.
		/// </summary>
		string[] Runs()
		{
			return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
		}

		/// <summary>
		/// Invokes a static method (null target) and rethrows the inner exception, so assertions
		/// see the method's own exception.
		/// </summary>
		static object Call(string method, params object[] args)
		{
			try
			{
				return Installation.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(null, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		[Fact]
		public void InstallPatchesEachMatchingProduct()
		{
			Assert.Equal(0, PatchRunner.Run("/Q"));
			var run = Assert.Single(Runs());
			// The line reads "msiexec /p <package> ...", so the third space-separated word is the
			// package path.
			var msp = run.Split(' ')[2];
			Assert.Equal("msiexec /p " + msp + " /qn REBOOT=ReallySuppress", run);
			// The installer's temporary package is gone after the run. The copy kept by the script
			// is what the assertions below inspect.
			Assert.False(File.Exists(msp));
			var kept = Directory.GetFiles(folder, "msiexec.exe.*.msp").Single();
			using (var summary = Microsoft.WindowsInstaller.Installer.SummaryInformation(kept, 0))
			{
				Assert.Equal("{6E1F8A7C-3B2D-4C5E-9F10-2A3B4C5D6E7F}{11111111-2222-3333-4444-555555555555}{66666666-7777-8888-9999-AAAAAAAAAAAA}{OLD}", summary.RevisionNumber);
				Assert.Equal(Suite, summary.Template);
			}
			using (var db = Microsoft.WindowsInstaller.Installer.OpenDatabase(kept, Microsoft.WindowsInstaller.DatabaseOpenMode.ReadOnly))
				Assert.True(db.RowExists("_Storages", "ExampleSuitePro.mst"));
		}

		[Fact]
		public void InstallWithLogAndWithoutQuietPassesThemOn()
		{
			Assert.Equal(0, PatchRunner.Run("/I", "/L:install.log"));
			// /L:install.log becomes "/l*v install.log"; without /Q no /qn appears.
			Assert.EndsWith(" /l*v install.log REBOOT=ReallySuppress", Assert.Single(Runs()));
		}

		[Fact]
		public void AFailureStopsLaterProducts()
		{
			State(Product(Suite, "1.0.4.0", "suite.msi") + Product(Viewer, "2.1.5.0", null));
			// The tests use the listed codes one per msiexec call in turn. Here both products are
			// patched, giving two runs.
			Environment.SetEnvironmentVariable("MSIEXEC_EXIT_CODE", "0 0");
			Assert.Equal(0, PatchRunner.Run("/Q"));
			Assert.Equal(2, Runs().Length);
			File.Delete(log);
			Environment.SetEnvironmentVariable("MSIEXEC_EXIT_CODE", "1 0");
			// The first call fails with 1, that code is returned, and Viewer is never run.
			Assert.Equal(1, PatchRunner.Run("/Q"));
			Assert.Single(Runs());
		}

		[Fact]
		public void NothingMatchingRunsThePackageOnce()
		{
			State(Product(Suite, "2.0.0.0", null));
			Environment.SetEnvironmentVariable("MSIEXEC_EXIT_CODE", "7");
			Assert.Equal(7, PatchRunner.Run("/Q"));
			Assert.Single(Runs());
			using (var summary = Microsoft.WindowsInstaller.Installer.SummaryInformation(Directory.GetFiles(folder, "msiexec.exe.*.msp").Single(), 0))
				Assert.Equal(Suite + ";" + Viewer, summary.Template);
		}

		[Theory]
		[InlineData("/I", "/U")]
		[InlineData("/A", "/I")]
		[InlineData("/A:admin", "/U")]
		public void ConflictingActionsShowUsage(string first, string second)
		{
			string[] windows;
			// The single window is answered with OK, and nothing is run.
			Assert.Equal(-1, PatchRunner.Run(out windows, DialogResult.OK, first, second));
			Assert.Single(windows);
			Assert.Empty(Runs());
		}

		/// <summary>
		/// Suite's version is 1.0.4.0. Only as many fields as the target has are compared: "1.0.4"
		/// matches, "1.0.5" differs in the third field, "1" checks one field, and "" checks none,
		/// so it matches.
		/// </summary>
		[Theory]
		[InlineData("1.0", true)]
		[InlineData("1.1", false)]
		[InlineData("1.0.4", true)]
		[InlineData("1.0.5", false)]
		[InlineData("2.0", false)]
		[InlineData("1", true)]
		[InlineData("", true)]
		public void VersionMatchesAsManyFieldsAsTheTargetGives(string target, bool matches)
		{
			Assert.Equal(matches, Call("ValidateTargetProductVersion", Suite, target));
		}

		[Fact]
		public void LanguageAndUpgradeCodeMatchExactly()
		{
			Assert.Equal(true, Call("ValidateTargetProductLanguage", Suite, "1033"));
			Assert.Equal(false, Call("ValidateTargetProductLanguage", Suite, "1031"));
			// Viewer is not in the state written by the constructor, so no comparison with it
			// succeeds.
			Assert.Equal(false, Call("ValidateTargetProductVersion", Viewer, "1.0"));
			Assert.Equal(true, Call("ValidateTargetProductUpgradeCode", Suite, "{B1B2C3D4-0001-0000-0000-0000000000FF}"));
			// The upgrade code is compared case-sensitively: the lowercase form of a matching code
			// fails.
			Assert.Equal(false, Call("ValidateTargetProductUpgradeCode", Suite, "{b1b2c3d4-0001-0000-0000-0000000000ff}"));
			Assert.Equal(false, Call("ValidateTargetProductUpgradeCode", Viewer, "{B1B2C3D4-0001-0000-0000-0000000000FF}"));
		}

		static TargetProductMutation Mutation(string field, string value, params string[] conditions)
		{
			// With no conditions, Conditions is null rather than an empty array.
			return new TargetProductMutation { Field = field, Value = value, Conditions = conditions.Length == 0 ? null : conditions };
		}

		[Fact]
		public void MutationsApplyInOrderWhenEveryConditionHolds()
		{
			var suite = new TargetProduct { ProductCode = Suite, Version = "1.0", Language = "1033", Mutations = new[] {
				Mutation("Version", "2.0", "DbRowExists: Feature, ProTools"),
				Mutation("Version", "3.0", "DbRowExists: Feature, ProTools", "DbRowExists: Property, UpgradeCode"),
				Mutation("Language", "1031", "DbRowExists: Feature, ProTools", "DbRowExists: Feature, Missing"),
				Mutation("Transform", "a.mst", "NoColon"),
				Mutation("Transform", "b.mst", "DbRowExists: Feature"),
				Mutation("UpgradeCode", "{X}", "NoSuchAssembly: data"),
				Mutation("Disabled", "True") } };
			var viewer = new TargetProduct { ProductCode = Viewer, Mutations = new[] { Mutation("Disabled", "True", "DbRowExists: Feature, ProTools") } };
			var dropped = new TargetProduct { ProductCode = Viewer, Disabled = "True" };
			// dropped is disabled, so it is filtered out. The others keep their manifest order.
			ManifestField.SetValue(null, new PatchManifest { TargetProducts = new[] { dropped, suite, viewer } });
			// The conditions check rows in Suite's local package suite.msi. The first two
			// mutations hold, so Version goes 2.0 then 3.0. "Missing" fails the Language mutation.
			// "NoColon", a row check without a key, and an unknown condition kind apply nothing.
			// The unconditioned Disabled mutation leaves Disabled null too.
			var targets = (TargetProduct[])Call("GetTargetProducts");
			Assert.Equal(new[] { suite, viewer }, targets);
			Assert.Equal("3.0", suite.Version);
			Assert.Equal("1033", suite.Language);
			Assert.Null(suite.Transform);
			Assert.Null(suite.UpgradeCode);
			Assert.Null(suite.Disabled);
			// The viewer has no local package, so its condition fails and it stays enabled.
			Assert.Null(viewer.Disabled);
		}

		[Fact]
		public void UninstallRunsTheUninstallString()
		{
			using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey))
				key.SetValue("UninstallString", "msiexec.exe /uninstall {6E1F8A7C}");
			Environment.SetEnvironmentVariable("MSIEXEC_EXIT_CODE", "5");
			Assert.Equal(5, PatchRunner.Run("/U", "/Q"));
			Assert.Equal("msiexec /uninstall {6E1F8A7C}", Assert.Single(Runs()));
			// A command that is a path alone gets no arguments.
			using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey))
				key.SetValue("UninstallString", "msiexec.exe");
			Assert.Equal(5, PatchRunner.Run("/U", "/Q"));
			// The command has no arguments, so the logged line ends in a bare space.
			Assert.Equal("msiexec ", Runs().Last());
		}

		[Fact]
		public void UninstallSplitsQuotedCommandsAndQuietensHotfixes()
		{
			File.Copy(Path.Combine(PatchRunner.Root, "stubs/scripts/msiexec.exe"), Path.Combine(folder, "HotFix.exe"));
			Executable(Path.Combine(folder, "HotFix.exe"));
			using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey))
				key.SetValue("UninstallString", "HotFix.exe /remove");
			Assert.Equal(0, PatchRunner.Run("/U", "/Q"));
			Assert.Equal(0, PatchRunner.Run("/U"));
			// For HotFix.exe, /Q puts /q before the command's own arguments; without /Q they pass
			// on unchanged.
			Assert.Equal(new[] { "msiexec /q /remove", "msiexec /remove" }, Runs());
			Directory.CreateDirectory(Path.Combine(folder, "Hot Fix"));
			File.Move(Path.Combine(folder, "HotFix.exe"), Path.Combine(folder, "Hot Fix/HotFix.exe"));
			using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey))
				key.SetValue("UninstallString", "  \"" + folder + "/Hot Fix/HotFix.exe\" /remove now ");
			Environment.SetEnvironmentVariable("MSIEXEC_EXIT_CODE", "0 0 7");
			Assert.Equal(7, PatchRunner.Run("/U"));
			Assert.Equal("msiexec /remove now", Runs().Last());
		}

		[Fact]
		public void UninstallWithoutKeyValueOrUninstallableManifestFails()
		{
			// With no key at all, and then with a key that has no UninstallString, Uninstall fails
			// with -1.
			Assert.Equal(-1, PatchRunner.Run("/U"));
			Registry.LocalMachine.CreateSubKey(UninstallKey).Close();
			Assert.Equal(-1, PatchRunner.Run("/U"));
			using (var key = Registry.LocalMachine.CreateSubKey(UninstallKey))
				key.SetValue("UninstallString", "msiexec.exe /x");
			// The manifest here has only a PatchId, and Uninstall still returns -1 without running
			// the command.
			ManifestField.SetValue(null, new PatchManifest { PatchId = "KB123456" });
			Assert.Equal(-1, Call("Uninstall", false, null));
			Assert.Empty(Runs());
		}
	}
}
