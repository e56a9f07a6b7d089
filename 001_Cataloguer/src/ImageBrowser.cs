using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using vbAccelerator.Components.ListBox;

namespace vbAccelerator.Components.ListBox
{
	/// <summary>
	/// What the text lines of a picture item show: the picture's own properties or its catalogue
	/// fields.
	/// </summary>
	public enum ViewModes
	{
		PictureProperties,
		CatalogProperties
	}

	/// <summary>
	/// A picture item of the image browser. Like the list view's items it carries the file name in
	/// its Tag.
	/// </summary>
	public class EXIFListBoxItem : System.Windows.Forms.ListViewItem
	{
		private Image _Thumbnail;

		public EXIFListBoxItem(string FileName) : base(Path.GetFileName(FileName))
		{
			Tag = FileName;
		}

		public string FileName
		{
			get { return (string)Tag; }
		}

		/// <summary>
		/// The picture scaled to fit Size, made once and kept.
		/// </summary>
		public Image Thumbnail(Size Size)
		{
			if (_Thumbnail == null || (_Thumbnail.Width != Size.Width && _Thumbnail.Height != Size.Height))
			{
				using (Image Picture = Image.FromFile(FileName))
				{
					double Zoom = Math.Min((double)Size.Width / Picture.Width, (double)Size.Height / Picture.Height);
					_Thumbnail = new Bitmap(Picture, Math.Max(1, (int)(Picture.Width * Zoom)), Math.Max(1, (int)(Picture.Height * Zoom)));
				}
			}
			return _Thumbnail;
		}

		/// <summary>
		/// Name, size and dimensions of the picture, then the EXIF date taken and camera where the
		/// file holds them.
		/// </summary>
		public string PictureProperties()
		{
			StringBuilder Text = new StringBuilder();
			FileInfo Info = new FileInfo(FileName);
			Text.AppendLine(Info.Name);
			Text.AppendLine((Info.Length + 1023) / 1024 + " KB");
			using (Image Picture = Image.FromFile(FileName))
			{
				Text.AppendLine(Picture.Width + " x " + Picture.Height + " pixels");
				string Taken = ExifText(Picture, 0x9003);
				if (Taken != null)
					Text.AppendLine("Taken: " + Taken);
				string Camera = ((ExifText(Picture, 0x010F) ?? "") + " " + (ExifText(Picture, 0x0110) ?? "")).Trim();
				if (Camera.Length > 0)
					Text.AppendLine("Camera: " + Camera);
			}
			return Text.ToString();
		}

		private static string ExifText(Image Picture, int Id)
		{
			if (Array.IndexOf(Picture.PropertyIdList, Id) < 0)
				return null;
			return Encoding.ASCII.GetString(Picture.GetPropertyItem(Id).Value).TrimEnd('\0', ' ');
		}
	}
}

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
			foreach (var Value in CatalogueFields.Used(Catalog, Picture))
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
