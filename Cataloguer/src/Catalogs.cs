using System;
using System.Collections;
using System.Data.OleDb;

namespace Cataloguer
{
	/// <summary>
	/// Collection of loaded catalogues, keyed by catalogue file.
	/// </summary>
	public class Catalogs : System.Collections.Hashtable
    {
        public Workspace Parent;
        public Catalog ActiveCatalog;

		public Catalogs(Workspace Parent) : base()
		{
			this.Parent = Parent;
		}

		public bool Add(Catalog Catalog)
		{
			base.Add(Catalog.CatalogFile, Catalog);
			if (Count == 1)
				ActiveCatalog = Catalog;

			return true;
		}
        
        public bool IsLoaded(string CatalogFile)
		{
			foreach (string Key in Keys)
			{
				if (Key.Equals(CatalogFile))
					return true;
			}
			return false;
		}

        public Catalog this[int index]
		{
			get
			{
                // The hashtable is keyed by catalogue file, so the index counts through its values.
                return (Catalog)new ArrayList(Values)[index];
			}
		}

		/// <summary>
		/// Loads a cataloge and returns the Catalogue object
		/// </summary>
		/// <param name="CatalogFile"></param>
		/// <returns></returns>
		public Catalog LoadCatalog(string CatalogFile)
        {
            Catalog catalog = new Catalog(this, CatalogFile);            
			Add(catalog);
			
			return catalog;
		}
	}

	
}
