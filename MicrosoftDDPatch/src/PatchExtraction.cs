/*
 * Writes pieces of the patch payload to disk. ExtractManifest copies the embedded manifest.xml to
 * a file. ExtractPatch builds a Windows Installer patch database from embedded resources:
 * transforms from mst.cab go into _Storages, the patch cabinet goes into _Streams, and summary
 * information is filled from the manifest. AddStream does each insert, and SaveStream does the raw
 * copies.
 */
using System;
using System.IO;
using System.Collections;
using Microsoft.WindowsInstaller;
using Microsoft.Cab;
using Microsoft.Cab.MiniExtract;
using System.Windows.Forms;

namespace Microsoft.DDPatch
{
	internal class PatchExtraction
	{
		private const DatabaseOpenMode PatchCreateMode = (DatabaseOpenMode)36;

		private PatchExtraction()
		{
		}

		/// <summary>
		/// An empty path prompts with a save dialog, and Cancel returns without writing anything.
		/// An existing folder gets manifest.xml inside it. Any other path is used as the file name.
		/// </summary>
		public static void ExtractManifest(string extractPath)
		{
			if (extractPath == "")
			{
				// Prompt for the file
				var dlg = new SaveFileDialog();
				dlg.FileName = "manifest.xml";
				dlg.Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*";
				dlg.DefaultExt = "xml";
				dlg.Title = "Extract Manifest";
				if (dlg.ShowDialog() != DialogResult.OK)
					return;
				extractPath = dlg.FileName;
			}
			else if (Directory.Exists(extractPath))
			{
				extractPath = Path.Combine(extractPath, "manifest.xml");
			}
			using (var stmSrc = PatchExec.GetResourceStream("manifest.xml"))
			{
				SaveStream(stmSrc, extractPath);
			}
		}


		/// <summary>
		/// Names the file after the manifest's PatchId plus .msp, or patch.msp when there is no
		/// PatchId. The path is chosen the same way as in ExtractManifest.
		/// </summary>
		public static void ExtractPatch(string extractPath, TargetProduct[] targetProducts)
		{
			var manifest = PatchExec.Manifest;
			var fileName = "patch.msp";
			if (manifest.PatchId != null)
				fileName = manifest.PatchId + ".msp";

			if (extractPath == "")
			{
				// Prompt for the file
				var dlg = new SaveFileDialog();
				dlg.FileName = fileName;
				dlg.Filter = "Windows Installer Patches (*.msp)|*.msp|All files (*.*)|*.*";
				dlg.DefaultExt = "msp";
				dlg.Title = "Extract Patch";
				if (dlg.ShowDialog() != DialogResult.OK)
					return;
				extractPath = dlg.FileName;
			}
			else if (Directory.Exists(extractPath))
			{
				extractPath = Path.Combine(extractPath, fileName);
			}

			using (var db = Installer.OpenDatabase(extractPath, PatchCreateMode))
			{
				var productCodes = new ArrayList();
				var substorages = new ArrayList();
				// Each enabled target adds its product code once and two transforms from mst.cab:
				// the one its Transform names and the same name with # in front. For example, T1
				// adds T1 and #T1, and both are recorded as sub-storages.
				foreach (var target in 
					(targetProducts ?? manifest.TargetProducts))
				{
					// Disabled is a string, so only the exact text True skips a target; true or
					// TRUE does not.
					if (target.Disabled != bool.TrueString)
					{
						if (!productCodes.Contains(target.ProductCode))
							productCodes.Add(target.ProductCode);
						var transformName = "#" + target.Transform;
						substorages.Add(target.Transform);
						substorages.Add(transformName);
						AddStream(db, "_Storages", target.Transform, 
							target.Transform, "mst.cab");
						AddStream(db, "_Storages", transformName, 
							transformName, "mst.cab");
					}
				}

				// The patch cabinet is read from the plain resource file.cab and stored under the
				// manifest's cab name.
				AddStream(db, "_Streams", manifest.PatchCabName, "file.cab", 
					null);

				using (var summary = db.SummaryInformation(4))
				{
					// RevisionNumber is the patch GUID followed by every replaced patch GUID, with
					// no separators. Template lists the product codes separated by semicolons.
					// LastSavedBy prefixes each sub-storage with a colon, so T1 and #T1 give
					// :T1;:#T1, and no sub-storages give an empty string.
					summary.RevisionNumber = string.Format("{0}{1}", 
						manifest.PatchGuid, 
						string.Join("", manifest.ReplacedPatchGuids)
					    );
					summary.Template = string.Join(";", 
						(string[])productCodes.ToArray(typeof(string)));
					summary.LastSavedBy = 
                        (substorages.Count == 0 ? "" : ":") + 
                            string.Join(";:", 
								(string[])substorages.ToArray(typeof(string)));
					summary.WordCount = 3;
					summary.Persist();
				}

				db.Commit();
			}
		}

		//
		// Private stuff
		//

		internal static void AddStream(Database db, string tableName, 
			string streamName, string resourceName, string resourceCab)
		{
			// Field 1 of the record holds the stream name and field 2 holds the data. The data
			// comes from the member of resourceCab when one is given, otherwise straight from the
			// resources. A missing resource throws FileNotFoundException naming it.
			using (var record = new Record(2))
			{
				Stream stmCab = null;
				if (resourceCab != null)
					stmCab = PatchExec.GetCabbedResourceStream(resourceCab, 
						resourceName);
				else
					stmCab = PatchExec.GetResourceStream(resourceName);
				if (stmCab == null)
					throw new FileNotFoundException(
						"Could not find resource stream: " + resourceName);

				record[1] = streamName;
				record[2] = stmCab;
				db.Execute(string.Format(
					"INSERT INTO `{0}` (`Name`, `Data`) VALUES (?, ?)", 
						tableName), record);
				// The data stream is disposed only after the insert has read it.
				stmCab.Dispose();
			}
		}

		/// <summary>
		/// Deletes the row for the named stream from the given table; the name is bound as a
		/// parameter.
		/// </summary>
		internal static void RemoveStream(Database db, string tableName, 
			string streamName)
		{
			db.Execute(string.Format(
				"DELETE FROM `{0}` WHERE `Name` = ?", tableName), streamName);
		}

		public static void ExtractFiles(string extractPath, string logfile)
		{
			MessageBox.Show(null, "Files extraction not yet implemented.", 
                "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Creates or overwrites the file. A MemoryStream is written whole with WriteTo, whatever
		/// its Position. Any other stream is copied from its current position in 16 KB chunks until
		/// Read returns 0.
		/// </summary>
		public static void SaveStream(Stream stream, string file)
		{
			if (stream == null)
				throw new ArgumentNullException("stream");
			if (file == null)
				throw new ArgumentNullException("file");

			using (var stmOut = File.Create(file))
			{
				// Special case: write output if this is a memory stream
				if (stream is MemoryStream)
					((MemoryStream)stream).WriteTo(stmOut);
				else
				{
					var buff = new byte[16384];
					var cb = -1;
					while ((cb = stream.Read(buff, 0, buff.Length)) > 0)
						stmOut.Write(buff, 0, cb);
				}
			}
		}
	}
}
