/*
 * STAND-IN for the VB6 file controls of Microsoft.VisualBasic.Compatibility.VB6, which these
 * machines lack: the members the Cataloguer calls. DriveListBox lists the machine's drives (on
 * Linux the file-system roots); DirListBox shows the folders of Path as VB6 did, its parents and
 * then its subfolders.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.Compatibility.VB6
{
	public class DriveListBox : ComboBox
	{
		public DriveListBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			var drives = DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed || d.DriveType == DriveType.Removable ||
				d.DriveType == DriveType.Network || d.DriveType == DriveType.CDRom).Select(d => d.Name).ToList();
			if (drives.Count == 0)
				drives.Add(Path.GetPathRoot(Environment.CurrentDirectory));
			Items.AddRange(drives.ToArray());
		}

		bool showing;

		/// <summary>The drive of the current folder is selected once the list shows, without an event.</summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			var drives = Items.Cast<string>().ToList();
			var current = drives.Where(d => Environment.CurrentDirectory.StartsWith(d)).OrderBy(d => d.Length).LastOrDefault();
			showing = true;
			SelectedIndex = current == null ? 0 : drives.IndexOf(current);
			showing = false;
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			if (!showing)
				base.OnSelectedIndexChanged(e);
		}

		public string Drive
		{
			get { return (string)SelectedItem; }
		}
	}

	public class DirListBox : ListBox
	{
		class Folder
		{
			public string Path, Text;
			public override string ToString() { return Text; }
		}

		string path;

		public event EventHandler Change;

		public DirListBox()
		{
			Path = Environment.CurrentDirectory;
		}

		/// <summary>Setting it lists the folder's parents and subfolders and raises Change.</summary>
		public string Path
		{
			get { return path; }
			set
			{
				var full = System.IO.Path.GetFullPath(value);
				string[] subfolders;
				try
				{
					subfolders = Directory.GetDirectories(full).OrderBy(d => d, StringComparer.OrdinalIgnoreCase).ToArray();
				}
				catch (UnauthorizedAccessException)
				{
					// A folder that may not be read shows no subfolders.
					subfolders = new string[0];
				}
				path = full;
				BeginUpdate();
				Items.Clear();
				var parents = new System.Collections.Generic.List<string>();
				for (var folder = new DirectoryInfo(full); folder != null; folder = folder.Parent)
					parents.Insert(0, folder.FullName);
				for (var i = 0; i < parents.Count; i++)
					Items.Add(new Folder { Path = parents[i], Text = new string(' ', 2 * i) + (i == 0 ? parents[i] : System.IO.Path.GetFileName(parents[i])) });
				foreach (var subfolder in subfolders)
					Items.Add(new Folder { Path = subfolder, Text = new string(' ', 2 * parents.Count) + System.IO.Path.GetFileName(subfolder) });
				DirListCount = subfolders.Length;
				EndUpdate();
				if (Change != null)
					Change(this, EventArgs.Empty);
			}
		}

		/// <summary>The number of subfolders of Path.</summary>
		public int DirListCount { get; private set; }

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			if (SelectedItem != null)
				Path = ((Folder)SelectedItem).Path;
		}
	}
}
