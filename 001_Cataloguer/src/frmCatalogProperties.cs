namespace Cataloguer
{
	/// <summary>
	/// The catalogue's properties; ActiveSection names the section it opens on.
	/// </summary>
	public class frmCatalogProperties : System.Windows.Forms.Form
	{
		public Catalog Catalog;
		public string ActiveSection;

		public frmCatalogProperties(Catalog Catalog)
		{
			this.Catalog = Catalog;
			this.Text = "Catalogue Properties";
		}
	}
}
