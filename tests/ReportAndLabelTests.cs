/*
 * Each test builds a new catalogue through Workspace, adds three pictures, closes that setup
 * connection, and opens the catalogue in a frmCatalog whose tvCats tree the tests select nodes in.
 * Tests then call StartReport or StartLabels, take the one open frmPrint, and read its private
 * fields through Ui.Field or invoke its handlers through Ui.Call. A Ui kept alive across a step
 * answers the message boxes it shows and records their text. Printer output is compared by taking
 * LastJob before a print and passing it to Printed afterwards.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cataloguer;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace Tests
{
	// Print Report and Labels through frmCatalog.StartReport/StartLabels and frmPrint. The catalogue
	// holds red (Birds/Owls), green (Birds) and yellow (no category); its report fields are Title,
	// Description, Location and Date taken.
	public class ReportAndLabelTests : CataloguerFixture
	{
		readonly frmCatalog window;
		readonly TreeView tree;

		public ReportAndLabelTests()
		{
			var catalogue = NewCatalogue();
			var setup = new Workspace().Catalogs.LoadCatalog(catalogue);
			var red = setup.Files.Add(Path.Combine(Pictures, "red.jpg"), "Birds", "Owls");
			// sAttribute3 is the report's Location field, so red's report entry shows "Location:
			// Barn".
			red.sAttribute3 = "Barn";
			red.Save();
			// green sits in Birds with an empty sub-category, and yellow has no category at all.
			setup.Files.Add(Path.Combine(Pictures, "green.jpg"), "Birds", "");
			setup.Files.Add(Path.Combine(Pictures, "yellow.png"));
			setup.Conn.Close();
			window = Open(catalogue);
			tree = Ui.Field<TreeView>(window, "tvCats");
		}

		/// <summary>
		/// Single fails if no print window or more than one is open, so each use also checks that
		/// there is exactly one.
		/// </summary>
		frmPrint PrintWindow()
		{
			return Application.OpenForms.OfType<frmPrint>().Single();
		}

		/// <summary>
		/// Reads the one current value of a report parameter; Single fails if it has none or
		/// several.
		/// </summary>
		static string Parameter(CrystalReportViewer viewer, string name)
		{
			var values = ((ReportDocument)viewer.ReportSource).DataDefinition.ParameterFields[name].CurrentValues;
			return (string)values.Single().Value;
		}

		[Fact]
		public void ReportShowsTheCatalogueAndTheReportFieldsOfTheNodesPictures()
		{
			// The first child of the first root node is Birds. Its report covers red, which sits
			// under Owls, and green, but not yellow.
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			window.StartReport();
			var print = PrintWindow();
			var viewer = Ui.Field<CrystalReportViewer>(print, "ReportViewer");
			Assert.Equal("Report", print.Text);
			Assert.StartsWith("Report\nCatalogue: Birds\nFields: 4\n", viewer.Text);
			Assert.Contains("Title: " + Path.Combine(Pictures, "green.jpg") + "\nDescription: \nLocation: \nDate taken: ", viewer.Text);
			Assert.Contains("Location: Barn", viewer.Text);
			Assert.DoesNotContain("yellow.png", viewer.Text);

			// Running the report command again while the print window is open opens no second one.
			Ui.Call(window, "cPrintReport_Executed", this, null);
			Assert.Single(Application.OpenForms.OfType<frmPrint>());
		}

		[Fact]
		public void PrintingAReportPrintsEveryRowPageByPage()
		{
			for (var i = 1; i <= 20; i++)
				window.Catalog.Files.Add(Picture("bird" + i + ".jpg", Color.Gray, 10, 10), "Birds", "");
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			window.StartReport();
			var viewer = Ui.Field<CrystalReportViewer>(PrintWindow(), "ReportViewer");
			var lastJob = LastJob();
			// The first tool strip button prints. Output pages are split on form feeds, and the
			// text after the last '\f' forms its own piece, so the last page is at Length - 2.
			Ui.All<ToolStrip>(viewer).Single().Items[0].PerformClick();
			var pages = Printed(lastJob).Split('\f');
			Assert.True(pages.Length > 2, "one page");
			Assert.Contains(Path.Combine(Pictures, "bird20.jpg"), pages[pages.Length - 2]);
		}

		[Fact]
		public void AReportWithoutFieldsOrPicturesTellsAndCloses()
		{
			// The last text fields count as report fields too.
			foreach (Field field in window.Catalog.Fields.Values)
				field.Report = field.FieldName == "sAttribute6";
			using (var ui = new Ui())
			{
				window.StartReport();
				Assert.Empty(ui.Shown);
			}
			PrintWindow().Close();
			foreach (Field field in window.Catalog.Fields.Values)
				field.Report = false;
			using (var ui = new Ui())
			{
				window.StartReport();
				// Events are pumped until the failing print window closes itself after its
				// message.
				while (Application.OpenForms.OfType<frmPrint>().Any())
					Application.DoEvents();
				Assert.StartsWith("Error occured while loading report\nThere are no report fields selected", ui.Shown.Single());
			}
			Assert.False(Ui.Field<bool>(window, "PrintFormIsOpen"));
			using (var ui = new Ui())
			{
				window.Close();
				Open(NewCatalogue("Empty.cml")).StartLabels(false, false);
				while (Application.OpenForms.OfType<frmPrint>().Any())
					Application.DoEvents();
				Assert.StartsWith("Error occured while loading labels report\nThere are no images selected for printing labels.", ui.Shown.Single());
			}
		}

		[Fact]
		public void EachLabelLayoutShowsItsFieldsAndTheCdLayoutsThePictures()
		{
			window.StartLabels(false, false);
			var print = PrintWindow();
			var viewer = Ui.Field<CrystalReportViewer>(print, "ReportViewer");
			var layouts = Ui.Field<ComboBox>(print, "drpLabelsType");
			Assert.Equal(0, layouts.SelectedIndex);
			var names = new[] { "AddressLabels", "LeverArchLabels", "CDCasesCover", "CDCasesTray", "Slides", "CDLabels" };
			// Field counts per layout in combo order; Field1 onward carry field names, padded with
			// "" past the three text fields and the date field.
			var fields = new[] { 5, 6, 5, 5, 2, 5 };
			for (var i = 0; i < names.Length; i++)
			{
				layouts.SelectedIndex = i;
				Assert.StartsWith(names[i] + "\n", viewer.Text);
				var report = (ReportDocument)viewer.ReportSource;
				Assert.Equal(new[] { "sAttribute1", "sAttribute2", "sAttribute3", "dAttribute1", "", "" }.Take(fields[i]),
					Enumerable.Range(1, fields[i]).Select(n => Parameter(viewer, "Field" + n)));
				Assert.Contains("sAttribute1: " + Path.Combine(Pictures, "yellow.png"), viewer.Text);
				var pictures = report.DataSource.Tables["fil_bitmaps"].Rows.Cast<DataRow>().Count(r => r["fil_bitmap"] is byte[]);
				// Only the three CD layouts fill fil_bitmap, one for each of the three pictures.
				Assert.Equal(names[i].StartsWith("CD") ? 3 : 0, pictures);
			}
			Assert.DoesNotContain("Location", viewer.Text.Split('\n').Where(l => l.StartsWith("Slides")));
			using (var connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + window.Catalog.CatalogFile))
			{
				connection.Open();
				// The pictures fill only the report's in-memory data; the catalogue file's
				// fil_bitmaps table stays empty.
				Assert.Equal(0L, new Mono.Data.Sqlite.SqliteCommand("select count(*) from fil_bitmaps", connection).ExecuteScalar());
			}
		}

		[Fact]
		public void TransferSheetsPreviewAPictureAPageAndPrintEveryPage()
		{
			window.StartLabels(false, false);
			var print = PrintWindow();
			var layouts = Ui.Field<ComboBox>(print, "drpLabelsType");
			// Index 6 is the transfer layout, which shows a PrintPreviewControl instead of the
			// report viewer.
			layouts.SelectedIndex = 6;
			var preview = Ui.Field<PrintPreviewControl>(print, "ctlPrintPreview");
			Assert.True(preview.Visible);
			preview.InvalidatePreview();
			// One picture per page, so three pages are laid out; events are pumped until the count
			// reaches 3.
			while (Ui.Field<int>(print, "intTotalPages") < 3)
				Application.DoEvents();
			using (var ui = new Ui())
			{
				// Previous on the first page shows a message. Two Next clicks reach StartPage 2,
				// which is zero-based and so the third page, and a third Next shows the last-page
				// message.
				Ui.Call(print, "btnPrevious_Click", this, EventArgs.Empty);
				Ui.Call(print, "btnNext_Click", this, EventArgs.Empty);
				Ui.Call(print, "btnNext_Click", this, EventArgs.Empty);
				Ui.Call(print, "btnNext_Click", this, EventArgs.Empty);
				Assert.Equal(new[] { "Labels\nThis is the first page.", "Labels\nThis is the last page." }, ui.Shown);
				Assert.Equal(2, preview.StartPage);
				Ui.Call(print, "btnPrevious_Click", this, EventArgs.Empty);
				Assert.Equal(1, preview.StartPage);
			}
			var lastJob = LastJob();
			using (new Ui())
				Ui.Call(print, "btnPrint_Click", this, EventArgs.Empty);
			Assert.Equal(3, Printed(lastJob).Count(c => c == '\f'));
		}

		[Fact]
		public void PrintLabelPrintsTheSelectedPictureAlone()
		{
			using (var ui = new Ui())
			{
				// With no picture selected, a message appears and no print window opens.
				window.StartLabels(true, false);
				Assert.Equal("\nPlease select a picture before selecting this option.", ui.Shown.Single());
			}
			Assert.Empty(Application.OpenForms.OfType<frmPrint>());
			tree.SelectedNode = tree.Nodes[0].Nodes[0].Nodes[0];
			Ui.Field<ListView>(window, "lvImages").Items[0].Selected = true;
			Ui.Call(window, "mnuPrintLabel_Click", this, EventArgs.Empty);
			var files = Ui.Field<ArrayList>(PrintWindow(), "FileList").Cast<Cataloguer.File>();
			Assert.Equal(new[] { "red.jpg" }, files.Select(f => Path.GetFileName(f.FileName)));
			// The query is limited to the fil_id of the one selected picture.
			Assert.Equal("select * from fil_files where fil_id in (" + files.Single().fil_id + ")", Ui.Field<string>(PrintWindow(), "strSelect"));
		}

		[Fact]
		public void LabelsComeSortedAndBlankTheirUnusedFields()
		{
			// The second argument gives this order: yellow, green, red.
			window.StartLabels(false, true);
			var print = PrintWindow();
			Assert.Equal(new[] { "yellow.png", "green.jpg", "red.jpg" },
				Ui.Field<ArrayList>(print, "FileList").Cast<Cataloguer.File>().Select(f => Path.GetFileName(f.FileName)));
			var viewer = Ui.Field<CrystalReportViewer>(print, "ReportViewer");
			// Field5 is past the fields in use, so it is blank; dAttribute1 carries the date
			// field's caption.
			Assert.Equal("", Parameter(viewer, "Field5"));
			Assert.Equal("Date taken", Parameter(viewer, "dAttribute1"));
		}

		[Fact]
		public void TransferPagesHalveAPictureUntilItFitsAndCentreIt()
		{
			var big = Picture("big.png", Color.Blue, 3000, 2000);
			window.Catalog.Files.Add(big);
			window.StartLabels(false, false);
			var print = PrintWindow();
			var files = Ui.Field<ArrayList>(print, "FileList");
			files.Clear();
			files.Add(window.Catalog.Files[big]);
			using (var page = new Bitmap(850, 1100))
			using (var graphics = Graphics.FromImage(page))
			{
				graphics.Clear(Color.White);
				var e = new PrintPageEventArgs(graphics, new Rectangle(0, 0, 850, 1100), new Rectangle(0, 0, 850, 1100), new PageSettings());
				// At 850x1100, 3000x2000 halves once to 1500x1000, which is still too wide, and
				// halves again. Only one file is listed, so there are no more pages.
				Ui.Call(print, "docPrint_PrintPage", this, e);
				Assert.False(e.HasMorePages);
				// 3000x2000 halves to 750x500, centred at (50, 300).
				Assert.Equal(Color.White.ToArgb(), page.GetPixel(48, 298).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), page.GetPixel(52, 302).ToArgb());
				// The picture spans 50 to 800 across and 300 to 800 down, so (797, 797) is inside
				// it and (802, 802) is outside.
				Assert.Equal(Color.Blue.ToArgb(), page.GetPixel(797, 797).ToArgb());
				Assert.Equal(Color.White.ToArgb(), page.GetPixel(802, 802).ToArgb());
			}
		}
	}
}
