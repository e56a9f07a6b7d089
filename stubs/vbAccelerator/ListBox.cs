/*
 * STAND-IN for vbAccelerator's list box components (vbAccelerator.Components.ListBox), which these
 * machines lack: the members the Cataloguer calls. An EXIFListBoxItem is a picture item of the
 * Cataloguer's image browser, with its thumbnail and its name, size and dimensions; ViewModes says
 * what the browser's text lines show.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;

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
		/// Name, size and dimensions of the picture.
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
			}
			return Text.ToString();
		}
	}
}
