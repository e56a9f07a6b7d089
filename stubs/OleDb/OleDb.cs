/*
 * STAND-IN for the Jet OLE DB provider (System.Data.OleDb with Microsoft.Jet.OLEDB.4.0), which these
 * machines lack: the members the Cataloguer calls, handing on to SQLite through Mono.Data.Sqlite. A
 * catalogue is an SQLite file. These sources are compiled into the Cataloguer assembly, because
 * the framework's System.Data already declares this namespace.
 *
 * The SQL the code sends runs as it stands: positional ? parameters and True/False are SQLite's
 * own; a table-qualified column in an UPDATE is unqualified; a Jet #date# literal (month first,
 * as Jet reads it), and a quoted literal that is a date as DateTime.ToString() writes it, become
 * ISO text, which compares as a date and reads back as one.
 */
using System.Data.Common;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType { Binary }

	public class OleDbInfoMessageEventArgs : EventArgs
	{
	}

	public class OleDbConnection
	{
		readonly string file;
		internal readonly SqliteConnection Connection;

		public OleDbConnection(string connectionString)
		{
			file = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
			Connection = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True");
		}

		public ConnectionState State
		{
			get { return Connection.State; }
		}

		public void Open()
		{
			Connection.Open();
		}

		public void Close()
		{
			Connection.Close();
		}
	}

	public class OleDbParameter
	{
		internal readonly SqliteParameter Parameter = new SqliteParameter();

		public OleDbParameter(string name, object value)
		{
			Parameter.Value = value;
		}

		public OleDbParameter(string name, OleDbType type)
		{
			Parameter.DbType = DbType.Binary;
		}

		public object Value
		{
			get { return Parameter.Value; }
			set { Parameter.Value = value; }
		}
	}

	public class OleDbParameterCollection
	{
		readonly SqliteCommand command;

		internal OleDbParameterCollection(SqliteCommand command)
		{
			this.command = command;
		}

		public OleDbParameter Add(OleDbParameter parameter)
		{
			command.Parameters.Add(parameter.Parameter);
			return parameter;
		}
	}

	public class OleDbCommand
	{
		OleDbConnection connection;
		readonly string text;
		internal readonly SqliteCommand Command = new SqliteCommand();
		public readonly OleDbParameterCollection Parameters;

		public OleDbCommand(string text)
		{
			this.text = text;
			Parameters = new OleDbParameterCollection(Command);
		}

		public OleDbCommand(string text, OleDbConnection connection) : this(text)
		{
			Connection = connection;
		}

		public OleDbConnection Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		internal SqliteCommand Prepared()
		{
			Command.Connection = connection.Connection;
			Command.CommandText = JetSql.ToSqlite(text);
			return Command;
		}

		public int ExecuteNonQuery()
		{
			return Prepared().ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			return Prepared().ExecuteScalar();
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(Prepared().ExecuteReader());
		}
	}

	public class OleDbDataReader
	{
		readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool HasRows { get { return reader.HasRows; } }
		public bool Read() { return reader.Read(); }
		public void Close() { reader.Close(); }
		public bool IsDBNull(int i) { return reader.IsDBNull(i); }
		public string GetString(int i) { return Convert.ToString(reader.GetValue(i), CultureInfo.CurrentCulture); }
		public int GetInt32(int i) { return Convert.ToInt32(reader.GetValue(i), CultureInfo.InvariantCulture); }
		public decimal GetDecimal(int i) { return Convert.ToDecimal(reader.GetValue(i), CultureInfo.InvariantCulture); }
		public bool GetBoolean(int i) { return Convert.ToBoolean(reader.GetValue(i), CultureInfo.InvariantCulture); }

		public DateTime GetDateTime(int i)
		{
			var value = reader.GetValue(i);
			return value is DateTime ? (DateTime)value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}
	}

	public class OleDbDataAdapter
	{
		readonly OleDbCommand command;

		public OleDbDataAdapter(string text, OleDbConnection connection)
		{
			command = new OleDbCommand(text, connection);
		}

		public int Fill(DataSet dataSet, string table)
		{
			using (var adapter = new SqliteDataAdapter(command.Prepared()))
				return adapter.Fill(dataSet, table);
		}
	}

	/// <summary>Turns the Jet SQL that the Cataloguer sends into SQLite's.</summary>
	internal static class JetSql
	{
		const string Iso = "yyyy-MM-dd HH:mm:ss";

		internal static string ToSqlite(string sql)
		{
			var update = sql.TrimStart().StartsWith("update", StringComparison.OrdinalIgnoreCase);
			var result = new StringBuilder();
			// Even parts lie outside quotes, odd parts are the insides of '...' literals.
			var parts = sql.Split('\'');
			for (var i = 0; i < parts.Length; i++)
			{
				var part = parts[i];
				if (i % 2 == 1)
				{
					DateTime date;
					if (DateTime.TryParseExact(part, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
						part = date.ToString(Iso, CultureInfo.InvariantCulture);
					result.Append('\'').Append(part).Append('\'');
					continue;
				}
				part = Regex.Replace(part, "#([^#]*)#", m => "'" + DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).ToString(Iso, CultureInfo.InvariantCulture) + "'");
				if (update)
					part = Regex.Replace(part, @"\b[A-Za-z_]\w*\.(?=[A-Za-z_])", "");
				result.Append(part);
			}
			return result.ToString();
		}
	}
}
