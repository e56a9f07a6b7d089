using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using vbAccelerator.Components.ListBox;

namespace Cataloguer.Components
{
	/// <summary>
	/// An owner-drawn list of pictures: each item shows a thumbnail of ThumbNailSize and, beside
	/// it, the lines that ViewMode chooses.
	/// </summary>
	public class ImageBrowser : System.Windows.Forms.ListBox
	{
		public Catalog Catalog;
		public ViewModes ViewMode = ViewModes.PictureProperties;
		public Size ThumbNailSize = new Size(100, 100);

		public ImageBrowser(IContainer Container)
		{
			Container.Add(this);
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		public void AddFile(string FileName)
		{
			Items.Add(new EXIFListBoxItem(FileName));
		}

		/// <summary>
		/// Adds the folder's bmp, jpg, jpeg, gif and png files.
		/// </summary>
		public void AddFolder(string Folder)
		{
			foreach (string Pattern in new string[] { "*.bmp", "*.jpg", "*.jpeg", "*.gif", "*.png" })
				foreach (string FileName in Directory.GetFiles(Folder, Pattern))
					AddFile(FileName);
		}

		/// <summary>
		/// The catalogue fields of the picture: each used field with its friendly name.
		/// </summary>
		private string CatalogProperties(EXIFListBoxItem Item)
		{
			File Picture = Catalog == null ? null : (File)Catalog.Files[Item.FileName];
			if (Picture == null)
				return Item.Text;
			StringBuilder Text = new StringBuilder();
			foreach (KeyValuePair<string, string> Value in CatalogueFields.Used(Catalog, Picture))
				Text.AppendLine(Value.Key + ": " + Value.Value);
			return Text.ToString();
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				EXIFListBoxItem Item = (EXIFListBoxItem)Items[e.Index];
				string Text;
				try
				{
					Image Thumbnail = Item.Thumbnail(ThumbNailSize);
					e.Graphics.DrawImage(Thumbnail, e.Bounds.Left + 4 + (ThumbNailSize.Width - Thumbnail.Width) / 2,
						e.Bounds.Top + 4 + (ThumbNailSize.Height - Thumbnail.Height) / 2, Thumbnail.Width, Thumbnail.Height);
					Text = ViewMode == ViewModes.CatalogProperties ? CatalogProperties(Item) : Item.PictureProperties();
				}
				catch (Exception ex)
				{
					Text = Item.FileName + "\r\n" + ex.Message;
				}
				using (Brush Brush = new SolidBrush(e.ForeColor))
					e.Graphics.DrawString(Text, e.Font, Brush, new RectangleF(e.Bounds.Left + ThumbNailSize.Width + 12, e.Bounds.Top + 4,
						Math.Max(1, e.Bounds.Width - ThumbNailSize.Width - 16), e.Bounds.Height - 8));
			}
			e.DrawFocusRectangle();
		}
	}
}
