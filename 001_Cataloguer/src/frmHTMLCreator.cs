namespace Cataloguer
{
	/// <summary>
	/// Writes the catalogue as HTML; ViewHTML opens what it wrote.
	/// </summary>
	public class frmHTMLCreator : System.Windows.Forms.Form
	{
		public Catalog Catalog;

		public frmHTMLCreator(Catalog Catalog)
		{
			this.Catalog = Catalog;
			this.Text = "Save as HTML";
		}

		public void ViewHTML()
		{
		}
	}
}
