/*
 * STAND-IN for the Windows Installer library (Microsoft.WindowsInstaller) and the Windows Installer
 * service behind it, which these machines lack. It is not a rebuild: it holds only the members the
 * patch installer calls.
 *
 * The installed-product state is read from a plain text file named by the environment variable
 * WINDOWS_INSTALLER_STATE, made of sections with key=value lines:
 *   [product {code}]      ProductName=, VersionString=, Language=, InstallLocation=, LocalPackage=
 *   [component {id}]      {product code}=Local|path (one line a client product)
 *   [patch {code}]        Products={code};{code}   LocalPackage=
 *   [file path]           Version=, Language=
 * A relative LocalPackage is taken from the state file's folder.
 * A database (.msi, .msp) is a text file of its own: one row a line, "table<TAB>key<TAB>value",
 * stream data in base64; the summary properties are the rows of the table "_SummaryInformation".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.WindowsInstaller
{
	public enum DatabaseOpenMode { ReadOnly = 0 }

	public enum InstallProperty { InstallLocation, VersionString, Language, ProductName, LocalPackage }

	public enum InstallState { Unknown = -1, Local = 3 }

	public static class Installer
	{
		static Dictionary<string, Dictionary<string, string>> State()
		{
			var sections = new Dictionary<string, Dictionary<string, string>>();
			var path = Environment.GetEnvironmentVariable("WINDOWS_INSTALLER_STATE");
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
				return sections;
			Dictionary<string, string> section = null;
			foreach (var raw in File.ReadAllLines(path))
			{
				var line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
					sections[line.Substring(1, line.Length - 2).Trim()] = section = new Dictionary<string, string>();
				else if (section != null && line.IndexOf('=') > 0)
				{
					var key = line.Substring(0, line.IndexOf('=')).Trim();
					var value = line.Substring(line.IndexOf('=') + 1).Trim();
					section[key] = key == "LocalPackage" ? Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), value) : value;
				}
			}
			return sections;
		}

		static string Value(string section, string key)
		{
			Dictionary<string, string> values;
			string value;
			if (State().TryGetValue(section, out values) && values.TryGetValue(key, out value))
				return value;
			return null;
		}

		static IEnumerable<string> Keys(string kind)
		{
			return State().Keys.Where(k => k.StartsWith(kind + " ")).Select(k => k.Substring(kind.Length + 1));
		}

		public static string[] Products { get { return Keys("product").ToArray(); } }

		public static string ProductInfo(string productCode, InstallProperty property)
		{
			return Value("product " + productCode, property.ToString());
		}

		public static string PatchInfo(string patchCode, InstallProperty property)
		{
			return Value("patch " + patchCode, property.ToString());
		}

		public static string[] Patches(string productCode)
		{
			string products;
			return State().Where(s => s.Key.StartsWith("patch ") && s.Value.TryGetValue("Products", out products) && products.Split(';').Contains(productCode))
				.Select(s => s.Key.Substring("patch ".Length)).ToArray();
		}

		public static string FileVersion(string path) { return Value("file " + path, "Version") ?? ""; }

		public static string FileLanguage(string path) { return Value("file " + path, "Language") ?? ""; }

		public static string[] ComponentClients(string componentId)
		{
			Dictionary<string, string> clients;
			return State().TryGetValue("component " + componentId, out clients) ? clients.Keys.ToArray() : new string[0];
		}

		public static InstallState ComponentState(string product, string component)
		{
			var client = Value("component " + component, product);
			return client != null && client.StartsWith("Local|") ? InstallState.Local : InstallState.Unknown;
		}

		public static string ComponentPath(string product, string component)
		{
			var client = Value("component " + component, product);
			return client == null ? null : client.Substring(client.IndexOf('|') + 1);
		}

		public static Database OpenDatabase(string path, DatabaseOpenMode mode)
		{
			return new Database(path, mode);
		}

		public static SummaryInfo SummaryInformation(string packagePath, int maxUpdates)
		{
			return new SummaryInfo(new Database(packagePath, DatabaseOpenMode.ReadOnly), true);
		}

		public static string GetErrorMessage(int errorNumber)
		{
			switch (errorNumber)
			{
				case 1703:
					return "For the configuration changes made to [2] to take effect you must restart your system. " +
						"To restart now click Yes, or click No if you plan to manually restart at a later time.";
				default:
					return null;
			}
		}
	}

	public class Database : IDisposable
	{
		internal readonly string Path;
		internal readonly List<string[]> Rows = new List<string[]>();

		internal Database(string path, DatabaseOpenMode mode)
		{
			Path = path;
			// Only the read-only mode opens an existing file; the create modes start empty.
			if (mode == DatabaseOpenMode.ReadOnly)
			{
				if (!File.Exists(path))
					throw new FileNotFoundException("Could not open database", path);
				foreach (var line in File.ReadAllLines(path))
					if (line.Length > 0)
						Rows.Add(line.Split(new[] { '\t' }, 3));
			}
		}

		internal string this[string table, string key]
		{
			get
			{
				var row = Rows.FirstOrDefault(r => r[0] == table && r[1] == key);
				return row == null ? null : row[2];
			}
			set
			{
				Rows.RemoveAll(r => r[0] == table && r[1] == key);
				Rows.Add(new[] { table, key, value });
			}
		}

		public SummaryInfo SummaryInformation(int maxUpdates)
		{
			return new SummaryInfo(this, false);
		}

		public void Commit()
		{
			File.WriteAllLines(Path, Rows.Select(r => string.Join("\t", r)).ToArray());
		}

		public void Execute(string sql, params object[] parameters)
		{
			var values = parameters.Length == 1 && parameters[0] is Record ?
				((Record)parameters[0]).Values() : parameters;
			Match m;
			if ((m = Regex.Match(sql, @"^INSERT INTO `(\w+)` \(`Name`, `Data`\) VALUES \(\?, \?\)$")).Success)
			{
				var data = values[1] as Stream;
				var bytes = new MemoryStream();
				if (data != null)
					data.CopyTo(bytes);
				this[m.Groups[1].Value, (string)values[0]] = Convert.ToBase64String(bytes.ToArray());
			}
			else if ((m = Regex.Match(sql, @"^DELETE FROM `(\w+)` WHERE `Name` = \?$")).Success)
				Rows.RemoveAll(r => r[0] == m.Groups[1].Value && r[1] == (string)values[0]);
			else
				throw new InvalidOperationException("Unsupported statement: " + sql);
		}

		public object ExecuteScalar(string sql)
		{
			var m = Regex.Match(sql, @"^SELECT `Value` FROM `(\w+)` WHERE `\w+` = '([^']*)'$");
			if (!m.Success)
				throw new InvalidOperationException("Unsupported statement: " + sql);
			return this[m.Groups[1].Value, m.Groups[2].Value];
		}

		public bool RowExists(string table, string key)
		{
			return this[table, key] != null;
		}

		public void Dispose()
		{
		}
	}

	public class SummaryInfo : IDisposable
	{
		const string Table = "_SummaryInformation";
		readonly Database database;
		readonly bool ownDatabase;

		internal SummaryInfo(Database database, bool ownDatabase)
		{
			this.database = database;
			this.ownDatabase = ownDatabase;
		}

		public string RevisionNumber
		{
			get { return database[Table, "RevisionNumber"] ?? ""; }
			set { database[Table, "RevisionNumber"] = value; }
		}

		public string Template
		{
			get { return database[Table, "Template"] ?? ""; }
			set { database[Table, "Template"] = value; }
		}

		public string LastSavedBy
		{
			get { return database[Table, "LastSavedBy"] ?? ""; }
			set { database[Table, "LastSavedBy"] = value; }
		}

		public int WordCount
		{
			get { return int.Parse(database[Table, "WordCount"] ?? "0"); }
			set { database[Table, "WordCount"] = value.ToString(); }
		}

		public string Comments
		{
			get { return database[Table, "Comments"] ?? ""; }
		}

		// A summary opened on a package file is written back at once; one opened through a
		// database is written with the database's Commit.
		public void Persist()
		{
			if (ownDatabase)
				database.Commit();
		}

		public void Dispose()
		{
		}
	}

	public class Record : IDisposable
	{
		readonly object[] fields;

		public Record(int fieldCount)
		{
			fields = new object[fieldCount + 1];
		}

		public object this[int field]
		{
			get { return fields[field]; }
			set { fields[field] = value; }
		}

		internal object[] Values()
		{
			return fields.Skip(1).ToArray();
		}

		// Formats field 0 as the installer's formatted text: [n] becomes the text of field n.
		public override string ToString()
		{
			return Regex.Replace(Convert.ToString(fields[0]) ?? "", @"\[(\d+)\]", m =>
			{
				var n = int.Parse(m.Groups[1].Value);
				return n < fields.Length ? Convert.ToString(fields[n]) : "";
			});
		}

		public void Dispose()
		{
		}
	}
}
