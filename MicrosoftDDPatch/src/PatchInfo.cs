/*
 * Writes human-readable reports about the patch, each appending to a log file. The reports take
 * what the patch targets from the shared manifest and, where the target is present on the machine,
 * add what Windows Installer reports as installed. GetInstalledComponentLocation maps a component
 * to a folder so that ListFiles can read the version and language of the file there.
 */
using System;
using System.IO;
using System.Collections;
using Microsoft.WindowsInstaller;

namespace Microsoft.DDPatch
{
	internal class PatchInfo
	{
		private PatchInfo()
		{
		}

		/// <summary>
		/// Appends the title, the KB article if there is one, the PatchId and PatchGuid separated
		/// by two spaces, and "uninstallable" when set, then a blank line. FileMode.Append creates
		/// the log if it does not exist.
		/// </summary>
		public static void ListDetails(bool quiet, string logfile)
		{
			using (var writer = new StreamWriter(new FileStream(logfile, 
				FileMode.Append)))
			{
				var manifest = PatchExec.Manifest;
				writer.WriteLine(manifest.PatchTitle);
				if (manifest.KbArticle != null)
					writer.WriteLine(manifest.KbArticle);
				writer.WriteLine("{0}  {1}", manifest.PatchId, manifest.PatchGuid);
				if (manifest.Uninstallable)
					writer.WriteLine("uninstallable");
				writer.WriteLine();
			}
		}

		public static void ListProducts(bool quiet, string logfile)
		{
			using (var writer = new StreamWriter(new FileStream(logfile, 
				FileMode.Append)))
			{
				var manifest = PatchExec.Manifest;
				// Installer.Products is read once and then searched for each target product.
				var instProducts = Installer.Products;

				// For each target, writes its code, name, target version and target language. When
				// the product is installed and has an install location, it also writes the
				// installed version, language and location. A blank line closes each block.
				foreach (var target in manifest.TargetProducts)
				{
					writer.WriteLine(target.ProductCode);
					writer.WriteLine(target.Name);
					if (target.Version != null)
						writer.WriteLine("TargetVersions={0}",  target.Version);
					if (target.Language != null)
						writer.WriteLine("TargetLanguages={0}", target.Language);
					if (((IList)instProducts).Contains(target.ProductCode))
					{
						var location = Installer.ProductInfo(target.ProductCode, 
							InstallProperty.InstallLocation);
						if (location != null)
						{
							var version = Installer.ProductInfo(target.ProductCode, 
								InstallProperty.VersionString);
							var language = Installer.ProductInfo(target.ProductCode, 
								InstallProperty.Language);
							writer.WriteLine("InstalledVersion={0}", version);
							writer.WriteLine("InstalledLanguage={0}", language);
							writer.WriteLine("InstalledLocation={0}", location);
						}
					}
					writer.WriteLine();
				}
			}
		}

		public static void ListFiles(bool quiet, string logfile)
		{
			using (var writer = new StreamWriter(new FileStream(logfile, 
				FileMode.Append)))
			{
				var manifest = PatchExec.Manifest;

				foreach (var target in manifest.TargetFiles)
				{
					writer.WriteLine("{0}  {1}{2}", 
						target.FileName,
						(target.UpgradeVersion != null && 
							target.UpgradeVersion.Version != null) ? 
							target.UpgradeVersion.Version : "",
						(target.UpgradeVersion != null && 
							target.UpgradeVersion.Language != null) ? 
							" (" + target.UpgradeVersion.Language + ")" : ""
                        );
					// A file with target versions is marked as a binary patch. Its distinct
					// versions and distinct languages are each listed comma-separated, in the
					// order they are first seen.
					if (target.TargetVersions != null)
					{
						writer.WriteLine("(binary patch)");

						var versions  = new ArrayList();
						var languages = new ArrayList();
						foreach (var tv in target.TargetVersions)
						{
							if (tv.Version != null && !versions.Contains(tv.Version))
								versions.Add(tv.Version);
							if (tv.Language != null && !languages.Contains(tv.Language))
								languages.Add(tv.Language);
						}

						if (versions.Count > 0)
							writer.WriteLine("TargetVersions=" + 
								string.Join(",", 
									(string[])versions.ToArray(typeof(string))));
						if (languages.Count > 0)
							writer.WriteLine("TargetLanguages=" + 
								string.Join(",", 
									(string[])languages.ToArray(typeof(string))));
					}

					if (target.Component != null)
					{
						var path = GetInstalledComponentLocation(target.Component);
						if (path != null)
						{
							path = Path.Combine(path, target.FileName);
							writer.WriteLine("InstalledLocation={0}", path);

							// The installed version and language are read from the file on disk
							// only when the manifest gives the matching upgrade value, and empty
							// results are not written.
							if (target.UpgradeVersion != null && 
								target.UpgradeVersion.Version != null)
							{
								var version = Installer.FileVersion(path);
								if (version.Length > 0)
									writer.WriteLine("InstalledVersion={0}", 
										version);
							}
							if (target.UpgradeVersion != null && 
								target.UpgradeVersion.Language != null)
							{
								var language = Installer.FileLanguage(path);
								if (language.Length > 0)
									writer.WriteLine("InstalledLanguage={0}", 
										language);
							}
						}
					}

					writer.WriteLine();
				} // foreach
			}
		}

		/// <summary>
		/// Asks every client product of the component for its state and keeps the path from the
		/// last product where the component is installed locally. A path that neither starts with 0
		/// nor ends in a backslash is cut back to its folder, so C:\App\bin\foo.dll becomes
		/// C:\App\bin\. Other paths are returned as they are, and the result is null when no
		/// product has the component locally.
		/// </summary>
		static string GetInstalledComponentLocation(string componentId)
		{
			string path = null;
			foreach (var product in Installer.ComponentClients(componentId))
			{
				var state = Installer.ComponentState(product, componentId);
				if (state == InstallState.Local)
					path = Installer.ComponentPath(product, componentId);
			}

			if (path != null)
				if (!path.StartsWith("0") && !path.EndsWith("\\"))
				{
					var pos = path.LastIndexOf('\\') + 1;
					path = path.Substring(0, pos);
				}
			return path;
		}
	}
}
