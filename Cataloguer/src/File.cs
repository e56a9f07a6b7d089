/*
 * Holds one row of fil_files: the picture path, its category and sub-category, and a fixed set of
 * typed attribute slots. Files creates these, keys them by FileName and subscribes to
 * OnFileChanged. Save inserts a new row when fil_id is 0, storing the name, category and
 * sub-category and copying the name into sAttribute1, then reads back the generated id; otherwise
 * it updates every attribute column by id. Remove deletes the row, drops the object from its Files
 * table and raises OnFileRemoved. Errors are reported through the workspace reached via Parent.
 */
using System;
using System.Globalization;
using System.IO;

namespace Cataloguer
{
	/// <summary>
	/// Represents a single file in a catalogue
	/// </summary>
	public class File
	{
		/// <summary>
		/// 0 until the row exists in the database; Save chooses insert or update on it.
		/// </summary>
		public int fil_id;
		/// <summary>
		/// Full path; it is the key in the owning Files table and is used to find the new row's id
		/// after an insert.
		/// </summary>
		public string FileName;
		/// <summary> The Category within the database </summary>
		public string Category;
		/// <summary> The SubCategory within the database </summary>
		public string SubCategory;
		public Files Parent;

		#region Public Attributes
		/// <summary> String attribute of the file </summary>
		public string sAttribute1, sAttribute2, sAttribute3, sAttribute4, sAttribute5, sAttribute6;
		/// <summary> Integer attribute of the file </summary>
		public int iAttribute1, iAttribute2, iAttribute3, iAttribute4;
		/// <summary> Money attribute of the file </summary>
		public decimal mAttribute1, mAttribute2;
		/// <summary> Boolean attribute of the file </summary>
		public bool bAttribute1, bAttribute2;
		/// <summary> Date attribute of the file </summary>
		public DateTime dAttribute1, dAttribute2;
		/// <summary>
		/// Read from column 20 by Files.LoadEnum, which sets 0 when that read fails.
		/// </summary>
		public int xAttribute1;
		#endregion

		#region Events
		public event FileChangedEventHandler OnFileChanged;
		/// <summary>
		/// Raises OnFileChanged with this object as sender, whatever sender is passed in.
		/// </summary>
		protected virtual void FileChanged(object sender)
		{
			if (OnFileChanged != null)
				OnFileChanged(this);
		}
		public event FileRemovedEventHandler OnFileRemoved;
		protected virtual void FileRemoved(object sender)
		{
			if (OnFileRemoved != null)
				OnFileRemoved(this);
		}
		#endregion

		#region Constructors

		public File(Files Parent, int fil_id, string FileName)
		{
			this.Parent = Parent;
			this.fil_id = fil_id;
			this.FileName = FileName;
		}

		#endregion

		#region Properties

		public string Title
		{
			// File name without its directory, e.g. C:\Pics\lion.jpg gives lion.jpg.
			get { return new FileInfo(FileName).Name; }	
		}

		#endregion

		#region Database Access

		/// <summary>
		/// Saves the file to database
		/// </summary>
		/// <returns>Success</returns>
		public bool Save()
		{			
			// A blank or whitespace-only name throws before anything is written.
			if (FileName.Trim().Length == 0)
                throw new Exception("You cannot save a file without a proper file name");
			
			// correct Subcategory & category if needed			
			if (SubCategory == null)
                SubCategory = "";
			// Nulls become empty strings, which the Categories and SubCategories queries leave out
			// of their lists.
			if (Category == null)
                Category = "";
				
            int rowsAffected = 0;
            System.Data.OleDb.OleDbCommand command = null;
            System.Data.OleDb.OleDbDataReader reader = null;

            if (fil_id == 0)
            {

                try
                {
                    // The four ? placeholders are positional, so the parameters below must be
                    // added in this order; the name is stored both as fil_filename and as
                    // fil_sAttribute1.
                    string TEXT = "insert into fil_files (fil_filename,fil_sAttribute1,fil_category,fil_subcategory) values (?,?,?,?)";
                    command = new System.Data.OleDb.OleDbCommand(TEXT, Parent.Catalog.Conn);
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_filename", FileName));
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_sAttribute1", FileName));
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_category", Category));
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_subcategory", SubCategory));
                    rowsAffected = command.ExecuteNonQuery();

                    // The new id is read back by file name, taking column 0 of the first matching
                    // row, so the name must be unique in the table; Files.Add checks its own table
                    // for the name before calling Save.
                    string sql = "select * from fil_files where fil_filename=?";
                    System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand(sql, Parent.Catalog.Conn);
                    comm.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_filename", FileName));
                    reader = comm.ExecuteReader();
                    reader.Read();
                    fil_id = reader.GetInt32(0);
                    comm = null;

                }
                catch (Exception ex)
                {
                    // Reported rather than rethrown; rowsAffected keeps whatever the insert
                    // returned.
                    Parent.Catalog.Parent.Parent.HandleError(ex, "inserting picture into catalogue");
                }
                finally
                {
                    // The reader is closed so the shared connection can run later commands.
                    if (reader != null)
                        reader.Close();
                    command = null;
                }

            }
            else
            {
                //Set empty strings for <NULL>
                sAttribute1 = sAttribute1 == null ? "" : sAttribute1;
                sAttribute2 = sAttribute2 == null ? "" : sAttribute2;
                sAttribute3 = sAttribute3 == null ? "" : sAttribute3;
                sAttribute4 = sAttribute4 == null ? "" : sAttribute4;
                sAttribute5 = sAttribute5 == null ? "" : sAttribute5;
                sAttribute6 = sAttribute6 == null ? "" : sAttribute6;

                #region SQL
                // Only category, sub-category and the six strings are ? parameters; the other
                // values are concatenated. Decimals use InvariantCulture, so 12.5 stays 12.5
                // rather than 12,5, booleans become True or False, and each date is its Date part
                // in DateTime's default text form inside quotes.
                string TEXT = "UPDATE fil_files SET "
                           + " fil_files.fil_Category = ?, "// optional
                           + " fil_files.fil_SubCategory = ?, " // optional
                           + " fil_files.fil_sAttribute1 = ?, "
                           + " fil_files.fil_sAttribute2 = ?, "
                           + " fil_files.fil_sAttribute3 = ?, "
                           + " fil_files.fil_sAttribute4 = ?, "
                           + " fil_files.fil_sAttribute5 = ?, "
                           + " fil_files.fil_sAttribute6 = ?, "
                           + " fil_files.fil_iAttribute1 = " + iAttribute1 + ", "
                           + " fil_files.fil_iAttribute2 = " + iAttribute2 + ", "
                           + " fil_files.fil_iAttribute3 = " + iAttribute3 + ", "
                           + " fil_files.fil_iAttribute4 = " + iAttribute4 + ", "
                           + " fil_files.fil_mAttribute1 = " + mAttribute1.ToString(CultureInfo.InvariantCulture) + ", "
                           + " fil_files.fil_mAttribute2 = " + mAttribute2.ToString(CultureInfo.InvariantCulture) + ", "
                           + " fil_files.fil_bAttribute1 = " + bAttribute1 + ", "
                           + " fil_files.fil_bAttribute2 = " + bAttribute2 + ", "
                           + " fil_files.fil_dAttribute1 = '" + dAttribute1.Date + "', "
                           + " fil_files.fil_dAttribute2 = '" + dAttribute2.Date + "', "
                           + " fil_files.fil_xAttribute1 = " + xAttribute1
                           + " WHERE fil_id=" + fil_id;
                #endregion

                try
                {

                    // Parameters must follow the order of the ? placeholders above: category,
                    // sub-category, then sAttribute1 to sAttribute6.
                    command = new System.Data.OleDb.OleDbCommand(TEXT, Parent.Catalog.Conn);
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_Category", Category + ""));
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_SubCategory", SubCategory + ""));
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_sAttribute1", sAttribute1));
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_sAttribute2", sAttribute2));
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_sAttribute3", sAttribute3));
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_sAttribute4", sAttribute4));
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_sAttribute5", sAttribute5));
                    command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fil_sAttribute6", sAttribute6));
                    rowsAffected = command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Reported through the Workspace property; the method then returns false
                    // because rowsAffected is still 0.
                    Workspace.HandleError(ex, "saving file to catalogue");
                }
                finally
                {
                    if (command != null)
                        command = null;
                }

            }
           
            // True only when exactly one row was inserted or updated.
            return rowsAffected == 1;
		}

		/// <summary>
		/// Removes pictures from the catalogue
		/// </summary>
		/// <returns></returns>
		public bool Remove()
		{
			try
			{
				// Deletes by id; the entry is still removed from the table and the event raised
				// when no row matched, e.g. when fil_id is still 0.
				string TEXT = "delete from fil_files WHERE fil_id=" + fil_id ;
                System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(TEXT, Parent.Catalog.Conn);
                command.ExecuteNonQuery();
                // Files is keyed by FileName, so this drops the entry that Files.Add or LoadEnum
                // stored.
                Parent.Remove(FileName);
				FileRemoved(this);
				return true;
			}
			catch(Exception ex)
			{
				// Any failure here, including one in an OnFileRemoved handler, is reported and
				// gives false.
				Workspace.HandleError(ex, "removing file from catalogue");
				return false;
			}
		}

		#endregion

		#region Workspace
		public Workspace Workspace
		{
			// Walks from Files through Catalog and Catalogs to the Workspace.
			get { return Parent.Catalog.Parent.Parent; }
		}
		#endregion

        #region Delegates
        public delegate void FileChangedEventHandler(object sender);
        public delegate void FileRemovedEventHandler(object sender);
        #endregion
	}
}
