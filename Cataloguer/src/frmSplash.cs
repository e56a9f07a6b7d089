/*
 * Shows the evaluation notice, and the caller learns the user's choice from DialogResult. The
 * constructor takes its wording from Workspace.Config. An expired copy gets Close as the go-on
 * button, loses its control box and sets a flag that OnClosing reads. SetMode lets the caller
 * reword the form for later use and show Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cataloguer
{
	/// <summary>
	/// The evaluation splash: shown at start and, through SetMode, at closing. Register closes it
	/// with Yes, the go-on button with OK and Cancel with Cancel.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnRegister;
		private System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.Button btnCancel;
		private bool bExpired = false;

		public frmSplash(Workspace Workspace)
		{
			InitializeComponent();

			if (Workspace.Config.EvaluationExpired)
			{
				SetMode("NORRALIN Cataloguer", "Close", "The evaluation period of this copy of NORRALIN Cataloguer has ended. Please register your copy to go on using it.", false);
				bExpired = true;
				// Hiding the control box removes the title-bar close button, so Close and Register
				// remain the visible ways out.
				this.ControlBox = false;
			}
			else
			{
				lblMessage.Text = "This is an evaluation copy of NORRALIN Cataloguer. " + Workspace.Config.EvaluationDaysLeft
					+ " days of the evaluation period are left.";
			}
		}

		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnRegister = new System.Windows.Forms.Button();
			this.btnContinue = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(408, 32);
			this.lblTitle.Text = "NORRALIN Cataloguer";
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(16, 60);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(408, 72);
			// 
			// btnRegister
			// 
			this.btnRegister.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnRegister.Location = new System.Drawing.Point(16, 144);
			this.btnRegister.Name = "btnRegister";
			this.btnRegister.Size = new System.Drawing.Size(120, 26);
			this.btnRegister.Text = "&Register";
			// 
			// btnContinue
			// 
			this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnContinue.Location = new System.Drawing.Point(144, 144);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(176, 26);
			this.btnContinue.Text = "&Continue evaluation";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(328, 144);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 26);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Visible = false;
			// 
			// frmSplash
			// 
			this.AcceptButton = this.btnContinue;
			this.ClientSize = new System.Drawing.Size(440, 186);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblTitle, this.lblMessage, this.btnRegister, this.btnContinue, this.btnCancel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NORRALIN Cataloguer";
			this.ResumeLayout(false);
		}

		/// <summary>
		/// An expired copy's splash answers only Close (OK) or Register (Yes): a close by any other
		/// way, such as Alt+F4, answers OK.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// A close by Alt+F4 would otherwise leave Cancel. That result is turned into OK, so an
			// expired copy reports only Close or Register.
			if (bExpired && DialogResult != DialogResult.Yes)
			{
				DialogResult = DialogResult.OK;
			}
			base.OnClosing(e);
		}

		/// <summary>
		/// Sets the title, the text of the go-on button, the message, and whether Cancel shows.
		/// </summary>
		public void SetMode(string Title, string ButtonText, string Message, bool ShowCancel)
		{
			this.Text = Title;
			lblTitle.Text = Title;
			btnContinue.Text = ButtonText;
			lblMessage.Text = Message;
			btnCancel.Visible = ShowCancel;
			// With no CancelButton set, Escape does not close the form.
			this.CancelButton = ShowCancel ? btnCancel : null;
		}
	}
}
