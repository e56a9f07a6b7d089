/*
 * Checks the catalogue window's properties dialog, Save as HTML and e-mail commands by calling its
 * handlers through Ui.Call. Each call runs inside a Ui scope that answers the forms it shows,
 * either with a fixed DialogResult or with a function that fills in the form and returns one. The
 * constructor saves the two pictures, closes the setup connection and then opens the same file in
 * the window the tests drive.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cataloguer;
using Xunit;

namespace Tests
{
	// Catalogue properties, Save as HTML and e-mail, as the catalogue window calls them. The
	// catalogue holds red (Birds/Owls) and green (Birds).
	public class CataloguePropertiesHtmlEmailTests : CataloguerFixture
	{
		readonly string catalogue;
		readonly frmCatalog window;

		public CataloguePropertiesHtmlEmailTests()
		{
			catalogue = NewCatalogue();
			var setup = new Workspace().Catalogs.LoadCatalog(catalogue);
			var red = setup.Files.Add(Path.Combine(Pictures, "red.jpg"), "Birds", "Owls");
			red.sAttribute2 = "Tom & <Jerry>";
			red.Save();
			setup.Files.Add(Path.Combine(Pictures, "green.jpg"), "Birds", "");
			setup.Conn.Close();
			window = Open(catalogue);
		}

		/// <summary>
		/// Single makes the test fail if no control, or more than one, has the name.
		/// </summary>
		static T Find<T>(Form form, string name) where T : Control
		{
			return Ui.All<T>(form).Single(c => c.Name == name);
		}

		[Fact]
		public void PropertiesRenameHideAndFlagFieldsForGood()
		{
			using (new Ui(DialogResult.Cancel))
				Ui.Call(window, "cCatalogueProperties_Executed", this, null);
			// The asserts below pair the t_ box with FriendlyName, u_ with Used, m_ with MultiLine
			// and r_ with Report.
			using (new Ui(form =>
			{
				Assert.Equal("Fields", ((frmCatalogProperties)form).ActiveSection);
				Find<TextBox>(form, "t_sAttribute1").Text = "Caption";
				Find<CheckBox>(form, "u_sAttribute4").Checked = false;
				Find<CheckBox>(form, "m_sAttribute3").Checked = true;
				Find<CheckBox>(form, "r_iAttribute1").Checked = true;
				return Ui.Press(form, b => b.Text == "OK");
			}))
				Ui.Call(window, "mnuEditInputPanel_Click", this, EventArgs.Empty);
			// The open window shows the changes at once: the new label, a hidden box, a multiline
			// box and the caption in the cField1 list.
			Assert.Equal("Caption", Ui.Field<Label>(window, "l_sAttribute1").Text);
			Assert.False(Ui.Field<TextBox>(window, "t_sAttribute4").Visible);
			Assert.True(Ui.Field<TextBox>(window, "t_sAttribute3").Multiline);
			Assert.Contains("Caption", Ui.Field<ComboBox>(window, "cField1").Items.Cast<string>());

			// A fresh Workspace reads the file again, so these values must have been written to
			// disk; untouched sAttribute2 stays Used.
			var fields = new Workspace().Catalogs.LoadCatalog(catalogue).Fields;
			Func<string, Field> field = name => (Field)fields[name];
			Assert.Equal(new object[] { "Caption", false, true, true, true },
				new object[] { field("sAttribute1").FriendlyName, field("sAttribute4").Used, field("sAttribute3").MultiLine, field("iAttribute1").Report, field("sAttribute2").Used });
		}

		[Fact]
		public void SaveAsHtmlWritesEveryPictureAndOpensTheIndex()
		{
			var folder = Path.Combine(Folder, "html");
			var log = Path.Combine(Folder, "browser.log");
			var path = Environment.GetEnvironmentVariable("PATH");
			Environment.SetEnvironmentVariable("BROWSER_LOG", log);
			// Puts the stubs/scripts folder first on the colon-separated PATH; the test expects
			// the path of the opened page to be written to BROWSER_LOG.
			Environment.SetEnvironmentVariable("PATH", Path.Combine(PatchRunner.Root, "stubs/scripts") + ":" + path);
			try
			{
				using (new Ui(DialogResult.Cancel))
					Ui.Call(window, "cmdSaveAsHTML_Executed", this, null);
				// A cancelled dialog opens no page.
				Assert.False(System.IO.File.Exists(log));
				using (new Ui(form =>
				{
					Find<TextBox>(form, "txtFolder").Text = folder;
					return Ui.Press(form, b => b.Text == "C&reate");
				}))
					Ui.Call(window, "cmdSaveAsHTML_Executed", this, null);
				// The log may be written after the handler returns, so the test polls for up to
				// ten seconds in steps of 100 ms.
				var deadline = DateTime.Now.AddSeconds(10);
				while (!System.IO.File.Exists(log) && DateTime.Now < deadline)
					System.Threading.Thread.Sleep(100);
				Assert.Equal(Path.Combine(folder, "index.html"), System.IO.File.ReadAllText(log).Trim());
			}
			finally
			{
				Environment.SetEnvironmentVariable("PATH", path);
			}
			var page = System.IO.File.ReadAllText(Path.Combine(folder, "index.html"));
			Assert.Contains("<h1>Birds</h1>", page);
			foreach (var picture in new[] { "red.jpg", "green.jpg" })
				Assert.Contains("<a href=\"" + new Uri(Path.Combine(Pictures, picture)).AbsoluteUri + "\"><img", page);
		}

		[Fact]
		public void HtmlGroupsByCategoryAndEscapesFieldText()
		{
			// yellow.png has no category, so it must be listed under "No category".
			window.Catalog.Files.Add(Path.Combine(Pictures, "yellow.png"));
			var page = new frmHTMLCreator(window.Catalog).CatalogueHTML();
			// Every piece must be present, and their positions must rise: first the uncategorised
			// picture, then Birds with green, then the Owls subsection with red and its escaped
			// description.
			var order = new[] { "<h2>No category</h2>", "yellow.png", "<h2>Birds</h2>", "green.jpg", "<h3>Owls</h3>", "red.jpg", "<b>Description:</b> Tom &amp; &lt;Jerry&gt;<br>" }
				.Select(text => page.IndexOf(text, StringComparison.Ordinal)).ToArray();
			Assert.DoesNotContain(-1, order);
			Assert.Equal(order.OrderBy(i => i), order);
			Assert.DoesNotContain("<b>Keywords:</b>", page);
		}

		[Fact]
		public void EmailSendsTheSelectionOrTheNodesPicturesToEveryRecipient()
		{
			var outbox = Path.Combine(Folder, "outbox");
			Directory.CreateDirectory(outbox);
			// Each message sent is expected to appear as one file in this outbox folder.
			Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
			var tree = Ui.Field<TreeView>(window, "tvCats");
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			Func<string, Func<Form, DialogResult>> typing = to => form =>
			{
				if (!(form is frmSendEmail))
					return DialogResult.OK;
				Find<TextBox>(form, "txtTo").Text = to;
				Find<TextBox>(form, "txtSubject").Text = "Owls";
				Find<TextBox>(form, "txtMessage").Text = "Have a look.";
				return DialogResult.OK;
			};
			// An address that is only a space must show the e-mail address message and leave
			// nothing in the outbox.
			using (var ui = new Ui(typing(" ")))
			{
				Ui.Call(window, "mnuEmail_Click", this, EventArgs.Empty);
				Assert.Equal("\nPlease enter an Email Address.", ui.Shown.Last());
			}
			using (new Ui(DialogResult.Cancel))
				Ui.Call(window, "cEmail_Executed", this, null);
			Assert.Empty(Directory.GetFiles(outbox));
			// Two addresses separated by "; " are expected to appear in the To line joined by ",
			// ", with both of the node's pictures attached and the message after a blank line.
			using (new Ui(typing("ann@example.org; bob@example.org")))
				Ui.Call(window, "mnuTVEmail_Click", this, EventArgs.Empty);
			var message = System.IO.File.ReadAllText(Directory.GetFiles(outbox).Single());
			Assert.StartsWith("To: ann@example.org, bob@example.org\nSubject: Owls\n", message);
			Assert.Contains("X-Attachment: " + Path.Combine(Pictures, "green.jpg") + "\n", message);
			Assert.Contains("X-Attachment: " + Path.Combine(Pictures, "red.jpg") + "\n", message);
			Assert.EndsWith("\n\nHave a look.\n", message);

			// In the browser view only its selection is attached.
			Main.Size = new System.Drawing.Size(1280, 1000);
			Ui.Call(window, "mnuPhotoInfo_Click", this, EventArgs.Empty);
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			var browser = Ui.Field<ListBox>(window, "ibImageBrowser");
			browser.SelectedIndex = 0;
			// Files already in the outbox are noted so that Except finds only the new message.
			var sent = Directory.GetFiles(outbox);
			using (new Ui(typing("ann@example.org")))
				Ui.Call(window, "mnuEmail_Click", this, EventArgs.Empty);
			message = System.IO.File.ReadAllText(Directory.GetFiles(outbox).Except(sent).Single());
			Assert.Contains("X-Attachment: " + Path.Combine(Pictures, "green.jpg") + "\n", message);
			Assert.DoesNotContain("red.jpg", message);

			using (var ui = new Ui())
			{
				// An empty catalogue has no picture to send, so the command only shows the
				// selection message.
				Open(NewCatalogue("Empty.cml"));
				Ui.Call(Main.MdiChildren.OfType<frmCatalog>().Last(), "mnuEmail_Click", this, EventArgs.Empty);
				Assert.Equal("\nPlease select a picture before selecting this option.", ui.Shown.Last());
			}
		}
	}
}
