using System;
using System.Configuration;
using System.Globalization;
using System.IO;

namespace Cataloguer
{
	/// <summary>
	/// The program's settings, read from its own configuration file, and its evaluation and
	/// registration state. A failure to load leaves IsLoaded false and keeps the exception.
	/// </summary>
	public class Config
	{
		/// <summary>
		/// Days the evaluation copy runs from its first start.
		/// </summary>
		public const int EvaluationDays = 30;

		/// <summary> Full path of the empty catalogue that File > New copies </summary>
		public string CMLTemplate;
		public bool IsLoaded = false;
		public Exception LastException;
		/// <summary> When this copy was first started, as recorded at that start </summary>
		public DateTime FirstStart;

		public Config()
		{
			try
			{
				string Template = ConfigurationManager.AppSettings["CMLTemplate"];
				if (Template == null)
					throw new ConfigurationErrorsException("The setting CMLTemplate is missing from the configuration file.");
				CMLTemplate = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Template);
				if (!System.IO.File.Exists(CMLTemplate))
					throw new FileNotFoundException("The catalogue template " + CMLTemplate + " was not found.");

				FirstStart = LoadFirstStart();
				IsLoaded = true;
			}
			catch (Exception ex)
			{
				LastException = ex;
			}
		}

		/// <summary> Folder of the per-user record of the first start </summary>
		public static string RecordFolder
		{
			get { return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NORRALIN"), "Cataloguer"); }
		}

		/// <summary>
		/// Reads the recorded first start, recording now when there is none.
		/// </summary>
		private static DateTime LoadFirstStart()
		{
			string Record = Path.Combine(RecordFolder, "firststart");
			if (!System.IO.File.Exists(Record))
			{
				Directory.CreateDirectory(RecordFolder);
				System.IO.File.WriteAllText(Record, DateTime.Now.ToString("o", CultureInfo.InvariantCulture));
			}
			return DateTime.Parse(System.IO.File.ReadAllText(Record).Trim(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		}

		public bool EvaluationExpired
		{
			get { return DateTime.Now > FirstStart.AddDays(EvaluationDays); }
		}

		public int EvaluationDaysLeft
		{
			get { return Math.Max(0, (int)Math.Ceiling((FirstStart.AddDays(EvaluationDays) - DateTime.Now).TotalDays)); }
		}

		/// <summary>
		/// No key passes the check (see IsValidKey), so no copy is registered.
		/// </summary>
		public bool IsRegistered()
		{
			return false;
		}

		/// <summary>
		/// The key algorithm is not part of this program's code, so no key passes the check.
		/// </summary>
		public static bool IsValidKey(string Key)
		{
			return false;
		}
	}
}
