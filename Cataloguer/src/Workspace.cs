using System;
using System.Windows.Forms;

namespace Cataloguer
{
	/// <summary>
	/// The running program's state: the loaded catalogues and the settings, and the one place that
	/// tells the user what failed.
	/// </summary>
	public class Workspace
	{
		public static Config Config = new Config();
		public Catalogs Catalogs;

		public Workspace()
		{
			Catalogs = new Catalogs(this);
		}

		/// <summary>
		/// Tells the user what failed while doing what, for example "An error occurred while
		/// loading categories: ...".
		/// </summary>
		public void HandleError(Exception ex, string Action)
		{
			MessageBox.Show("An error occurred while " + Action + ":\r\n\r\n" + ex.Message, "NORRALIN Cataloguer",
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
