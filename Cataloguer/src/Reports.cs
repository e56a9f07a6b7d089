using CrystalDecisions.CrystalReports.Engine;

namespace Cataloguer.Reports
{
	/// <summary>
	/// The report and label layouts. Each declares the parameters frmPrint passes it: Field1 to
	/// FieldN for its N fields, and the full report also CatalogueName, TotalFields and the
	/// friendly name of each of the 17 fields.
	/// </summary>
	internal static class ReportParameters
	{
		/// <summary>
		/// Field1 to Field(Count), then the other names.
		/// </summary>
		internal static string[] Fields(int Count, params string[] Others)
		{
			string[] Names = new string[Count + Others.Length];
			for (int i = 0; i < Count; i++)
				Names[i] = "Field" + (i + 1);
			Others.CopyTo(Names, Count);
			return Names;
		}
	}

	public class Report : ReportClass
	{
		public Report() : base(ReportParameters.Fields(17, "CatalogueName", "TotalFields",
			"sAttribute1", "sAttribute2", "sAttribute3", "sAttribute4", "sAttribute5", "sAttribute6",
			"iAttribute1", "iAttribute2", "iAttribute3", "iAttribute4", "mAttribute1", "mAttribute2",
			"bAttribute1", "bAttribute2", "dAttribute1", "dAttribute2", "xAttribute1"))
		{
		}
	}

	public class AddressLabels : ReportClass
	{
		public AddressLabels() : base(ReportParameters.Fields(5)) { }
	}

	public class LeverArchLabels : ReportClass
	{
		public LeverArchLabels() : base(ReportParameters.Fields(6)) { }
	}

	public class CDCasesCover : ReportClass
	{
		public CDCasesCover() : base(ReportParameters.Fields(5)) { }
	}

	public class CDCasesTray : ReportClass
	{
		public CDCasesTray() : base(ReportParameters.Fields(5)) { }
	}

	public class Slides : ReportClass
	{
		public Slides() : base(ReportParameters.Fields(2)) { }
	}

	public class CDLabels : ReportClass
	{
		public CDLabels() : base(ReportParameters.Fields(5)) { }
	}
}

namespace Cataloguer.Reports.DataSets
{
	/// <summary>
	/// The typed data set the reports read: fil_files and fil_bitmaps as the catalogue holds them.
	/// </summary>
	public class Cataloguer : System.Data.DataSet
	{
		public Cataloguer()
		{
			DataSetName = "Cataloguer";
			System.Data.DataTable Files = Tables.Add("fil_files");
			Files.Columns.Add("fil_id", typeof(int));
			Files.Columns.Add("fil_filename", typeof(string));
			foreach (string Name in new string[] { "sAttribute1", "sAttribute2", "sAttribute3", "sAttribute4" })
				Files.Columns.Add("fil_" + Name, typeof(string));
			foreach (string Name in new string[] { "iAttribute1", "iAttribute2", "iAttribute3", "iAttribute4" })
				Files.Columns.Add("fil_" + Name, typeof(int));
			Files.Columns.Add("fil_mAttribute1", typeof(decimal));
			Files.Columns.Add("fil_mAttribute2", typeof(decimal));
			Files.Columns.Add("fil_bAttribute1", typeof(bool));
			Files.Columns.Add("fil_bAttribute2", typeof(bool));
			Files.Columns.Add("fil_dAttribute1", typeof(System.DateTime));
			Files.Columns.Add("fil_dAttribute2", typeof(System.DateTime));
			Files.Columns.Add("fil_category", typeof(string));
			Files.Columns.Add("fil_subcategory", typeof(string));
			Files.Columns.Add("fil_sAttribute5", typeof(string));
			Files.Columns.Add("fil_sAttribute6", typeof(string));
			Files.Columns.Add("fil_xAttribute1", typeof(int));
			System.Data.DataTable Bitmaps = Tables.Add("fil_bitmaps");
			Bitmaps.Columns.Add("fil_bitmap_id", typeof(int));
			Bitmaps.Columns.Add("fil_id", typeof(int));
			Bitmaps.Columns.Add("fil_bitmap", typeof(byte[]));
		}
	}
}
