using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cataloguer;
using Xunit;

namespace Tests
{
	// What the Cataloguer's tests share: a folder of pictures, a fresh catalogue, the per-user
	// records in a folder of the test's own, and the main window opened and closed as a user would.
	public abstract class CataloguerFixture : IDisposable
	{
		protected readonly string Folder = PatchRunner.TempFolder();
		protected readonly string Pictures;
		frmMain main;
		// Closes, after a second, any window that a test did not expect, so that no test hangs on it.
		readonly Ui unexpected = new Ui(form => DialogResult.Cancel, 1);

		// An exception that escapes an event handler of the program; the test fails on it.
		static Exception uiError;

		static CataloguerFixture()
		{
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", PatchRunner.TempFolder());
			Application.ThreadException += (sender, e) => uiError = uiError ?? e.Exception;
		}

		protected CataloguerFixture()
		{
			Pictures = Path.Combine(Folder, "pictures");
			Directory.CreateDirectory(Pictures);
			Picture("red.jpg", Color.Red, 320, 200);
			Picture("green.jpg", Color.Green, 320, 200);
			Picture("yellow.png", Color.Yellow, 200, 300);
		}

		protected string Picture(string name, Color color, int width, int height)
		{
			var file = Path.Combine(Pictures, name);
			using (var bitmap = new Bitmap(width, height))
			{
				using (var graphics = Graphics.FromImage(bitmap))
					graphics.Clear(color);
				bitmap.Save(file, name.EndsWith(".png") ? ImageFormat.Png : ImageFormat.Jpeg);
			}
			return file;
		}

		protected string NewCatalogue(string name = "Birds.cml")
		{
			var file = Path.Combine(Folder, name);
			System.IO.File.Copy(Workspace.Config.CMLTemplate, file);
			return file;
		}

		// The main window after its start: the splash is answered with OK.
		protected frmMain Main
		{
			get
			{
				if (main == null)
				{
					main = new frmMain();
					using (new Ui())
						main.Show();
				}
				return main;
			}
		}

		protected frmCatalog Open(string catalogue)
		{
			Ui.Call(Main, "OpenCatalog", catalogue);
			return (frmCatalog)Main.MdiChildren.Last();
		}

		// The number of the PDF queue's newest completed job, so that a test sees its own print.
		protected static int LastJob()
		{
			var lpstat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-W completed -o PDF") { UseShellExecute = false, RedirectStandardOutput = true });
			var jobs = System.Text.RegularExpressions.Regex.Matches(lpstat.StandardOutput.ReadToEnd(), @"^PDF-(\d+)", System.Text.RegularExpressions.RegexOptions.Multiline);
			lpstat.WaitForExit();
			return jobs.Cast<System.Text.RegularExpressions.Match>().Select(m => int.Parse(m.Groups[1].Value)).DefaultIfEmpty(0).Max();
		}

		// Waits for the PDF queue to complete a job after the one given, and returns the text of the
		// newest PDF it wrote.
		protected static string Printed(int lastJob)
		{
			var deadline = DateTime.Now.AddSeconds(20);
			while (LastJob() <= lastJob && DateTime.Now < deadline)
				System.Threading.Thread.Sleep(200);
			Assert.True(LastJob() > lastJob, "nothing was printed");
			var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			var pdf = Directory.GetFiles(folder).OrderBy(System.IO.File.GetLastWriteTime).Last();
			var text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
			return text.StandardOutput.ReadToEnd();
		}

		public virtual void Dispose()
		{
			var error = uiError;
			uiError = null;
			if (error != null)
				throw new Exception("The program failed in an event handler", error);
			typeof(frmMain).GetField("strFileToOpen", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			foreach (var form in Application.OpenForms.Cast<Form>().Where(f => !(f is frmMain) && f.Owner == null && f.MdiParent == null).ToArray())
				form.Dispose();
			if (main != null && !main.IsDisposed)
				using (new Ui())
					main.Close();
			unexpected.Dispose();
			Assert.Empty(unexpected.Shown);
		}
	}
}
