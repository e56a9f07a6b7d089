/*
 * Drives the catalogue window of a fresh catalogue through handler names given to Ui.Call, and
 * checks what its tree, picture list, data-entry controls and message texts in ui.Shown end up
 * holding. The constructor writes three pictures into the catalogue through a Workspace of its
 * own, closes that connection, then opens the same file as a child of the main window, so every
 * test starts from the same tree. Shown, Select and Control are the helpers the tests share to
 * read the list, set its selection and reach a control by field name. Some tests reopen the file
 * through a new Workspace to see what the window saved.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cataloguer;
using Xunit;

namespace Tests
{
	// The catalogue window's jobs, in a window opened from the main window. The catalogue holds red
	// (Birds/Owls), green (Birds) and yellow (no category).
	public class CatalogueWindowTests : CataloguerFixture
	{
		/// <summary>
		/// The catalogue's path, kept so that a test can reopen the file or name it as the source
		/// of a drop.
		/// </summary>
		readonly string catalogue;
		/// <summary>
		/// The window Open returns, which is the main window's newest child.
		/// </summary>
		readonly frmCatalog window;
		/// <summary>
		/// The tree and the list are looked up once by the names tvCats and lvImages, as nearly
		/// every test reads them.
		/// </summary>
		readonly TreeView tree;
		readonly ListView pictures;

		public CatalogueWindowTests()
		{
			// red gets category Birds and subcategory Owls, green category Birds with an empty
			// subcategory, and yellow neither; the setup's connection is closed before the window
			// opens the same file.
			catalogue = NewCatalogue();
			var setup = new Workspace().Catalogs.LoadCatalog(catalogue);
			setup.Files.Add(Path.Combine(Pictures, "red.jpg"), "Birds", "Owls");
			setup.Files.Add(Path.Combine(Pictures, "green.jpg"), "Birds", "");
			setup.Files.Add(Path.Combine(Pictures, "yellow.png"));
			setup.Conn.Close();
			window = Open(catalogue);
			tree = Ui.Field<TreeView>(window, "tvCats");
			pictures = Ui.Field<ListView>(window, "lvImages");
		}

		/// <summary>
		/// Each item's Tag holds a full path, so only the file name is kept; the names are sorted
		/// so that the list's own order does not matter.
		/// </summary>
		string[] Shown()
		{
			return pictures.Items.Cast<ListViewItem>().Select(i => Path.GetFileName((string)i.Tag)).OrderBy(n => n).ToArray();
		}

		/// <summary>
		/// Selects exactly the items whose file name is among the names and clears every other
		/// item; a name with no item is ignored.
		/// </summary>
		void Select(params string[] names)
		{
			foreach (ListViewItem item in pictures.Items)
				item.Selected = names.Contains(Path.GetFileName((string)item.Tag));
		}

		T Control<T>(string name)
		{
			return Ui.Field<T>(window, name);
		}

		[Fact]
		public void TheTreeShowsCategoriesAndEachNodeItsPictures()
		{
			using (new Ui())
				Ui.Call(window, "mnuRefresh_Click", this, EventArgs.Empty);
			// After a refresh the root is selected; its list holds only the picture with no
			// category, and both SelectedCategory and SelectedSubCategory are empty, so the joined
			// text is just the slash.
			var root = tree.Nodes[0];
			Assert.Same(root, tree.SelectedNode);
			// The root's text is Birds, like the category below it, so the Birds/Owls path is read
			// one and two levels down.
			Assert.Equal("Birds", root.Text);
			Assert.Equal("Birds/Owls", root.Nodes[0].Text + "/" + root.Nodes[0].Nodes[0].Text);
			Assert.Equal(new[] { "yellow.png" }, Shown());
			Assert.Equal("/", window.SelectedCategory + "/" + window.SelectedSubCategory);
			// Setting SelectedNode alone refills the list; the category node shows green but not
			// red, which sits under Owls.
			tree.SelectedNode = root.Nodes[0];
			Assert.Equal(new[] { "green.jpg" }, Shown());
			Assert.Equal("Birds/", window.SelectedCategory + "/" + window.SelectedSubCategory);
			tree.SelectedNode = root.Nodes[0].Nodes[0];
			Assert.Equal(new[] { "red.jpg" }, Shown());
			Assert.Equal("Birds/Owls", window.SelectedCategory + "/" + window.SelectedSubCategory);
			// The second refresh is checked for its single message, and the selected Owls node is
			// still selected after the reload.
			using (var ui = new Ui())
			{
				Ui.Call(window, "mnuRefresh_Click", this, EventArgs.Empty);
				Assert.Equal("\nYour catalogue has been refreshed.", ui.Shown.Single());
			}
			Assert.Equal("Owls", tree.SelectedNode.Text);
		}

		[Fact]
		public void DataEntrySavesWhatIsTypedAndCancelRestoresIt()
		{
			// The labels and visibility come from the catalogue's fields: the second text field is
			// labelled Description and t_sAttribute5 is hidden.
			Assert.Equal("Description", Control<Label>("l_sAttribute2").Text);
			Assert.False(Control<TextBox>("t_sAttribute5").Visible);
			// Selecting green fills the controls, and t_sAttribute1 shows the picture's full path.
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			Select("green.jpg");
			Assert.Equal(Path.Combine(Pictures, "green.jpg"), Control<TextBox>("t_sAttribute1").Text);

			Control<TextBox>("t_sAttribute2").Text = "A parrot";
			Control<TextBox>("t_iAttribute1").Text = "7";
			Control<CheckBox>("c_bAttribute1").Checked = true;
			Control<DateTimePicker>("d_dAttribute1").Value = new DateTime(2004, 6, 1);
			// A category typed into cCategory moves green on save; the loop below pumps window
			// messages until a Parrots node appears under the root, and would keep spinning as
			// long as none does.
			Control<ComboBox>("cCategory").Text = "Parrots";
			Ui.Call(window, "btnSave_Click", this, EventArgs.Empty);
			while (tree.Nodes[0].Nodes.Cast<TreeNode>().All(n => n.Text != "Parrots"))
				Application.DoEvents();

			// The Birds node is found by its text, as the new Parrots node may change the order of
			// the root's children.
			tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Birds").Nodes[0];
			Select("red.jpg");
			Control<TextBox>("t_sAttribute2").Text = "Not kept";
			// Cancel puts back the stored values, so the description typed for red returns to the
			// empty text it had.
			Ui.Call(window, "btnCancelChanges_Click", this, EventArgs.Empty);
			Assert.Equal("", Control<TextBox>("t_sAttribute2").Text);
			// t_iAttribute2 is reached as a plain Control, so only its Text is used; the save
			// stores 1999 for red.
			Control<Control>("t_iAttribute2").Text = "1999";
			Ui.Call(window, "btnSave_Click", this, EventArgs.Empty);

			tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Parrots");
			Select("green.jpg");
			// Reselecting green shows the saved date and category; only the date part of the
			// picker's value is compared.
			Assert.Equal(new object[] { new DateTime(2004, 6, 1), "Parrots" }, new object[] { Control<DateTimePicker>("d_dAttribute1").Value.Date, Control<ComboBox>("cCategory").Text });
			// A new Workspace reads the file again, so these checks see what the saves wrote and
			// not the window's memory.
			var files = new Workspace().Catalogs.LoadCatalog(catalogue).Files;
			var green = (Cataloguer.File)files[Path.Combine(Pictures, "green.jpg")];
			Assert.Equal(new object[] { "A parrot", 7, true, "Parrots" }, new object[] { green.sAttribute2, green.iAttribute1, green.bAttribute1, green.Category });
			Assert.Equal(1999, ((Cataloguer.File)files[Path.Combine(Pictures, "red.jpg")]).iAttribute2);
		}

		/// <summary>
		/// The drop carries its data in one format, at point 0,0 with no key state, and Copy is
		/// both allowed and chosen.
		/// </summary>
		DragEventArgs Drop(string format, object data)
		{
			return new DragEventArgs(new DataObject(format, data), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
		}

		[Fact]
		public void DropsMoveWithinTheCatalogueRefuseOtherCataloguesAndAddFiles()
		{
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			var blue = Picture("blue.jpg", Color.Blue, 100, 100);
			using (var ui = new Ui())
			{
				// A text drop names a source catalogue, then "||", then a path followed by "*";
				// red, from this same catalogue, moves to the Birds node with no message, while
				// the next drop, naming another catalogue, is refused.
				Ui.Call(window, "tvCats_DragDrop", tree, Drop(DataFormats.Text, catalogue + "||" + Path.Combine(Pictures, "red.jpg") + "*"));
				Ui.Call(window, "tvCats_DragDrop", tree, Drop(DataFormats.Text, Path.Combine(Folder, "Other.cml") + "||" + Path.Combine(Pictures, "yellow.png") + "*"));
				// The file drop adds blue, so the node then shows blue, the moved red and green,
				// and only two messages were shown for three drops.
				Ui.Call(window, "tvCats_DragDrop", tree, Drop(DataFormats.FileDrop, new[] { blue }));
				Assert.Equal(new[] { "\nYou cannot move pictures between catalogues.", "\nYou have added 1 file." }, ui.Shown);
			}
			Assert.Equal(new[] { "blue.jpg", "green.jpg", "red.jpg" }, Shown());
		}

		[Fact]
		public void FindFiltersByCategoryAndFieldsAndCancelShowsAll()
		{
			// The find command's handler is given null for its arguments and shows the criteria
			// panel.
			Ui.Call(window, "cmdFindPictures_Executed", this, null);
			Assert.True(Control<Panel>("pCriteria").Visible);
			var category = Control<ComboBox>("cFindCategory");
			// Filtering on category Birds returns green and red, so the pictures of its
			// subcategory are included.
			category.SelectedIndex = category.Items.IndexOf("Birds");
			Ui.Call(window, "btnFind_Click", this, EventArgs.Empty);
			Assert.Equal(new[] { "green.jpg", "red.jpg" }, Shown());

			Ui.Call(window, "btnReset_Click", this, EventArgs.Empty);
			// After a reset, the first criterion row is ticked and set to a like on Title, and
			// only yellow.png matches.
			Control<CheckBox>("cAnd1").Checked = true;
			Control<ComboBox>("cField1").Text = "Title";
			Control<ComboBox>("cOperator1").Text = "like";
			Control<TextBox>("tCrit1").Text = "yellow";
			Ui.Call(window, "btnFind_Click", this, EventArgs.Empty);
			Assert.Equal(new[] { "yellow.png" }, Shown());

			using (var ui = new Ui())
			{
				Control<ComboBox>("cField1").Text = "Date taken";
				Control<ComboBox>("cOperator1").Text = "=";
				// The first date text is refused with a message on how to give the year; the
				// second is read as a date, and as no picture matches it, the search reports that
				// no files were found.
				Control<TextBox>("tCrit1").Text = "2004 Smarch 1";
				Ui.Call(window, "btnFind_Click", this, EventArgs.Empty);
				Control<TextBox>("tCrit1").Text = "1999 1 1";
				Ui.Call(window, "btnFind_Click", this, EventArgs.Empty);
				Assert.Contains("Please specify the date by supplying the year", ui.Shown[0]);
				Assert.StartsWith("No files found\nThere were no files found for this search.", ui.Shown[1]);
			}

			// Cancel brings the tree back, and the catalogue still has its three files, as a
			// search only filters what is shown.
			Ui.Call(window, "btnCancel_Click", this, EventArgs.Empty);
			Assert.True(tree.Visible);
			Assert.Equal(3, window.Catalog.Files.Count);
		}

		[Fact]
		public void RemoveAsksFirstThenRemovesTheSelectionOrTheNodesPictures()
		{
			// With DialogResult.Yes given here, the confirmation below leads to the removal.
			using (var ui = new Ui(DialogResult.Yes))
			{
				// With nothing selected, the first attempt only asks for a selection.
				Ui.Call(window, "mnuRemoveFromCatalogue_Click", this, EventArgs.Empty);
				Assert.StartsWith("\nPlease select a picture to remove", ui.Shown.Last());
				Select("yellow.png");
				Ui.Call(window, "mnuRemoveFromCatalogue_Click", this, EventArgs.Empty);
				Assert.Equal("Confirm removal\nDo you really want to remove this picture from the catalogue?", ui.Shown.Last());
				// Removing the category takes green, the one picture placed directly in Birds, and
				// leaves red under Owls.
				tree.SelectedNode = tree.Nodes[0].Nodes[0];
				Ui.Call(window, "mnuRemoveCategory_Click", this, EventArgs.Empty);
			}
			Assert.Equal(new[] { "red.jpg" }, window.Catalog.Files.Keys.Cast<string>().Select(Path.GetFileName));

			// In the browser view its own selection is removed; clearing that selection is no error.
			// The main window is given a screen's room, so that the browser shows its pictures.
			Main.Size = new Size(1280, 1000);
			// mnuPhotoInfo switches to the browser view; selecting Owls makes red the browser's
			// first entry.
			Ui.Call(window, "mnuPhotoInfo_Click", this, EventArgs.Empty);
			tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
			var browser = Control<ListBox>("ibImageBrowser");
			// The selection passes through an empty state before the removal, which then takes red
			// and leaves the catalogue empty.
			browser.SelectedIndex = 0;
			browser.ClearSelected();
			browser.SelectedIndex = 0;
			using (new Ui(DialogResult.Yes))
				Ui.Call(window, "mnuRemoveFromCatalogue_Click", this, EventArgs.Empty);
			Assert.Empty(window.Catalog.Files);
		}

		[Fact]
		public void ViewingAPicturePrintsItFromTheViewer()
		{
			tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
			Select("red.jpg");
			// The newest finished print job is noted first, so that Printed waits for a job after
			// it.
			var lastJob = LastJob();
			// The double-click opens the viewer, whose window is answered by pressing its Print
			// button; every other window gets OK.
			using (var ui = new Ui(form => form is frmViewImage ? Ui.Press(form, b => b.Text == "&Print") : DialogResult.OK))
				Ui.Call(window, "lvImages_DoubleClick", this, EventArgs.Empty);
			Printed(lastJob);
		}

		[Fact]
		public void SlideshowShowsTheSelectionOrTheNodesPicturesInOrder()
		{
			using (var ui = new Ui())
			{
				// An empty catalogue opened in a second window gives no slideshow, only a message.
				Open(NewCatalogue("Empty.cml")).StartSlideShow();
				Assert.Equal("\nThere are no pictures to display in the slideshow.", ui.Shown.Last());
			}
			// A Birds entry is added for a name with no file written behind it, and LoadEnum is
			// called after this direct Add.
			window.Catalog.Files.Add(Path.Combine(Pictures, "yellow.png") + ".copy", "Birds", "");
			window.Catalog.Files.LoadEnum();
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			window.StartSlideShow();
			var show = Application.OpenForms.OfType<frmSlideShow>().Single();
			// For the Birds node the one open show lists its own two pictures in order, then red
			// from Owls; a selection of green then limits the next show to green.
			Assert.Equal(new[] { "green.jpg", "yellow.png.copy", "red.jpg" }, show.Pictures.Cast<string>().Select(Path.GetFileName));
			show.Close();
			Select("green.jpg");
			window.StartSlideShow();
			Assert.Equal(new[] { "green.jpg" }, Application.OpenForms.OfType<frmSlideShow>().Single().Pictures.Cast<string>().Select(Path.GetFileName));
		}

		[Fact]
		public void ExportCopiesWithoutOverwritingAndThumbnailSizesReload()
		{
			// The target already holds a green.jpg with other content.
			var target = PatchRunner.TempFolder();
			System.IO.File.WriteAllText(Path.Combine(target, "green.jpg"), "taken");
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			// Answers the folder dialog with the current target.
			Func<Form, DialogResult> chooseTarget = form =>
			{
				// Reads the form's non-public owner field; when it holds a FolderBrowserDialog the
				// target is chosen, and any other window gets OK.
				var dialog = form.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(form) as FolderBrowserDialog;
				if (dialog != null)
					dialog.SelectedPath = target;
				return DialogResult.OK;
			};
			using (var ui = new Ui(chooseTarget))
			{
				Ui.Call(window, "mnuExportToFolder_Click", this, EventArgs.Empty);
				// Two files go out from the Birds node, green and red from Owls; the green already
				// there is kept, and the exported one is written as green_1.jpg.
				Assert.Equal("\nYou have successfully exported 2 files", ui.Shown.Last());
			}
			Assert.Equal(new[] { "green.jpg", "green_1.jpg", "red.jpg" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));

			// Extra-large thumbnails make the image list 108 pixels wide, and the list shows the
			// same picture after the reload.
			Ui.Call(window, "mnuXLarge_Click", this, EventArgs.Empty);
			Assert.Equal(108, pictures.LargeImageList.ImageSize.Width);
			Assert.Equal(new[] { "green.jpg" }, Shown());

			// In the browser view its selection is exported, not the whole node (here the root).
			Main.Size = new Size(1280, 1000);
			Ui.Call(window, "mnuPhotoInfo_Click", this, EventArgs.Empty);
			tree.SelectedNode = tree.Nodes[0];
			// At the root the browser's first entry is yellow, and only that picture is exported
			// into a new, empty target.
			Control<ListBox>("ibImageBrowser").SelectedIndex = 0;
			target = PatchRunner.TempFolder();
			using (new Ui(chooseTarget))
				Ui.Call(window, "mnuExportToFolder_Click", this, EventArgs.Empty);
			Assert.Equal(new[] { "yellow.png" }, Directory.GetFiles(target).Select(Path.GetFileName));
		}
	
		[Fact]
		public void MultiLineFieldsPushTheRowsBelowThemDown()
		{
			foreach (var name in new[] { "sAttribute2", "sAttribute4" })
			{
				// sAttribute2 and sAttribute4 are made multi-line and saved; sAttribute3 is made
				// single-line in memory only, with no Save.
				var field = (Field)window.Catalog.Fields[name];
				field.MultiLine = true;
				Assert.True(field.Save());
			}
			((Field)window.Catalog.Fields["sAttribute3"]).MultiLine = false;
			Ui.Call(window, "LoadFields");
			// Each row starts 27 below one that is single-line and 47 below one that is
			// multi-line: 98 plus 47 gives 145, plus 27 gives 172, plus 47 gives 219, plus 27
			// gives 246.
			Assert.Equal(new[] { 98, 145, 172, 219, 246 }, new[] { "l_sAttribute2", "l_sAttribute3", "l_sAttribute4", "l_sAttribute5", "l_sAttribute6" }.Select(n => Control<Label>(n).Top));
			// The fifth row's text box sits 2 pixels above its label at 219.
			Assert.Equal(217, Control<TextBox>("t_sAttribute5").Top);
			Assert.True(Control<TextBox>("t_sAttribute4").Multiline);
		}

		[Fact]
		public void FilterTextWritesEachFieldTypeAndRefusesBadValues()
		{
			// Fields are looked up by column name; FilterText returns one condition made of the
			// column, the operator and the value.
			Func<string, Field> field = name => (Field)window.Catalog.Fields[name];
			var june = "#06/01/2004#";
			// Three spellings of the same day give one literal between # signs, in month/day/year
			// order.
			Assert.Equal(new[] { "dAttribute1 >" + june, "dAttribute1 =" + june, "dAttribute1 <" + june },
				new[] { field("dAttribute1").FilterText(">", "2004-06-01"), field("dAttribute1").FilterText("=", "2004 June 1"), field("dAttribute1").FilterText("<", "2004/Jun/1") });
			// For like, a single quote in the value is doubled, a percent sign is doubled too, and
			// the result is wrapped in % and quotes; with = only the quote is doubled.
			Assert.Equal("sAttribute1 like'%O''Neil%%%'", field("sAttribute1").FilterText("like", "O'Neil%"));
			Assert.Equal("sAttribute2 ='O''Neil'", field("sAttribute2").FilterText("=", "O'Neil"));
			// Spaces are dropped from an integer, so " 4 2" becomes 42; 1 and 0 become true and
			// false.
			Assert.Equal("iAttribute1 >=42", field("iAttribute1").FilterText(">=", " 4 2"));
			Assert.Equal("bAttribute1 =true", field("bAttribute1").FilterText("=", "1"));
			Assert.Equal("bAttribute2 <>false", field("bAttribute2").FilterText("<>", "0"));
			// The amount is written with the current culture on both sides, so the comparison
			// holds in any locale.
			Assert.Equal("mAttribute1 <" + 12.5, field("mAttribute1").FilterText("<", 12.5.ToString()));
			using (var ui = new Ui())
			{
				// Each bad value gives null and one message; the Select keeps the text after the
				// first ":\r\n\r\n" of each, which names the field by its label.
				Assert.Null(field("dAttribute1").FilterText("like", "2004 1 1"));
				Assert.Null(field("iAttribute1").FilterText("=", "many"));
				Assert.Null(field("bAttribute1").FilterText("=", "2"));
				Assert.Null(field("bAttribute1").FilterText(">", "1"));
				Assert.Null(field("mAttribute1").FilterText("=", "cheap"));
				Assert.Equal(new[] { "The LIKE operator cannot be used for Date taken.", "many is not a number.", "Specify either 1 or 0 for field Favourite. 2 is not allowed.",
					"Specify either = or <> as operator. Operator > is not allowed for Yes/No fields.", "cheap is not a valid amount." },
					ui.Shown.Select(s => s.Substring(s.IndexOf(":\r\n\r\n") + 5)));
			}
		}
	}
}
