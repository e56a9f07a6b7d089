using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Cataloguer
{
	/// <summary>
	/// Shows pictures one after another, full-window, in the order they were added. The next
	/// picture comes on a timer, a click, or the Right, Down, Space, Enter or Page Down key; Escape
	/// closes, and so does moving past the last picture.
	/// </summary>
	public class frmSlideShow : System.Windows.Forms.Form
	{
		public ArrayList Pictures = new ArrayList();
		public int CurrentPicture = -1;
		private System.Windows.Forms.PictureBox pbPicture;
		private System.Windows.Forms.Timer tmrNext;
		private System.ComponentModel.IContainer components;

		public frmSlideShow()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.pbPicture = new System.Windows.Forms.PictureBox();
			this.tmrNext = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// pbPicture
			// 
			this.pbPicture.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pbPicture.Name = "pbPicture";
			this.pbPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.pbPicture.Click += new System.EventHandler(this.pbPicture_Click);
			// 
			// tmrNext
			// 
			this.tmrNext.Interval = 4000;
			this.tmrNext.Tick += new System.EventHandler(this.tmrNext_Tick);
			// 
			// frmSlideShow
			// 
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.pbPicture);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "frmSlideShow";
			this.Text = "Slideshow";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSlideShow_KeyDown);
			this.ResumeLayout(false);
		}

		public void AddPicture(string FileName)
		{
			Pictures.Add(FileName);
		}

		/// <summary>
		/// Shows the window with the first picture and starts the timer.
		/// </summary>
		public void Play()
		{
			ShowPicture(0);
			tmrNext.Start();
			this.Show();
		}

		/// <summary>
		/// Shows the picture at Index; past the last picture the show closes.
		/// </summary>
		public void ShowPicture(int Index)
		{
			if (Index >= Pictures.Count)
			{
				this.Close();
				return;
			}
			CurrentPicture = Index;
			string FileName = (string)Pictures[CurrentPicture];
			Image OldPicture = pbPicture.Image;
			pbPicture.Image = new Bitmap(System.IO.File.Exists(FileName) ? FileName : NoImage.FileName);
			if (OldPicture != null)
				OldPicture.Dispose();
		}

		private void tmrNext_Tick(object sender, System.EventArgs e)
		{
			ShowPicture(CurrentPicture + 1);
		}

		private void pbPicture_Click(object sender, System.EventArgs e)
		{
			tmrNext.Stop();
			ShowPicture(CurrentPicture + 1);
			tmrNext.Start();
		}

		private void frmSlideShow_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			tmrNext.Stop();
			switch (e.KeyCode)
			{
				case Keys.Escape:
					this.Close();
					return;
				case Keys.Right: case Keys.Down: case Keys.Space: case Keys.Enter: case Keys.PageDown:
					ShowPicture(CurrentPicture + 1);
					break;
			}
			tmrNext.Start();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
