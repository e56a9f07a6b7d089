/*
 * STAND-IN for Crystal Reports, the report engine and viewer these machines lack: the members the
 * Cataloguer calls. A report keeps the parameter values applied to its declared parameter fields
 * and the DataSet given to SetDataSource. The viewer shows the bound report plainly: its title, its
 * parameter values, and for each row of the fil_files table the values of the fields that the
 * Field1..FieldN parameters name, with the row's picture from fil_bitmaps where there is one; its
 * Print button prints those rows page by page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace CrystalDecisions.Shared
{
	public class ParameterDiscreteValue
	{
		public object Value;
	}

	public class ParameterValues : List<ParameterDiscreteValue>
	{
	}
}

namespace CrystalDecisions.CrystalReports.Engine
{
	using CrystalDecisions.Shared;

	public class ParameterFieldDefinition
	{
		public readonly string Name;
		ParameterValues values = new ParameterValues();

		internal ParameterFieldDefinition(string name)
		{
			Name = name;
		}

		public ParameterValues CurrentValues
		{
			get
			{
				var copy = new ParameterValues();
				copy.AddRange(values);
				return copy;
			}
		}

		public void ApplyCurrentValues(ParameterValues values)
		{
			this.values = values;
		}
	}

	/// <summary>The parameter fields a report declares; a name it does not declare is an error.</summary>
	public class ParameterFieldDefinitions
	{
		readonly Dictionary<string, ParameterFieldDefinition> fields = new Dictionary<string, ParameterFieldDefinition>(StringComparer.OrdinalIgnoreCase);

		internal ParameterFieldDefinitions(IEnumerable<string> names)
		{
			foreach (var name in names)
				fields[name] = new ParameterFieldDefinition(name);
		}

		internal bool Declares(string name)
		{
			return fields.ContainsKey(name);
		}

		public ParameterFieldDefinition this[string name]
		{
			get
			{
				ParameterFieldDefinition field;
				if (!fields.TryGetValue(name, out field))
					throw new ArgumentException("Invalid parameter field name: " + name);
				return field;
			}
		}
	}

	public class DataDefinition
	{
		public readonly ParameterFieldDefinitions ParameterFields;

		internal DataDefinition(IEnumerable<string> parameterNames)
		{
			ParameterFields = new ParameterFieldDefinitions(parameterNames);
		}
	}

	public class ReportDocument
	{
		public readonly DataDefinition DataDefinition;
		public DataSet DataSource { get; private set; }

		/// <summary>A report declares its parameter fields by name.</summary>
		protected ReportDocument(params string[] parameterNames)
		{
			DataDefinition = new DataDefinition(parameterNames);
		}

		public void SetDataSource(DataSet dataSet)
		{
			DataSource = dataSet;
		}

		public void SetDatabaseLogon(string user, string password)
		{
		}
	}

	public class ReportClass : ReportDocument
	{
		protected ReportClass(params string[] parameterNames) : base(parameterNames)
		{
		}
	}
}

namespace CrystalDecisions.Windows.Forms
{
	using CrystalDecisions.CrystalReports.Engine;

	public class CrystalReportViewer : Control
	{
		const int PictureSize = 96;
		public int ActiveViewIndex;
		public bool DisplayGroupTree, ShowCloseButton, ShowExportButton, ShowGroupTreeButton, ShowRefreshButton, ShowTextSearchButton;
		object reportSource;
		List<Tuple<Image, string[]>> rows;
		readonly PictureBox page = new PictureBox { SizeMode = PictureBoxSizeMode.AutoSize, BackColor = Color.White };

		public CrystalReportViewer()
		{
			var tools = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
			tools.Items.Add("Print", null, delegate { Print(); });
			var scroller = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = SystemColors.AppWorkspace };
			scroller.Controls.Add(page);
			Controls.Add(scroller);
			Controls.Add(tools);
		}

		/// <summary>Setting a report shows it; its text becomes the viewer's Text.</summary>
		public object ReportSource
		{
			get { return reportSource; }
			set
			{
				reportSource = value;
				var report = value as ReportDocument;
				rows = report == null ? null : Rows(report);
				Text = rows == null ? "" : string.Join("\n", rows.Select(r => string.Join("\n", r.Item2)));
				if (page.Image != null)
					page.Image.Dispose();
				page.Image = rows == null ? null : Render(rows);
			}
		}

		static string Value(ReportDocument report, string parameter)
		{
			var fields = report.DataDefinition.ParameterFields;
			if (!fields.Declares(parameter))
				return null;
			var values = fields[parameter].CurrentValues;
			return values.Count == 0 ? null : Convert.ToString(values[values.Count - 1].Value);
		}

		/// <summary>Each block of the report: its picture, if any, and its lines.</summary>
		static List<Tuple<Image, string[]>> Rows(ReportDocument report)
		{
			var rows = new List<Tuple<Image, string[]>>();
			var heading = new List<string> { report.GetType().Name };
			if (Value(report, "CatalogueName") != null)
				heading.Add("Catalogue: " + Value(report, "CatalogueName"));
			if (Value(report, "TotalFields") != null)
				heading.Add("Fields: " + Value(report, "TotalFields"));
			rows.Add(Tuple.Create((Image)null, heading.ToArray()));
			var data = report.DataSource;
			if (data == null || !data.Tables.Contains("fil_files"))
				return rows;
			foreach (DataRow row in data.Tables["fil_files"].Rows)
			{
				var lines = new List<string>();
				for (var i = 1; report.DataDefinition.ParameterFields.Declares("Field" + i); i++)
				{
					var field = Value(report, "Field" + i);
					if (string.IsNullOrEmpty(field) || !row.Table.Columns.Contains("fil_" + field))
						continue;
					var value = row["fil_" + field];
					lines.Add((Value(report, field) ?? field) + ": " + (value is DateTime ? ((DateTime)value).ToShortDateString() : Convert.ToString(value)));
				}
				Image picture = null;
				if (data.Tables.Contains("fil_bitmaps"))
				{
					var bitmap = data.Tables["fil_bitmaps"].Rows.Cast<DataRow>().FirstOrDefault(b => Equals(b["fil_id"], row["fil_id"]) && b["fil_bitmap"] is byte[]);
					if (bitmap != null)
						picture = Image.FromStream(new System.IO.MemoryStream((byte[])bitmap["fil_bitmap"]));
				}
				rows.Add(Tuple.Create(picture, lines.ToArray()));
			}
			return rows;
		}

		/// <summary>A row's height: its picture's or its lines', whichever is taller.</summary>
		static int RowHeight(Tuple<Image, string[]> row, int lineHeight)
		{
			return Math.Max(row.Item1 == null ? 0 : PictureSize, row.Item2.Length * lineHeight);
		}

		/// <summary>
		/// Draws the rows from first on, down from the top of bounds, and returns the index of the
		/// first row that does not fit; a row is drawn on a page of its own when it fits no page.
		/// </summary>
		static int Draw(Graphics g, List<Tuple<Image, string[]>> rows, int first, Rectangle bounds)
		{
			var font = SystemFonts.DefaultFont;
			var lineHeight = (int)font.GetHeight(g) + 2;
			var y = bounds.Top;
			var i = first;
			for (; i < rows.Count; i++)
			{
				var row = rows[i];
				var height = RowHeight(row, lineHeight);
				if (y + height > bounds.Bottom && i > first)
					break;
				var x = bounds.Left;
				if (row.Item1 != null)
				{
					var scale = Math.Min((float)PictureSize / row.Item1.Width, (float)PictureSize / row.Item1.Height);
					g.DrawImage(row.Item1, x, y, row.Item1.Width * scale, row.Item1.Height * scale);
					x += PictureSize + 12;
				}
				for (var line = 0; line < row.Item2.Length; line++)
					g.DrawString(row.Item2[line], font, Brushes.Black, x, y + line * lineHeight);
				y += height + 12;
			}
			return i;
		}

		static Bitmap Render(List<Tuple<Image, string[]>> rows)
		{
			var lineHeight = SystemFonts.DefaultFont.Height + 2;
			var height = rows.Sum(r => RowHeight(r, lineHeight) + 12) + 12;
			var bitmap = new Bitmap(640, Math.Max(height, 100));
			using (var g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				Draw(g, rows, 0, new Rectangle(12, 12, 616, int.MaxValue - 12));
			}
			return bitmap;
		}

		/// <summary>Prints the rows the viewer shows, page by page.</summary>
		public void Print()
		{
			if (rows == null)
				return;
			var next = 0;
			var document = new PrintDocument { DocumentName = Text.Split('\n')[0] };
			document.PrintPage += (sender, e) =>
			{
				next = Draw(e.Graphics, rows, next, e.MarginBounds);
				e.HasMorePages = next < rows.Count;
			};
			document.Print();
		}
	}
}
