/*
 * STAND-IN for Crystal Reports, the report engine and viewer these machines lack: the members the
 * Cataloguer calls. A report keeps the parameter values applied to its declared parameter fields
 * and the DataSet given to SetDataSource.
 */
using System;
using System.Collections.Generic;
using System.Data;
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
	public class CrystalReportViewer : Control
	{
		public int ActiveViewIndex;
		public bool DisplayGroupTree, ShowCloseButton, ShowExportButton, ShowGroupTreeButton, ShowRefreshButton, ShowTextSearchButton;
		public object ReportSource;
	}
}
