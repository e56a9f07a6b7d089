namespace Cataloguer
{
	/// <summary>
	/// Asks the user to be patient while the pictures of a label layout load.
	/// </summary>
	public class frmPatient : frmWait
	{
		public frmPatient() : base("Loading the pictures, please be patient...")
		{
		}
	}
}
