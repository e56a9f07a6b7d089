/*
 * Holds one row of the fld_fields table, which describes a data column of the catalogue, and turns
 * user filter input into SQL. Fields builds these from the database and keys them by FieldName.
 * Save inserts only the name when fld_id is 0 and otherwise updates every column of the row by id;
 * Remove deletes by id. FilterText checks the criteria against FieldType and returns a condition
 * made of column, operator and a typed literal, or reports the problem to the workspace and
 * returns null.
 */
using System;
using System.Globalization;

namespace Cataloguer
{
	/// <summary>
	/// Represents a single field in a catalogue
	/// </summary>
	public class Field
	{
		/// <summary>
		/// Primary key of the row; 0 marks a field not yet stored, which selects the insert path in
		/// Save and makes Remove return false.
		/// </summary>
		public int fld_id;
		public string FieldName;
		public string FriendlyName;
		public bool Used;
		public bool MultiLine;
		public bool Report;
		public Fields Parent;
		/// <summary>
		/// The values date, text, number, boolean and money select the formatting in FilterText;
		/// any other value appends the criteria as given.
		/// </summary>
		public string FieldType;

		#region Constructors

		public Field(Fields Parent, int fld_id, string FieldName)
		{					
			this.Parent = Parent;
			this.fld_id = fld_id;
			this.FieldName = FieldName;			
		}

		#endregion

		#region Database Access

		/// <summary>
		/// Saves the field to the database
		/// </summary>
		/// <returns>Success</returns>
		public bool Save()
		{			

			int rowsAffected = 0;

			// The insert path writes only fld_fieldname; the other properties are not written
			// here.
			if (fld_id == 0)
			{
				System.Data.OleDb.OleDbCommand command = null;				
				try
				{
					string TEXT = "insert into fld_fields (fld_fieldname) values (?)";
					command = new System.Data.OleDb.OleDbCommand(TEXT, Parent.Catalog.Conn);
					command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fld_fieldname", FieldName));

					rowsAffected = command.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					this.Parent.Catalog.Parent.Parent.HandleError(ex, "adding field to catalogue");
				}
				finally
				{
					// Closes the shared catalogue connection; the Conn property reopens it on its
					// next use.
					command.Connection.Close();
				}
				
			}
			else
			{
				// Booleans are concatenated as True or False literals and fld_id as a number; the
				// three ? placeholders are positional and match the three parameters added below,
				// in that order.
				string TEXT = "UPDATE fld_fields SET "
				+ " fld_fields.fld_fieldname = ?, "
				+ " fld_fields.fld_friendlyname = ?, "
				+ " fld_fields.fld_fieldtype = ?, "
				+ " fld_fields.fld_used = " + Used.ToString() + ", "
				+ " fld_fields.fld_multiline = " + MultiLine.ToString() + ", "
				+ " fld_fields.fld_report = " + Report.ToString() 
				+ " WHERE fld_id=" + fld_id;

				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(TEXT, Parent.Catalog.Conn);
				command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fld_fieldname", FieldName));
				command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fld_friendlyname", FriendlyName));
				command.Parameters.Add(new System.Data.OleDb.OleDbParameter("@fld_fieldtype", FieldType));
				rowsAffected = command.ExecuteNonQuery();				
			}

			// Success means exactly one row was inserted or updated.
			return rowsAffected == 1 ;
		}

		/// <summary>
		/// Builds FieldName, a space, the operator and then a literal, e.g. a number field price
		/// with &gt; and 1 000 gives price &gt;1000. Validation errors are thrown inside and caught
		/// at the end.
		/// </summary>
		public string FilterText(string Operator, string Criteria)
		{
			try
			{

				string SQL = FieldName + " " + Operator;
			
				switch(FieldType)
				{
					case "date" :
						int Year = 0, Month = 0, Day = 0; string MonthText = null;
						DateTime Temp;
						// LIKE is rejected for dates before any parsing.
						if( Operator == "like" )
							throw new Exception("The LIKE operator cannot be used for " + FriendlyName + ".");
						try
						{
							// The criteria is split on commas, slashes, dashes and spaces into
							// year, month and day; any parse failure, missing part or invalid date
							// lands in the catch below.
							Year = int.Parse(Criteria.Split(',','/','-',' ')[0]);
							try
							{
								Month = int.Parse(Criteria.Split(',','/','-',' ')[1]);
							}
							catch
							{}
							// A month that is not numeric is matched by its full or three-letter
							// English name, ignoring case, e.g. 2004 jun 1 gives month 6; an
							// unmatched name leaves 0, and the DateTime constructor then throws.
							if( Month == 0 )
							{
								MonthText = Criteria.Split(',','/','-',' ')[1];
								if( String.Compare(MonthText, "January", true) == 0 || String.Compare(MonthText, "Jan", true) == 0 )
									Month = 1;
								else if( String.Compare(MonthText, "February", true) == 0 || String.Compare(MonthText, "Feb", true) == 0 )
									Month = 2;
								else if( String.Compare(MonthText, "March", true) == 0 || String.Compare(MonthText, "Mar", true) == 0 )
									Month = 3;
								else if( String.Compare(MonthText, "April", true) == 0 || String.Compare(MonthText, "Apr", true) == 0 )
									Month = 4;
								else if( String.Compare(MonthText, "May", true) == 0 )
									Month = 5;
								else if( String.Compare(MonthText, "June", true) == 0 || String.Compare(MonthText, "Jun", true) == 0 )
									Month = 6;
								else if( String.Compare(MonthText, "July", true) == 0 || String.Compare(MonthText, "Jul", true) == 0 )
									Month = 7;
								else if( String.Compare(MonthText, "August", true) == 0 || String.Compare(MonthText, "Aug", true) == 0 )
									Month = 8;
								else if( String.Compare(MonthText, "September", true) == 0 || String.Compare(MonthText, "Sep", true) == 0 )
									Month = 9;
								else if( String.Compare(MonthText, "October", true) == 0 || String.Compare(MonthText, "Oct", true) == 0 )
									Month = 10;
								else if( String.Compare(MonthText, "November", true) == 0 || String.Compare(MonthText, "Nov", true) == 0 )
									Month = 11;
								else if( String.Compare(MonthText, "December", true) == 0 || String.Compare(MonthText, "Dec", true) == 0 )
									Month = 12;
							}
							Day = int.Parse(Criteria.Split(',','/','-',' ')[2]);
							Temp = new DateTime(Year,Month,Day);
						}
						catch
						{
							throw new Exception("Please specify the date by supplying the year, then month, then day, seperated by spaces, commas, forward slashes, or dashes. For example 2004-06-01, 2004 June 1, or 2004/Jun/1. " + FriendlyName + " '" + Criteria +"' is not allowed.");
						}
						// Jet reads a #date# literal as month/day/year whatever the regional format.
						SQL += "#" + Temp.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
						break;
					case "text":
						// For like the text is wrapped in % wildcards and each % in the input is
						// doubled; in both cases single quotes are doubled, e.g. O'Hara becomes
						// 'O''Hara'.
						if( Operator == "like" )
							SQL += "'%" + Criteria.Replace("'","''").Replace("%", "%%") + "%'";
						else
							SQL += "'" + Criteria.Replace("'","''") + "'";
						break;
					case "number":
						Criteria = Criteria.Replace(" ", "");
						double Number = 0; 
						try
						{
							Number = Convert.ToDouble(Criteria);
						}
						catch
						{
							throw new Exception(Criteria + " is not a number.");
						}
						SQL = SQL + Number.ToString(CultureInfo.InvariantCulture);
						break;
					case "boolean":
						Criteria = Criteria.Replace(" ", "");
						try
						{
							// Only 1 or 0 and only = or <> are accepted; the value becomes the
							// literal true or false, e.g. = with 1 gives name =true.
							if( Criteria != "1" && Criteria != "0" )
								throw new Exception("Specify either 1 or 0 for field " + FriendlyName + ". " + Criteria + " is not allowed.");				
							if( Operator != "=" && Operator != "<>" )
								throw new Exception("Specify either = or <> as operator. Operator " + Operator + " is not allowed for Yes/No fields.");				
							if( Criteria == "1" )
								Criteria = "true";
							else
								Criteria = "false";						
						}
						catch(Exception ex)
						{
							// Rethrows with the same message so the outer catch reports it.
							throw new Exception(ex.Message);
						}
						SQL += Criteria.ToString();
						break;
					case "money":
						double Money = 0;
						try
						{
							// Parsed in the current culture and written with InvariantCulture, as
							// for number, but spaces are not removed first.
							Money = Convert.ToDouble(Criteria);
						}
						catch
						{
							throw new Exception(Criteria + " is not a valid amount.");
						}
						SQL = SQL + Money.ToString(CultureInfo.InvariantCulture);
						break;					
					default:
						// Other types append the criteria unchanged.
						SQL = SQL + Criteria;
						break;
				}
			
				return SQL;
			}
			catch( Exception ex )
			{
				// Every validation failure ends here: the message goes to the workspace and the
				// caller receives null.
				this.Parent.Catalog.Parent.Parent.HandleError(ex, "applying data filter");
				return null;
			}
		}
		
		/// <summary>
		/// Removes the field from the database
		/// </summary>
		/// <param name="FieldName"></param>
		/// <returns></returns>
		public bool Remove(string FieldName)
		{
			// An unsaved field returns false without a query; otherwise the row is deleted by id
			// and true is returned without checking the affected count.
			if (fld_id == 0) 
				return false;

			else
			{
				string TEXT = "delete from fld_fields WHERE fld_id=" + fld_id;

				System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(TEXT, Parent.Catalog.Conn);
                command.ExecuteNonQuery();
                return true;
			}			
		}

		#endregion
	}
}
