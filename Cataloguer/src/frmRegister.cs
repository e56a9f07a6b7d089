/*
 * A modal dialog that asks for a registration key, trims it and checks it with Config.IsValidKey.
 * Only a key that passes closes the dialog with OK; Cancel or Escape closes it with Cancel.
 */
using System;
using System.Windows.Forms;

namespace Cataloguer
{
	/// <summary>
	/// Asks for the registration key and refuses one that fails the key check.
	/// </summary>
	public class frmRegister : System.Windows.Forms.Form
	{
		private Workspace Workspace;
		private System.Windows.Forms.Label lblKey;
		private System.Windows.Forms.TextBox txtKey;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmRegister(Workspace Workspace)
		{
			this.Workspace = Workspace;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblKey = new System.Windows.Forms.Label();
			this.txtKey = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblKey
			// 
			this.lblKey.Location = new System.Drawing.Point(12, 16);
			this.lblKey.Name = "lblKey";
			this.lblKey.Size = new System.Drawing.Size(360, 20);
			this.lblKey.Text = "Please enter your registration key:";
			// 
			// txtKey
			// 
			this.txtKey.Location = new System.Drawing.Point(12, 40);
			this.txtKey.Name = "txtKey";
			this.txtKey.Size = new System.Drawing.Size(360, 20);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(216, 72);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.Text = "&Register";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(297, 72);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.Text = "Cancel";
			// 
			// frmRegister
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 108);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblKey, this.txtKey, this.btnOK, this.btnCancel });
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRegister";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Register NORRALIN Cataloguer";
			this.ResumeLayout(false);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string Key = txtKey.Text.Trim();
			// On a bad key the early return leaves the dialog open for another try. Setting
			// DialogResult on the valid path is what closes it.
			if (!Config.IsValidKey(Key))
			{
				MessageBox.Show("The registration key '" + Key + "' is not valid. Please check the key and try again.", "Register NORRALIN Cataloguer");
				return;
			}

			this.DialogResult = DialogResult.OK;
		}
	}
}
