/*
 * Displays a picture that the caller places in the public pictureBox1, zoomed to fit above a
 * bottom button bar. The caller reads PrintImage afterwards to decide whether to print.
 */
using System;
using System.Windows.Forms;

namespace Cataloguer
{
	/// <summary>
	/// Shows one picture. Its Print button sets PrintImage and closes the window, so the caller
	/// can print the picture.
	/// </summary>
	public class frmViewImage : System.Windows.Forms.Form
	{
		public System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Panel pButtons;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnClose;
		public bool PrintImage = false;

		public frmViewImage()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pButtons = new System.Windows.Forms.Panel();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
				| System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(400, 266);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			// 
			// pButtons
			// 
			this.pButtons.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnPrint, this.btnClose });
			this.pButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pButtons.Name = "pButtons";
			this.pButtons.Size = new System.Drawing.Size(400, 36);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(6, 6);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(75, 24);
			this.btnPrint.Text = "&Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(87, 6);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 24);
			this.btnClose.Text = "&Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmViewImage
			// 
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(400, 302);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.pictureBox1, this.pButtons });
			this.Name = "frmViewImage";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "View image";
			this.pButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			// Both buttons end with DialogResult Cancel, so this flag is the only thing that tells
			// Print apart from Close.
			PrintImage = true;
			this.Close();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
