/*
 * Drives the main window through handler names given to Ui.Call, and checks the message texts in
 * ui.Shown, the child windows it opens and the catalogue files on disk. Most tests use Main, which
 * builds and shows the window on first use, while the start and expiry tests build their own
 * frmMain so that state set beforehand is read as it starts. Browse only sets the folder list's
 * Path, and the thumbnails checked afterwards come from that change. Tests that change the PATH or
 * the Config put them back in finally blocks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cataloguer;
using Microsoft.VisualBasic.Compatibility.VB6;
using vbAccelerator.Components.ListBox;
using Xunit;

namespace Tests
{
	public class CataloguerMainTests : CataloguerFixture
	{
		/// <summary>
		/// The folder list's Path is the only thing set; the pictures checked afterwards are loaded
		/// from that change.
		/// </summary>
		void Browse(string folder)
		{
			Ui.Field<DirListBox>(Main, "dirListBox1").Path = folder;
		}

		[Fact]
		public void StartShowsTheSplashThenTheWindowAndOpensTheGivenCatalogue()
		{
			var catalogue = NewCatalogue();
			// The static strFileToOpen is set through reflection before the window is built, so
			// its start opens this catalogue; the splash is the one message, and the opened
			// child's Text is the catalogue's path.
			typeof(frmMain).GetField("strFileToOpen", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, catalogue);
			var main = new frmMain();
			using (var ui = new Ui())
			{
				main.Show();
				Assert.Contains("This is an evaluation copy", Assert.Single(ui.Shown));
			}
			Assert.Equal(catalogue, Assert.Single(main.MdiChildren).Text);
			using (new Ui())
				main.Close();
		}

		[Fact]
		public void BrowsingAFolderShowsItsPicturesInBothViews()
		{
			// A file that is no picture is left out of the thumbnails.
			System.IO.File.WriteAllText(Path.Combine(Pictures, "broken.jpg"), "not a picture");
			// The broken file is left out, so the three real pictures are matched by the full path
			// in each item's Tag, sorted on both sides.
			Browse(Pictures);
			Assert.Equal(new[] { "red.jpg", "green.jpg", "yellow.png" }.Select(n => Path.Combine(Pictures, n)).OrderBy(n => n),
				Main.lFolderImages.Items.Cast<ListViewItem>().Select(i => (string)i.Tag).OrderBy(n => n));

			// The detail view shows the list box of EXIF items, with exactly one entry for
			// red.jpg.
			Ui.Call(Main, "menuViewDetail_Click", this, EventArgs.Empty);
			var browser = Ui.Field<ListBox>(Main, "ibImageFiles");
			Assert.True(browser.Visible);
			Assert.Single(browser.Items.Cast<EXIFListBoxItem>(), i => i.FileName.EndsWith("red.jpg"));

			Ui.Call(Main, "mnuViewThumbnail_Click", this, EventArgs.Empty);
			Ui.Call(Main, "mnuLarge_Click", this, EventArgs.Empty);
			// Large thumbnails make the image list 86 pixels wide, with one image for each
			// picture.
			Assert.Equal(86, Main.FolderImageList.ImageSize.Width);
			Assert.Equal(3, Main.FolderImageList.Images.Count);

			Main.lFolderImages.Items.Cast<ListViewItem>().Single(i => ((string)i.Tag).EndsWith("yellow.png")).Selected = true;
			// The viewer opens on the selected yellow picture at its full height of 300.
			Ui.Call(Main, "mnuViewImage_Click", this, EventArgs.Empty);
			var viewer = Application.OpenForms.OfType<frmViewImage>().Single();
			Assert.Equal(300, viewer.pictureBox1.Image.Height);

			// A folder that may not be read (here, even by root) is reported, and the status cleared.
			using (var ui = new Ui())
			{
				// The load error is the one message, and the status bar's text is empty
				// afterwards.
				Browse("/proc/1/map_files");
				Assert.Contains("An error occurred while loading the folder's pictures", Assert.Single(ui.Shown));
			}
			Assert.Equal("", Ui.Field<DataDynamics.SharpUI.Toolbars.Statusbar>(Main, "StatusBar").Text);
		}

		[Fact]
		public void NewCopiesTheTemplateAndOpensIt()
		{
			// The file dialog is answered with the path of a catalogue not yet on disk.
			var file = Path.Combine(Folder, "Holidays.cml");
			var main = Main;
			using (var ui = new Ui(form => Ui.Choose(form, file)))
				Ui.Call(Main, "cmNew_Executed", this, null);
			var window = (frmCatalog)Assert.Single(Main.MdiChildren);
			// The catalogue's name is the file name without its extension, and the template gives
			// it 17 fields.
			Assert.Equal("Holidays", window.Catalog.Name);
			Assert.Equal(17, window.Catalog.Fields.Count);
			window.Catalog.Files.Add(Path.Combine(Pictures, "red.jpg"));

			// Choosing the open catalogue's file again is refused, and its pictures are kept.
			using (var ui = new Ui(form => form.Text == "Save new catalog file" ? Ui.Choose(form, file) : DialogResult.OK))
			{
				Ui.Call(Main, "cmNew_Executed", this, null);
				Assert.Contains("This catalogue is already open.", ui.Shown.Last());
			}
			// The second, refused New leaves the file with its one picture, read back through a
			// new Workspace.
			Assert.Single(new Workspace().Catalogs.LoadCatalog(file).Files);

			// A cancelled file dialog opens no second window.
			using (new Ui(DialogResult.Cancel))
				Ui.Call(Main, "cmNew_Executed", this, null);
			Assert.Single(Main.MdiChildren);
		}

		[Fact]
		public void OpenRefusesAFileThatIsNotACatalogueAndOneAlreadyOpen()
		{
			var catalogue = NewCatalogue();
			var text = Path.Combine(Folder, "notes.cml");
			System.IO.File.WriteAllText(text, "not a catalogue");
			var main = Main;
			// The catalogue, then the text file, then the catalogue again are chosen in turn; the
			// text file is refused with a message, and the second open of the catalogue leaves a
			// single window.
			foreach (var file in new[] { catalogue, text, catalogue })
				using (var ui = new Ui(form => form.Text == "Open catalog file" ? Ui.Choose(form, file) : DialogResult.OK))
				{
					Ui.Call(Main, "cmOpen_Executed", this, null);
					if (file == text)
						Assert.Contains("The selected file is not a NORRALIN Cataloguer catalogue file.", ui.Shown.Last());
				}
			Assert.Equal(catalogue, Assert.Single(Main.MdiChildren).Text);
		}

		[Fact]
		public void AddToCatalogueAddsTheSelectionAndCountsDuplicates()
		{
			Browse(Pictures);
			using (var ui = new Ui())
			{
				// Without an open catalogue, and then without a selection, each attempt only shows
				// a message.
				Ui.Call(Main, "mnuAddToCatalog_Click", this, EventArgs.Empty);
				Assert.Equal("\nYou must create or open a catalogue first before adding files.", ui.Shown.Last());
			}
			var window = Open(NewCatalogue());
			using (var ui = new Ui())
			{
				Ui.Call(Main, "mnuAddToCatalog_Click", this, EventArgs.Empty);
				Assert.Equal("\nPlease select an image first before using this command.", ui.Shown.Last());
				Main.lFolderImages.Items[0].Selected = true;
				// The first item is added alone; selecting all then adds the other two and skips
				// the one already present, giving three files.
				Ui.Call(Main, "mnuAddToCatalog_Click", this, EventArgs.Empty);
				Assert.Equal("\nYou have added 1 file.", ui.Shown.Last());
				foreach (ListViewItem item in Main.lFolderImages.Items)
					item.Selected = true;
				Ui.Call(Main, "mnuAddToCatalog_Click", this, EventArgs.Empty);
				Assert.Equal("\nYou have added 2 files. 1 file was skipped because it already exists in the catalogue.", ui.Shown.Last());
			}
			Assert.Equal(3, window.Catalog.Files.Count);
		}

		[Fact]
		public void DroppingPicturesOnACategoryAddsThemThere()
		{
			var window = Open(NewCatalogue());
			window.Catalog.Files.Add(Path.Combine(Pictures, "red.jpg"), "Birds", "Owls");
			window.LoadCategoryTree();
			var tree = Ui.Field<TreeView>(window, "tvCats");
			tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
			// A text drop whose source part is frmMain adds green under the selected node's
			// category and subcategory, Birds and Owls, and stores its path in sAttribute1.
			var drop = new DragEventArgs(new DataObject(DataFormats.Text, "frmMain||" + Path.Combine(Pictures, "green.jpg") + "*"), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
			using (var ui = new Ui())
			{
				Ui.Call(window, "tvCats_DragDrop", tree, drop);
				Assert.Equal("\nYou have added 1 file.", ui.Shown.Last());
			}
			var green = (Cataloguer.File)window.Catalog.Files[Path.Combine(Pictures, "green.jpg")];
			Assert.Equal("Birds/Owls/" + Path.Combine(Pictures, "green.jpg"), green.Category + "/" + green.SubCategory + "/" + green.sAttribute1);
		}

		[Fact]
		public void RegisterRefusesAKeyAndHelpOpensContentsAndTheWeb()
		{
			// typed makes only the first registration window type a key and press Register; a
			// later one is cancelled, so the key is not entered again.
			var typed = false;
			var main = Main;
			using (var ui = new Ui(form =>
			{
				if (form is frmRegister && !typed)
				{
					typed = true;
					Ui.All<TextBox>(form).Single().Text = "ABCD-1234";
					return Ui.Press(form, b => b.Text == "&Register");
				}
				return form is frmRegister ? DialogResult.Cancel : DialogResult.OK;
			}))
			{
				Ui.Call(Main, "tHelpRegister_Click", this, EventArgs.Empty);
				// The rejection is the last message whose text starts with Register, and Config
				// reports no registration afterwards.
				Assert.Contains("The registration key 'ABCD-1234' is not valid.", ui.Shown.Last(s => s.StartsWith("Register")));
			}
			Assert.False(Workspace.Config.IsRegistered());

			var log = Path.Combine(Folder, "browser.log");
			var path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("BROWSER_LOG", log);
			// The stub scripts folder goes before the PATH, and BROWSER_LOG names the file that
			// receives the address opened; the test waits up to 10 seconds for it.
			Environment.SetEnvironmentVariable("PATH", Path.Combine(PatchRunner.Root, "stubs/scripts") + ":" + path);
			try
			{
				Ui.Call(Main, "cmGotoCataloguerCom_Executed", this, null);
				var deadline = DateTime.Now.AddSeconds(10);
				while (!System.IO.File.Exists(log) && DateTime.Now < deadline)
					System.Threading.Thread.Sleep(100);
				Assert.Equal("http://www.vendor.example/", System.IO.File.ReadAllText(log).Trim());
			}
			finally
			{
				// PATH is put back even when the wait or the check fails.
				Environment.SetEnvironmentVariable("PATH", path);
			}
		}

		[Fact]
		public void ExitAsksFirstAndAnExpiredEvaluationCloses()
		{
			var main = Main;
			// Answering the closing question with Cancel keeps the window open.
			using (var ui = new Ui(DialogResult.Cancel))
			{
				main.Close();
				Assert.Contains("Thank you for using NORRALIN Cataloguer.", Assert.Single(ui.Shown));
			}
			Assert.False(main.IsDisposed);

			var config = Workspace.Config;
			// A first-start record 31 days back, in round-trip format, is written to the record
			// folder, and a new Config is made so that the record is read.
			System.IO.File.WriteAllText(Path.Combine(Config.RecordFolder, "firststart"), DateTime.Now.AddDays(-31).ToString("o", CultureInfo.InvariantCulture));
			try
			{
				Workspace.Config = new Config();
				var expired = new frmMain();
				// Cancel stands for a close by the title bar or Alt+F4, which an expired copy answers as Close.
				using (var ui = new Ui(DialogResult.Cancel))
				{
					// The expired window closes itself; events are pumped for up to 10 seconds
					// until it is disposed, with the expiry notice as its one message.
					expired.Show();
					var deadline = DateTime.Now.AddSeconds(10);
					while (!expired.IsDisposed && DateTime.Now < deadline)
						Application.DoEvents();
					Assert.Contains("The evaluation period of this copy of NORRALIN Cataloguer has ended.", Assert.Single(ui.Shown));
				}
				Assert.True(expired.IsDisposed);
			}
			finally
			{
				// The record is deleted and the former Config put back, also when a check fails.
				System.IO.File.Delete(Path.Combine(Config.RecordFolder, "firststart"));
				Workspace.Config = config;
			}
		}
	}
}
