/*
 * Hashtable of Field objects keyed by FieldName, filled from fld_fields as soon as it is
 * constructed, so building it needs a working catalogue connection. Save writes each field back in
 * turn.
 */
using System.Collections;
using System.Data;


namespace Cataloguer
{
	/// <summary>
	/// Represents a collection of fields in a ready to use state
	/// </summary>
	
	public class Fields : System.Collections.Hashtable
	{
		public Catalog Catalog;


		#region Constructors
		public Fields(Catalog Catalog) : base()
		{
			this.Catalog = Catalog;
			LoadEnum();
		}		
		#endregion

		#region Methods


		public void Save()
		{			
			foreach( Field TempField in this.Values )
			{
				TempField.Save();
			}
		}
		
		public void LoadEnum()
		{
            // Columns are read by position from select *, so ordinals 0 to 6 must be id, name,
            // friendly name, multiline, used, type and report; a repeated field name makes Add
            // throw.
            System.Data.OleDb.OleDbCommand comm = new System.Data.OleDb.OleDbCommand("select * from fld_fields", Catalog.Conn);
            System.Data.OleDb.OleDbDataReader reader = comm.ExecuteReader();
			Clear();
			while(reader.Read())
			{
                Field field = new Field(this, reader.GetInt32(0), reader.GetString(1));
                field.FriendlyName = reader.GetString(2);
                field.MultiLine = reader.GetBoolean(3);
                field.Used = reader.GetBoolean(4);
                field.FieldType = reader.GetString(5);
                field.Report = reader.GetBoolean(6);
                Add(field.FieldName, field);
			}
			reader.Close();
		}
			
		#endregion
	}
}
