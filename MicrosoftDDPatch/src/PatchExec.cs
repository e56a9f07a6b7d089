/*
 * Main reads the command-line switches into flags, then acts in a fixed order: it writes the
 * requested listings, then does the requested extractions, and then runs at most one of install,
 * uninstall or admin install, whose result becomes the exit code. The Manifest property loads the
 * patch description once and caches it. PatchInfo, PatchExtraction and this class all read that
 * cached copy. The Get…ResourceStream helpers read embedded resources of the launched executable,
 * either directly or as a member of an embedded cabinet.
 */
using System;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.WindowsInstaller;
using Microsoft.Cab;
using Microsoft.Cab.MiniExtract;

namespace Microsoft.DDPatch
{
	// The exec dispatches the various functions to other classes.
	public class PatchExec
	{
		/// <summary>
		/// Access right passed to OpenEvent; it is enough for SetEvent to signal the event.
		/// </summary>
		private const uint EVENT_MODIFY_STATE = 0x0002;
		/// <summary>
		/// Filled on the first read of Manifest and shared by every caller after that; it is null
		/// until then.
		/// </summary>
		private static PatchManifest	manifest;

		// event handling code
		[System.Runtime.InteropServices.DllImport("kernel32.DLL", SetLastError=true)]
		static extern IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName);

		[System.Runtime.InteropServices.DllImport("kernel32.DLL", SetLastError=true)]
		static extern bool SetEvent(IntPtr hEvent);

		[System.Runtime.InteropServices.DllImport("kernel32.DLL", SetLastError=true)]
		static extern bool CloseHandle(IntPtr hObject);

		private PatchExec()
		{
		}

		/// <summary>
		/// Builds the help text and shows it in a message box titled with the patch title. The /U,
		/// /Ld, /Lp and /Lf lines appear only when the manifest holds the matching data.
		/// </summary>
		static void Usage()
		{
			var help = new StringWriter();
			var patchManifest = Manifest;
			string title;

			if (patchManifest.PatchTitle.ToString() != null)
			{
				title = patchManifest.PatchTitle.ToString();
				help.WriteLine("Options:");
				help.WriteLine();
			}
			else
				title = "Options";

			help.WriteLine("/?  --  Show this information");
			help.WriteLine("/I  --  Install (default action)");
			if (Manifest.Uninstallable)
				help.WriteLine("/U  --  Uninstall (if installed)");
			help.WriteLine("/Q  --  Quiet mode");
			help.WriteLine("/L:logfile -- Generate log file");

			if (patchManifest.PatchGuid != null)
				help.WriteLine("/Ld  --  Log package details");
			if (patchManifest.TargetProducts != null)
				help.WriteLine("/Lp  --  Log affected products");
			if (patchManifest.TargetFiles != null)
				help.WriteLine("/Lf  --  Log included files");

			help.WriteLine("/Xp[:path]  --  Extract MSP");

			MessageBox.Show(null, help.ToString(), title, MessageBoxButtons.OK, 
                MessageBoxIcon.Information);
		}

		/// <summary>
		/// Same layout as Usage but for the /A switch. It is shown for /A? and for a malformed /A
		/// argument.
		/// </summary>
		static void AdminUsage()
		{
			var help = new StringWriter();
			var patchManifest = Manifest;
			string title;

			if (patchManifest.PatchTitle.ToString() != null)
			{
				title = patchManifest.PatchTitle.ToString();
				help.WriteLine("Administrative Options:");
				help.WriteLine();
			}
			else
				title = "Administrative Options";

			help.WriteLine("Admin options not yet implemented.");
			help.WriteLine("For admin functionality, extract the MSP using /Xp[:path]");

			MessageBox.Show(null, help.ToString(), title, MessageBoxButtons.OK, 
                MessageBoxIcon.Information);
		}

		// Entry point
		public static int Main(string[] args)
		{
			// Tell setup we're running, and it shouldn't show its hourglass.
			SignalLaunchComplete();

			// Reading the manifest here loads and caches it before any option handler needs it.
			var patchManifest = Manifest;

			// Action flags.
			var extractAll = false;
			var install = false;
			var uninstall = false;

			// 'install' options.
			string targetDir = null;

			var quiet = false;

			// logging options.
			string logFile = null;
			var logDetails = false;
			var logProducts = false;
			var logFiles = false;

			// admin options.
			string extractManifest = null;
			string patchPath = null;
			string resourcePath = null;
			string adminPath = null;


			// Each argument must begin with / or - and have at least one more character. That
			// character, matched case-insensitively, picks the option, and the rest of the
			// argument holds its value. An unknown or malformed argument shows the help and
			// returns -1.
			foreach (var arg in args)
			{
				if (arg.Length < 2 || (arg[0] != '/' && arg[0] != '-'))
				{
					Usage();
					return -1;
				}

				switch (char.ToLower(arg[1], CultureInfo.CurrentUICulture))
				{
					case '?':
						Usage();
						return 0;
					case 'c':
						extractAll = true;
						break;
					case 'a':
						// /A? shows the admin help. /A on its own gives an empty admin path.
						// /A:path sets the path; for example, /A:C:\Admin gives C:\Admin.
						if (arg.Length > 2 && arg[2] == '?')
						{
							AdminUsage();
							return 0;
						}
						else if (arg.Length == 2 || arg[2] == 0)
							adminPath = string.Empty;
						else if (arg[2] == ':')
							adminPath = arg.Substring(3);
						else
						{
							AdminUsage();
							return -1;
						}
						break;
					case 'i':
						install = true;
						break;
					case 't':
						// /T needs a colon and at least one character after it. /T:D:\out gives
						// D:\out, while /T or /T: shows the help.
						if (arg.Length > 3 && arg[2] == ':')
							targetDir = arg.Substring(3);
						else
						{
							Usage();
							return -1;
						}
						break;
					case 'u':
						uninstall = true;
						break;
					case 'q':
						quiet = true;
						break;
					case 'l':
					{
						// Letters before the first colon choose what to log, and the text after
						// the colon names the log file. For example, /LPF:log.txt sets logProducts
						// and logFiles and makes logFile log.txt. Without a colon, logFile keeps
						// its earlier value.
						var option = arg.Substring(2);
						if (option.IndexOf(':') >= 0)
						{
							logFile = option.Substring(option.IndexOf(':') + 1);
							option = option.Substring(0, option.IndexOf(':'));
						}

						option = option.ToLower(CultureInfo.CurrentUICulture);
						if (option.IndexOf('d') >= 0)
							logDetails = true;
						if (option.IndexOf('p') >= 0)
							logProducts = true;
						if (option.IndexOf('f') >= 0)
							logFiles = true;
						break;
					}
					case 'x':
					{
						string xpath;
						// The third character names what to extract, and a colon in fourth place
						// starts the path. /XP gives an empty path, which ExtractManifest and
						// ExtractPatch treat as a prompt with a save dialog. /XP:C:\out gives
						// C:\out. /XPfoo shows the help.
						if (arg.Length == 3)
							xpath = "";
						else if (arg.Length > 3 && arg[3] == ':')
							xpath = arg.Substring(4);
						else
						{
							Usage();
							return -1;
						}

						switch (char.ToLower(arg[2], CultureInfo.CurrentUICulture))
						{
							case 'm':
								extractManifest = xpath;
								break;
							case 'p':
								patchPath = xpath;
								break;
							case 'f':
								resourcePath = xpath;
								break;
							default:
								Usage();
								return -1;
						}
						break;
					}
					case 'r':
						Usage();
						return -1;
					case 's':
						Usage();
						return -1;
					default:
						Usage();
						return -1;
				}
			}


			// Install is the default only with no arguments or with /Q alone. For example, /Q
			// /L:x.log has two arguments, so it installs nothing.
			if (args.Length == 0 || (args.Length == 1 && quiet))
				// Default action if no command-line parameters are given.
				install = true;

			// Install and uninstall exclude each other, and an admin path excludes both; any such
			// mix shows the help and returns -1.
			if ((install && uninstall) || (adminPath != null && (install || uninstall)))
			{
				Usage();
				return -1;
			}


			// Listings run before any extraction or installation, and each one appends to the same
			// logFile.
			if (logDetails)
				PatchInfo.ListDetails(quiet, logFile);
			if (logProducts)
				PatchInfo.ListProducts(quiet, logFile);
			if (logFiles)
				PatchInfo.ListFiles(quiet, logFile);


			// /C acts only together with /T. The target folder is created if it is missing, and
			// the manifest and the patch are extracted into it.
			if (extractAll && targetDir != null)
			{
				if (!Directory.Exists(targetDir))
					Directory.CreateDirectory(targetDir);
				if (Manifest.PatchTitle.ToString() != null)
					PatchExtraction.ExtractManifest(targetDir);
				// A null product list makes ExtractPatch use every target product in the manifest.
				PatchExtraction.ExtractPatch(targetDir, null);
			}

			if (extractManifest != null)
				PatchExtraction.ExtractManifest(extractManifest);
			if (patchPath != null)
				PatchExtraction.ExtractPatch(patchPath, null);
			if (resourcePath != null)
				PatchExtraction.ExtractFiles(resourcePath, logFile);


			// Only one action runs, and its result is the exit code. When only listings or
			// extractions were asked for, Main returns 0.
			if (install)
				return PatchInstallation.Install(quiet, logFile);
			else if (uninstall)
				return PatchInstallation.Uninstall(quiet, logFile);
			else if (adminPath != null)
				return PatchInstallation.AdminInstall(adminPath, quiet, logFile);
			else
				return 0;
		}

		/// <summary>
		/// Opens the event named ShadowLaunchEvent with modify rights, signals it and closes the
		/// handle. The return values are ignored, so Main continues whether or not the event
		/// exists.
		/// </summary>
		static void SignalLaunchComplete()
		{
			var shadow = OpenEvent(EVENT_MODIFY_STATE, false, "ShadowLaunchEvent");
			SetEvent(shadow);
			CloseHandle(shadow);
		}

		/// <summary>
		/// Looks the name up among the entry assembly's embedded resources, so resources come from
		/// the executable that was launched. A missing resource gives null.
		/// </summary>
		public static Stream GetResourceStream(string name)
		{
			if (name == null)
				throw new ArgumentNullException("name");

			return Assembly.GetEntryAssembly().GetManifestResourceStream(name);
		}

		/// <summary>
		/// Hands the embedded cabinet to Cabinet.Extract for the named member and disposes the
		/// cabinet stream afterwards. It returns null when the cabinet resource is missing. The
		/// caller owns the stream that is returned.
		/// </summary>
		public static Stream GetCabbedResourceStream(string cabName, string name)
		{
			var cabinet = GetResourceStream(cabName);
			if (cabinet == null)
				return null;
			using (cabinet)
				return Cabinet.Extract(cabinet, name);
		}

		public static PatchManifest Manifest
		{
			get
			{
				// Looks first for the embedded manifest.dat resource and then for a manifest.dat
				// file beside the executable, and deserializes whichever it finds with
				// BinaryFormatter. When neither exists, a default PatchManifest is cached instead.
				if (manifest == null)
				{
					var stmMan = GetResourceStream("manifest.dat");
					if (stmMan == null)
					{
						var manifestFile = Path.Combine(
							AppDomain.CurrentDomain.BaseDirectory, "manifest.dat");
						if (File.Exists(manifestFile))
							stmMan = File.OpenRead(manifestFile);
					}
					if (stmMan != null)
					{
						// Disposes whichever stream was opened, the resource or the file.
						using (stmMan)
						{
							var formatter = new BinaryFormatter();
							manifest = (PatchManifest)formatter.Deserialize(stmMan);
						}
					}
					else
						manifest = new PatchManifest();
				}
				return manifest;
			}
		}
	}
}
