/*
 * Wraps one catalogue database file, opened through OleDb with the Jet provider, and answers
 * queries about its pictures. Setting CatalogFile builds the connection without opening it; the
 * Conn property opens it on demand, and every query in these files runs through Conn. Files and
 * Fields are built on first read and load themselves from the database at that point. Categories
 * and SubCategories list distinct values from fil_files, and SaveSetting and LoadSetting keep
 * property and value pairs in set_settings. Errors caught here go to the workspace reached through
 * Parent.Parent.HandleError. Close removes the catalogue from its Catalogs and closes the
 * connection.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using System.Data.OleDb;

namespace Cataloguer
{
	/// <summary>
	/// Represents an CML file containing catalogued pictures.
    /// This may contain a single catalogue (Safaris.CML) or a sub-set of a
    /// catalogue (International.CML) when data mode, or filter is active.
    /// </summary>
    public class Catalog
    {
        /// <summary>
        /// SQL condition text that Files.LoadEnum appends after " and " to its fil_files query;
        /// null means no extra condition.
        /// </summary>
        public string Filter;
        private string _CatalogFile;
        /// <summary>
        /// Built on the first read of Files, which loads it from the database; null forces a reload
        /// on the next read.
        /// </summary>
        private Files _Files;
        private Fields _Fields;
        /// <summary>
        /// Owning Catalogs collection; its own Parent, the workspace, receives the errors this
        /// class catches.
        /// </summary>
        public Catalogs Parent;
        /// <summary> Full name of the catalogue file including path </summary>
        public string FullName = null;
        private string _Name = null;
        /// <summary>
        /// Created by the CatalogFile setter without being opened; Conn opens it when a query needs
        /// it.
        /// </summary>
        private OleDbConnection _Conn;

        #region Methods

        /// <summary> Closes the catalogue </summary>
        public void Close()
        {
            // Catalogs keys each catalogue by CatalogFile, so the same path removes this entry
            // before the connection is closed.
            Parent.Remove(CatalogFile);
            _Conn.Close();
        }

        #endregion

        #region Constructors

        public Catalog(Catalogs Parent, string CatalogFile)
		{
			// Parent is assigned first because the CatalogFile setter reports connection errors
			// through Parent.Parent.
			this.Parent = Parent;
			this.CatalogFile = CatalogFile;
		}

		#endregion

		#region Properties

        /// <summary> Name of the Catalogue </summary>
		public string Name
		{
			get
			{
				// Computed once and cached, so a later CatalogFile change does not refresh it; the
				// last four characters of the file name are dropped, e.g. Birds.cml gives Birds,
				// and a name shorter than four characters makes Substring throw.
				if (_Name == null)
				{
					FileInfo FI = new FileInfo(this.CatalogFile);
					_Name = FI.Name.Substring(0, FI.Name.Length - 4);
				}
				return _Name;
			}
		}


        /// <summary> Enumerates all the files in the catalogue </summary>
        public Files Files
		{
			get
			{
				if( _Files == null )
					_Files = new Files(this);
				return _Files;
			}
			// Assigning null makes the next read build a new Files, which queries the database
			// again.
			set
			{
				_Files = value;
			}
		}

        /// <summary> Collection of all the categories in the catalogue </summary>
        public ArrayList Categories
		{
			get
			{
                try
                {

                    ArrayList Result = new ArrayList();
                    // Empty strings are excluded by the condition and nulls by the IsDBNull check
                    // below; distinct and order by give each category once, sorted.
                    string SQL = "select distinct fil_category from fil_files where fil_category<>'' order by fil_category";
                    OleDbCommand command = new OleDbCommand(SQL, Conn);
                    OleDbDataReader reader = null;

                    try
                    {
                        reader = command.ExecuteReader();
                    }
                    catch (System.ExecutionEngineException eee)
                    {
                        // Only this exception type is caught here; after the messages reader is
                        // still null, so Read fails and the outer catch reports and returns null.
                        System.Windows.Forms.MessageBox.Show(eee.Message + "\r\n" + eee.StackTrace);
                        if (eee.InnerException != null)
                            System.Windows.Forms.MessageBox.Show(eee.InnerException.Message + "\r\n" + eee.InnerException.StackTrace);
                    }
                    while (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            Result.Add(reader.GetString(0));
                    }
                    reader.Close();
                    command = null;
                    return Result;
                }
                catch(Exception ex)
                {
                    // Failures give null rather than an empty list, so callers must check for
                    // null.
                    Parent.Parent.HandleError(ex,"loading categories");
                    return null;
                }
			}
		}

		/// <summary>
		/// Replaces a value by deleting any row for the property and then inserting a new one, as
		/// two separate commands; exceptions are not caught here.
		/// </summary>
		public void SaveSetting(string Property, string Value)
		{			
				string SQL = "delete from set_settings where set_property=?";
				OleDbCommand command = new OleDbCommand(SQL, Conn);
				command.Parameters.Add(new OleDbParameter("@set_property", Property));
				command.ExecuteNonQuery();
				SQL = "insert into set_settings (set_property,set_value) values (?,?)";
				command = new OleDbCommand(SQL, Conn);
				command.Parameters.Add(new OleDbParameter("@set_property", Property));
				command.Parameters.Add(new OleDbParameter("@set_value", Value));
				command.ExecuteNonQuery();
		}

		/// <summary>
		/// Returns DefaultValue when no row matches; if several rows match, only the first one read
		/// is used.
		/// </summary>
		public string LoadSetting(string Property, string DefaultValue)
		{			
			string SQL = "select set_value from set_settings where set_property=?";
			string Result = DefaultValue;
			OleDbCommand command = new OleDbCommand(SQL, Conn);
			command.Parameters.Add(new OleDbParameter("@set_property", Property));
            command.ExecuteNonQuery();
            OleDbDataReader reader = command.ExecuteReader();

			if (reader.Read())
				Result = reader.GetString(0);
			reader.Close();
			return Result;
		}

		public ArrayList SubCategories( string Category )
		{
			ArrayList Result = new ArrayList();
			
			// Lists the sub-categories of one category, with the same exclusions as Categories;
			// the ? is bound by position to the parameter below.
			string SQL = "select distinct fil_subcategory from fil_files where fil_subcategory<>'' and fil_category=? order by fil_subcategory";
			OleDbCommand command = new OleDbCommand(SQL, Conn);
			command.Parameters.Add(new OleDbParameter("@fil_category", Category));
			OleDbDataReader reader = command.ExecuteReader();
			while (reader.Read())
			{
				if(!reader.IsDBNull(0))
					Result.Add(reader.GetString(0));
			}
			reader.Close();
			return Result;
		}
	
        /// <summary> Enumerates all the fields in the catalogue </summary>
        public Fields Fields
		{
			get
			{
				if( _Fields == null )
					_Fields = new Fields(this);
				return _Fields;
			}
			set
			{
				_Fields = value;
			}
		}

        /// <summary> File name of the catalogue file file </summary>
        public string CatalogFile
		{
			get { return _CatalogFile; }
			// Each assignment replaces the connection object; the file itself is not opened until
			// Conn is read.
			set
            { 
                try
                {
                    _CatalogFile = value;
                    _Conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + CatalogFile);
                }
                catch (Exception ex)
                {                    
                    Parent.Parent.HandleError(ex, "creating database connection to catalogue");
                }
            }

		}

        /// <summary> OleDbConnection object to the catalogue file </summary>
        public OleDbConnection Conn
        {
            get
            {
                try
                {
                    // Any state other than Open leads to Open, so a connection closed elsewhere,
                    // for example by Field.Save, is reopened here.
                    if (_Conn.State != ConnectionState.Open)
                        _Conn.Open();
                    return _Conn;
                }
                catch( Exception ex )
                {
                    Parent.Parent.HandleError(ex, "creating database connection to catalogue");
                    // A failed open is reported and yields null, which the command constructors
                    // then receive.
                    return null;
                }
            }
        }

		#endregion
		
		private void oleDbConnection1_InfoMessage(object sender, System.Data.OleDb.OleDbInfoMessageEventArgs e)
		{
		
		}

        #region Public Methods

        /// <summary>
        /// Reloads Files limited to the category and sub-category; a null argument drops that
        /// condition, while Filter still applies.
        /// </summary>
        public void ApplyCategoryFilter(string Category, string SubCategory)
        {
            this.Files.LoadEnum(Category, SubCategory);
        }

        #endregion
    }
}
