/*
 * Builds a fixed-size dialog, centred on the screen, with no control box, that shows one centred
 * message. The message is the default text or one a subclass passes to the protected constructor.
 */
namespace Cataloguer
{
	/// <summary>
	/// A small window that asks the user to wait while a catalogue opens.
	/// </summary>
	public class frmWait : System.Windows.Forms.Form
	{
		public frmWait() : this("Please wait...")
		{
		}

		protected frmWait(string Message)
		{
			// The label fills the whole 300 by 60 client area, so its text stays centred both
			// across and down.
			System.Windows.Forms.Label lblWait = new System.Windows.Forms.Label();
			lblWait.Dock = System.Windows.Forms.DockStyle.Fill;
			lblWait.Text = Message;
			lblWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Controls.Add(lblWait);
			this.ClientSize = new System.Drawing.Size(300, 60);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NORRALIN Cataloguer";
		}
	}
}
