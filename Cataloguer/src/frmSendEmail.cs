/*
 * A modal dialog that collects recipients, subject and message text. Send closes it with OK and
 * Cancel with Cancel, and the caller then reads the three properties.
 */
using System;
using System.Windows.Forms;

namespace Cataloguer
{
	/// <summary>
	/// Asks for the recipients (several separated by , or ;), the subject and the message of an
	/// e-mail.
	/// </summary>
	public class frmSendEmail : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTo;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.TextBox txtTo;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.TextBox txtMessage;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmSendEmail()
		{
			InitializeComponent();
		}

		/// <summary>
		/// These return the text exactly as typed, with no trimming and no splitting of the
		/// recipient list.
		/// </summary>
		public string EmailAddress { get { return txtTo.Text; } }
		public string Subject { get { return txtSubject.Text; } }
		public string Message { get { return txtMessage.Text; } }

		private void InitializeComponent()
		{
			this.lblTo = new System.Windows.Forms.Label();
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtTo = new System.Windows.Forms.TextBox();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.txtMessage = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblTo.Location = new System.Drawing.Point(8, 12);
			this.lblTo.Size = new System.Drawing.Size(64, 20);
			this.lblTo.Text = "To:";
			this.txtTo.Location = new System.Drawing.Point(76, 10);
			this.txtTo.Name = "txtTo";
			this.txtTo.Size = new System.Drawing.Size(300, 20);
			this.lblSubject.Location = new System.Drawing.Point(8, 38);
			this.lblSubject.Size = new System.Drawing.Size(64, 20);
			this.lblSubject.Text = "Subject:";
			this.txtSubject.Location = new System.Drawing.Point(76, 36);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(300, 20);
			this.txtMessage.Location = new System.Drawing.Point(8, 64);
			this.txtMessage.Multiline = true;
			this.txtMessage.Name = "txtMessage";
			this.txtMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtMessage.Size = new System.Drawing.Size(368, 120);
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(220, 192);
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.Text = "&Send";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(301, 192);
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.Text = "Cancel";
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 224);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lblTo, this.txtTo, this.lblSubject, this.txtSubject, this.txtMessage, this.btnOK, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSendEmail";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Email pictures";
			this.ResumeLayout(false);
		}
	}
}
