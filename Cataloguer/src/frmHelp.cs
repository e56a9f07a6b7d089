namespace Cataloguer
{
	/// <summary>
	/// The window that help is shown for.
	/// </summary>
	public class frmHelp : System.Windows.Forms.Form
	{
		public frmHelp()
		{
			this.Text = "NORRALIN Cataloguer Help";
		}
	}
}
