/*
 * Writes the catalogue as a single HTML index page into a folder the user picks. The default
 * folder is one named after the catalogue under the user's Personal folder. Create makes that
 * folder and writes index.html in UTF-8, using the text that CatalogueHTML builds. CatalogueHTML
 * sorts the pictures with PictureOrder and then walks them once, adding a heading each time the
 * category or subcategory changes. IndexFile is kept only when the write succeeds, so ViewHTML
 * opens nothing after a failure or Cancel.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Cataloguer
{
	/// <summary>
	/// Writes the catalogue as HTML into a folder the user picks: an index page listing the pictures
	/// by category and subcategory, each shown small and linked to its picture file, with its used
	/// fields under their friendly names. ViewHTML then opens the written page in the browser.
	/// </summary>
	public class frmHTMLCreator : System.Windows.Forms.Form
	{
		public Catalog Catalog;
		/// <summary> The written index page; null until Create writes it </summary>
		public string IndexFile = null;
		private System.Windows.Forms.Label lblFolder;
		private System.Windows.Forms.TextBox txtFolder;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Button btnCreate;
		private System.Windows.Forms.Button btnCancel;

		public frmHTMLCreator(Catalog Catalog)
		{
			this.Catalog = Catalog;
			InitializeComponent();
			txtFolder.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Catalog.Name);
		}

		private void InitializeComponent()
		{
			this.lblFolder = new System.Windows.Forms.Label();
			this.txtFolder = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.btnCreate = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblFolder.Location = new System.Drawing.Point(8, 12);
			this.lblFolder.Size = new System.Drawing.Size(360, 20);
			this.lblFolder.Text = "Folder to write the HTML catalogue to:";
			this.txtFolder.Location = new System.Drawing.Point(8, 36);
			this.txtFolder.Name = "txtFolder";
			this.txtFolder.Size = new System.Drawing.Size(300, 20);
			this.btnBrowse.Location = new System.Drawing.Point(314, 34);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(62, 24);
			this.btnBrowse.Text = "&Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			this.btnCreate.Location = new System.Drawing.Point(220, 72);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(75, 24);
			this.btnCreate.Text = "C&reate";
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(301, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnCreate;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 106);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblFolder, this.txtFolder, this.btnBrowse, this.btnCreate, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHTMLCreator";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Save as HTML";
			this.ResumeLayout(false);
		}

		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog Dialog = new FolderBrowserDialog();
			Dialog.SelectedPath = txtFolder.Text;
			if (Dialog.ShowDialog() == DialogResult.OK)
				txtFolder.Text = Dialog.SelectedPath;
		}

		private void btnCreate_Click(object sender, System.EventArgs e)
		{
			try
			{
				// CreateDirectory accepts a folder that already exists, so an existing index.html
				// there is overwritten.
				Directory.CreateDirectory(txtFolder.Text);
				IndexFile = Path.Combine(txtFolder.Text, "index.html");
				System.IO.File.WriteAllText(IndexFile, CatalogueHTML(), Encoding.UTF8);
				// Setting DialogResult closes the modal form, which happens only on success; after
				// a failure the dialog stays open so the user can try again.
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// Reset because the page may be missing or only partly written.
				IndexFile = null;
				Catalog.Parent.Parent.HandleError(ex, "saving the catalogue as HTML");
			}
		}

		/// <summary>
		/// The index page: the pictures grouped by category, then subcategory, each in file name order.
		/// </summary>
		public string CatalogueHTML()
		{
			StringBuilder Page = new StringBuilder();
			Page.AppendLine("<!DOCTYPE html>\n<html>\n<head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(Catalog.Name) + "</title></head>\n<body>");
			Page.AppendLine("<h1>" + WebUtility.HtmlEncode(Catalog.Name) + "</h1>");
			ArrayList Pictures = new ArrayList(Catalog.Files.Values);
			Pictures.Sort(new PictureOrder());
			string Category = null;
			string SubCategory = null;
			foreach (File Picture in Pictures)
			{
				// A null category counts as "", and grouping relies on the sort placing equal
				// categories next to each other; because Category starts as null, the first
				// picture always gets a heading, even an empty category.
				if ((Picture.Category ?? "") != Category)
				{
					Category = Picture.Category ?? "";
					// Reset so a subheading with the same name is written again under the new
					// category.
					SubCategory = null;
					Page.AppendLine("<h2>" + (Category == "" ? "No category" : WebUtility.HtmlEncode(Category)) + "</h2>");
				}
				if ((Picture.SubCategory ?? "") != SubCategory)
				{
					SubCategory = Picture.SubCategory ?? "";
					if (SubCategory != "")
						Page.AppendLine("<h3>" + WebUtility.HtmlEncode(SubCategory) + "</h3>");
				}
				string Link = WebUtility.HtmlEncode(new Uri(Picture.FileName).AbsoluteUri);
				// Both link and thumbnail point at the original file, which is not copied; width
				// 100 scales only its display.
				Page.AppendLine("<p><a href=\"" + Link + "\"><img src=\"" + Link + "\" width=\"100\" alt=\"" + WebUtility.HtmlEncode(Picture.Title) + "\"></a><br>");
				foreach (KeyValuePair<string, string> Value in CatalogueFields.Used(Catalog, Picture))
					Page.AppendLine("<b>" + WebUtility.HtmlEncode(Value.Key) + ":</b> " + WebUtility.HtmlEncode(Value.Value) + "<br>");
				Page.AppendLine("</p>");
			}
			Page.AppendLine("</body>\n</html>");
			return Page.ToString();
		}

		/// <summary>
		/// Orders pictures by category, then subcategory, then file name.
		/// </summary>
		private class PictureOrder : IComparer
		{
			public int Compare(object x, object y)
			{
				File First = (File)x;
				File Second = (File)y;
				// Nulls compare as "", so pictures without a category sort first, matching the
				// grouping in CatalogueHTML.
				int Result = string.Compare(First.Category ?? "", Second.Category ?? "");
				if (Result == 0)
					Result = string.Compare(First.SubCategory ?? "", Second.SubCategory ?? "");
				if (Result == 0)
					Result = string.Compare(First.FileName, Second.FileName);
				return Result;
			}
		}

		/// <summary>
		/// Opens the written index page in the browser; nothing was written after Cancel.
		/// </summary>
		public void ViewHTML()
		{
			if (IndexFile != null)
				Browser.Open(IndexFile);
		}
	}
}
