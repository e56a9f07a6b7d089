/*
 * Keeps a catalogue's File objects in a Hashtable keyed by FileName and loads them from fil_files
 * when it is constructed. LoadEnum rebuilds the table from a query combining the catalogue's
 * Filter with optional category and sub-category values, then raises OnFilesChanged. Add validates
 * a new name, saves it through File.Save, and only on success stores it and raises OnFileAdded.
 * Each loaded or added File's OnFileChanged is passed on as OnFilesChanged. Exists asks the
 * database rather than this table, which may hold only a filtered subset.
 */
using System;
using System.Collections;
using System.Data;


namespace Cataloguer
{
	/// <summary>
	/// Represents a collection of files in a ready to use state
	/// </summary>
	
	public class Files : System.Collections.Hashtable
	{
		public Catalog Catalog;
		public event FileAddedEventHandler OnFileAdded;
		protected virtual void FileAdded(object sender, File AddedFile)
		{
			if (OnFileAdded != null)
				OnFileAdded (this, AddedFile);
		}

		public event FilesRemovedEventHandler OnFilesRemoved;
		protected virtual void FilesRemoved(object sender)
		{
			if (OnFilesRemoved != null)
				OnFilesRemoved (this);
		}

		public event FilesChangedEventHandler OnFilesChanged;
		protected virtual void FilesChanged(object sender)
		{
			if (OnFilesChanged != null)
				OnFilesChanged (this);
		}

		#region Constructors
		public Files(Catalog Catalog) : base()
		{
			this.Catalog = Catalog;
			LoadEnum();
		}		
		#endregion

		#region Methods
		public File Add(string FileName)
		{
			// Category and sub-category are both stored as empty strings.
			return Add(FileName, null, null);
		}
		public File Add(string FileName, string Category, string SubCategory)
		{						
			// A blank name throws, and so does a name already in this table.
			if (FileName.Trim().Length == 0)
				throw new Exception("You cannot add a file without a proper file name");
			// Checked before the row is saved, so a file is never stored twice.
			if (ContainsKey(FileName))
				throw new Exception("The file " + FileName + " is already in the catalogue");
			
			// correct Subcategory & category if needed			
			if (SubCategory == null)
                SubCategory = "";
			if (Category == null)
                Category = "";
		
			// Created with id 0 so File.Save takes the insert path; the handler is attached before
			// saving so later changes reach OnFilesChanged.
			File NewFile = new File(this, 0, FileName);
			NewFile.Category = Category;
			NewFile.SubCategory = SubCategory;
			NewFile.sAttribute1 = FileName;
			NewFile.OnFileChanged += new File.FileChangedEventHandler ( NewFile_OnFileChanged );
			bool Success = NewFile.Save();
			
			// When Save did not affect exactly one row, nothing is stored or raised and the caller
			// gets null.
			if( Success )
			{
				Add(FileName, NewFile);
				FileAdded(this, NewFile);

				return NewFile;
			}
			else
			{
				return null;
			}
		}
		
		public bool Exists(string FileName)
		{
            try
            {
                string sql = "select * from fil_files where fil_filename=?";
                System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand(sql, Catalog.Conn);
                comm.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_filename", FileName));
                System.Data.OleDb.OleDbDataReader reader = comm.ExecuteReader();
                // HasRows tells whether any row matches; errors are reported and count as not
                // existing.
                bool result = reader.HasRows;
                reader.Close();
                return result;
            }
            catch( Exception ex )
            {
                Catalog.Parent.Parent.HandleError(ex, "checking existence of file");
				return false;
            }
		}

		public void LoadEnum()
		{
			// Null category and sub-category mean no condition on those columns.
			LoadEnum(null, null);
		}

		public void LoadEnum(string Category, string SubCategory)
		{
            System.Data.OleDb.OleDbDataReader reader = null;
            try
            {

                Clear();
                // 1=1 lets each optional condition be appended with and, e.g. with no Filter,
                // Category Birds and SubCategory null the text becomes where 1=1  and fil_Category
                // = ? order by fil_filename, with one parameter.
                string SQL = "select * from fil_files where 1=1 ";
                if (Catalog.Filter != null)
                    SQL += " and " + Catalog.Filter;
                if (Category != null)
                    SQL += " and fil_Category = ?";
                if (SubCategory != null)
                    SQL += " and fil_SubCategory = ?";
                SQL += " order by fil_filename";

                System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand(SQL, Catalog.Conn);
                // Parameters are added in the order the ? placeholders were appended, because
                // OleDb binds them by position.
                if (Category != null)
                    comm.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_Category", Category));
                if (SubCategory != null)
                    comm.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_SubCategory", SubCategory));
                reader = comm.ExecuteReader();
                Clear();
                while (reader.Read())
                {
                    // Columns are read by position from select *: 0 id, 1 file name, 2 to 5 and 18
                    // to 19 the six strings, 6 to 9 integers, 10 to 11 money, 12 to 13 booleans,
                    // 14 to 15 dates, 16 to 17 category and sub-category. Only 14 to 17 are
                    // checked for null; a null elsewhere or a repeated file name throws into the
                    // catch, leaving the table partly filled.
                    File file = new File(this, reader.GetInt32(0), reader.GetString(1));
                    file.sAttribute1 = reader.GetString(2);
                    file.sAttribute2 = reader.GetString(3);
                    file.sAttribute3 = reader.GetString(4);
                    file.sAttribute4 = reader.GetString(5);
                    file.sAttribute5 = reader.GetString(18);
                    file.sAttribute6 = reader.GetString(19);
                    file.iAttribute1 = reader.GetInt32(6);
                    file.iAttribute2 = reader.GetInt32(7);
                    file.iAttribute3 = reader.GetInt32(8);
                    file.iAttribute4 = reader.GetInt32(9);
                    file.mAttribute1 = reader.GetDecimal(10);
                    file.mAttribute2 = reader.GetDecimal(11);
                    file.bAttribute1 = reader.GetBoolean(12);
                    file.bAttribute2 = reader.GetBoolean(13);
                    if (!reader.IsDBNull(14))
                        file.dAttribute1 = reader.GetDateTime(14).Date;
                    if (!reader.IsDBNull(15))
                        file.dAttribute2 = reader.GetDateTime(15).Date;
                    if (!reader.IsDBNull(16))
                        file.Category = reader.GetString(16);
                    if (!reader.IsDBNull(17))
                        file.SubCategory = reader.GetString(17);
                    // A failed read of column 20 leaves xAttribute1 at 0 instead of ending the
                    // load.
                    try
                    {
                        file.xAttribute1 = reader.GetInt32(20);
                    }
                    catch
                    {
                        file.xAttribute1 = 0;
                    }
                    file.OnFileChanged += new File.FileChangedEventHandler(NewFile_OnFileChanged);
                    Add(file.FileName, file);
                }
                reader.Close();
                // Raised only after a complete load; a failure skips it.
                FilesChanged(this);
            }
            catch( Exception ex )
            {
                // The reader is closed, so the shared connection can run later commands.
                if (reader != null)
                    reader.Close();
                Catalog.Parent.Parent.HandleError(ex, "loading files from CML file");
            }
		}

		/// <summary>
		/// Passes any file's change on as a change of the whole collection.
		/// </summary>
		private void NewFile_OnFileChanged(object sender)
		{
			FilesChanged(this);
		}

		#endregion

        #region Delegates
        public delegate void FileAddedEventHandler(object sender, File AddedFile);
        public delegate void FilesChangedEventHandler(object sender);
        public delegate void FilesRemovedEventHandler(object sender);
        #endregion
    }
}
