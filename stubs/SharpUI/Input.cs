/*
 * STAND-IN for DataDynamics SharpUI's input controls (DataDynamics.Shared and
 * DataDynamics.SharpUI.Input), which these machines lack: the members the Cataloguer calls, on the
 * Windows Forms controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DataDynamics.Shared
{
	public enum ImageAlignment { MiddleCenter, Left }

	public enum UiFlatStyle { None, Flat }
}

namespace DataDynamics.SharpUI.Input
{
	using DataDynamics.Shared;

	public class UiButton : Button, ISupportInitialize
	{
		public new ImageAlignment ImageAlign
		{
			set { base.ImageAlign = value == ImageAlignment.Left ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter; }
		}

		public new bool IsDefault
		{
			set { NotifyDefault(value); }
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	/// <summary>A text box that holds a number; Value is 0 while the text is not one.</summary>
	public class UiNumericEditBox : TextBox, ISupportInitialize
	{
		public event EventHandler ValueChanged;

		public decimal Value
		{
			get
			{
				decimal value;
				return decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value) ? value : 0;
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (ValueChanged != null)
				ValueChanged(this, e);
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	[Serializable]
	public class UiSimpleControlStyles
	{
	}

	public class UiLabel : Label, ISupportInitialize
	{
		public new UiFlatStyle FlatStyle
		{
			set { base.FlatStyle = value == UiFlatStyle.Flat ? System.Windows.Forms.FlatStyle.Flat : System.Windows.Forms.FlatStyle.Standard; }
		}

		public UiSimpleControlStyles Styles { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class UiListItem
	{
		public readonly string Text;
		public readonly object Value;
		public readonly Image Image;

		public UiListItem(string text, object value, Image image)
		{
			Text = text;
			Value = value;
			Image = image;
		}

		public override string ToString()
		{
			return Text;
		}
	}

	/// <summary>A drop-down list whose UiListItem items show their image, then their text.</summary>
	public class UiComboBox : ComboBox, ISupportInitialize
	{
		public UiComboBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawFixed;
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				var item = Items[e.Index];
				var image = item is UiListItem ? ((UiListItem)item).Image : null;
				var left = e.Bounds.Left + 2;
				if (image != null)
				{
					e.Graphics.DrawImage(image, left, e.Bounds.Top, image.Width * e.Bounds.Height / Math.Max(1, image.Height), e.Bounds.Height);
					left += image.Width * e.Bounds.Height / Math.Max(1, image.Height) + 2;
				}
				using (var brush = new SolidBrush(e.ForeColor))
					e.Graphics.DrawString(item.ToString(), e.Font, brush, left, e.Bounds.Top);
			}
			e.DrawFocusRectangle();
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
