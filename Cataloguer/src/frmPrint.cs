/*
 * Shows a print window that either builds one Crystal Reports report of the files passed in
 * through AddFile, builds one of several label layouts picked from a drop-down list, or prints
 * each image on its own page through a PrintDocument. The caller adds files and sets ActiveCatalog
 * and IsReport before the form loads. The Load handler then counts the catalogue fields flagged
 * for reporting and builds an id-list query from FileList. It either binds the full report or
 * selects the first label type, which raises the drop-down handler. That handler fills a typed
 * dataset from the query and passes field names to the report as parameters through
 * AddReportParameters. For layouts that show pictures it first stages bitmaps through AddImages,
 * while the last list entry switches to the preview control, whose page handler draws one image
 * per page and counts pages for the Next and Previous buttons.
 */
namespace Cataloguer
{
	using System;
	using System.Data.OleDb;
	using System.IO;

	using System.Drawing;
	using System.Drawing.Imaging;

	using System.Drawing.Printing;
	using System.Windows.Forms;

	using System.Collections;
	using System.ComponentModel;

	using CrystalDecisions.CrystalReports.Engine;
	using CrystalDecisions.Shared;
	using CrystalDecisions.Windows.Forms;

	using DataDynamics.SharpUI.Input;

	/// <summary>
	/// Opened from a frmCatalog, whose PrintFormIsOpen flag is cleared whenever this form closes.
	/// </summary>
	public class frmPrint : Form
	{
		/// <summary>
		/// Index into FileList of the next image docPrint_PrintPage will draw; it goes back to 0
		/// after the last image and again before each print.
		/// </summary>
		private int intFileListCounter = 0;
		/// <summary>
		/// Number of pages drawn by docPrint_PrintPage since it was last reset; btnNext_Click uses
		/// it as the bound for StartPage. It is cleared only in btnPrint_Click, so each rendering
		/// of the preview adds to it.
		/// </summary>
		private int intTotalPages = 0;
		/// <summary>
		/// Count of catalogue fields flagged for reporting, set once in frmPrint_Load; a count of
		/// zero makes the form close without printing.
		/// </summary>
		private int intColumns = 0;

		private Panel pnlBottom;
		private Panel pnlButtons;
		private UiButton btnHelp;
		private UiButton btnCancel;
		private ComboBox drpLabelsType;
		private PrintPreviewDialog dlgPrintPreview;
		private System.ComponentModel.Container components = null;
		private UiButton btnPrint;
		private PrintDocument docPrint;
		private UiButton btnNext;
		private UiButton btnPrevious;
		private PrintDialog dlgPrint;
		private Panel pnlReport = null;
		private Panel pnlTop = null;
		private PrintPreviewControl ctlPrintPreview;
		private CrystalReportViewer ReportViewer;
		private Label lblMessage = null;

		/// <summary>
		/// Files queued through AddFile; their fil_id values build every query and their FileName
		/// paths are read for the images. It must be filled before the form loads.
		/// </summary>
		internal ArrayList FileList;
		/// <summary>
		/// Catalogue whose Fields flags, names and Conn connection drive every query and report
		/// parameter; it must be set before Load runs.
		/// </summary>
		internal Catalog ActiveCatalog;
		/// <summary>
		/// Set before Load: true builds the single full report, false shows the list of label types
		/// instead.
		/// </summary>
		internal bool IsReport = false;

		/// <summary>
		/// Query built in frmPrint_Load that selects the fil_files rows of every queued file; it is
		/// reused each time the label type changes.
		/// </summary>
		private string strSelect;
		/// <summary>
		/// Form that opened this one; the close handler tells it the print window is gone.
		/// </summary>
		private frmCatalog CatalogForm = null;

		public frmPrint(frmCatalog frmCatalogForm)
		{
			InitializeComponent();

			// FileList starts empty, and callers then add files through AddFile before the form is
			// shown.
			this.FileList = new ArrayList();
			this.CatalogForm = frmCatalogForm;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child components are released only on an explicit dispose, not when the finaliser
			// runs.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPrint));
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.btnPrevious = new DataDynamics.SharpUI.Input.UiButton();
			this.btnNext = new DataDynamics.SharpUI.Input.UiButton();
			this.btnPrint = new DataDynamics.SharpUI.Input.UiButton();
			this.drpLabelsType = new System.Windows.Forms.ComboBox();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.btnHelp = new DataDynamics.SharpUI.Input.UiButton();
			this.btnCancel = new DataDynamics.SharpUI.Input.UiButton();
			this.docPrint = new System.Drawing.Printing.PrintDocument();
			this.dlgPrintPreview = new System.Windows.Forms.PrintPreviewDialog();
			this.dlgPrint = new System.Windows.Forms.PrintDialog();
			this.pnlReport = new System.Windows.Forms.Panel();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.ctlPrintPreview = new System.Windows.Forms.PrintPreviewControl();
			this.ReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.lblMessage = new System.Windows.Forms.Label();
			this.pnlBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnPrevious)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNext)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPrint)).BeginInit();
			this.pnlButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnHelp)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			this.pnlReport.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlBottom
			// 
			this.pnlBottom.Controls.Add(this.lblMessage);
			this.pnlBottom.Controls.Add(this.btnPrevious);
			this.pnlBottom.Controls.Add(this.btnNext);
			this.pnlBottom.Controls.Add(this.btnPrint);
			this.pnlBottom.Controls.Add(this.drpLabelsType);
			this.pnlBottom.Controls.Add(this.pnlButtons);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(0, 388);
			this.pnlBottom.Name = "pnlBottom";
			this.pnlBottom.Size = new System.Drawing.Size(744, 80);
			this.pnlBottom.TabIndex = 3;
			// 
			// btnPrevious
			// 
			this.btnPrevious.ImageAlign = DataDynamics.Shared.ImageAlignment.Left;
			this.btnPrevious.Location = new System.Drawing.Point(416, 40);
			this.btnPrevious.Name = "btnPrevious";
			this.btnPrevious.Size = new System.Drawing.Size(86, 25);
			this.btnPrevious.TabIndex = 8;
			this.btnPrevious.Text = "Previous";
			this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnPrevious.Visible = false;
			this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
			// 
			// btnNext
			// 
			this.btnNext.ImageAlign = DataDynamics.Shared.ImageAlignment.Left;
			this.btnNext.Location = new System.Drawing.Point(320, 40);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(86, 25);
			this.btnNext.TabIndex = 7;
			this.btnNext.Text = "Next";
			this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnNext.Visible = false;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.ImageAlign = DataDynamics.Shared.ImageAlignment.Left;
			this.btnPrint.Location = new System.Drawing.Point(224, 40);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(86, 25);
			this.btnPrint.TabIndex = 6;
			this.btnPrint.Text = "Print";
			this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnPrint.Visible = false;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// drpLabelsType
			// 
			this.drpLabelsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.drpLabelsType.Items.AddRange(new object[] {
			    "Address Labels (Avery J8159)",
			    "Lever Arch Labels  (Avery J8171)",
			    "CD Case Inserts - Cover (Avery J8431)",
			    "CD Case Inserts - Tray (Avery J8432)",
			    "35 mm Slides/Small Items (Avery J8657)",
			    "Full Face CD/DVD Labels (Avery J8676)",
			    "T-Shirt Transfer Sheets (Avery C9405)"});
			this.drpLabelsType.Location = new System.Drawing.Point(16, 40);
			this.drpLabelsType.Name = "drpLabelsType";
			this.drpLabelsType.Size = new System.Drawing.Size(200, 21);
			this.drpLabelsType.TabIndex = 4;
			this.drpLabelsType.SelectedIndexChanged += new System.EventHandler(this.drpLabelsType_SelectedIndexChanged);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnHelp);
			this.pnlButtons.Controls.Add(this.btnCancel);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlButtons.Location = new System.Drawing.Point(528, 0);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(216, 80);
			this.pnlButtons.TabIndex = 3;
			// 
			// btnHelp
			// 
			this.btnHelp.ImageAlign = DataDynamics.Shared.ImageAlignment.Left;
			this.btnHelp.Location = new System.Drawing.Point(8, 40);
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Size = new System.Drawing.Size(86, 25);
			this.btnHelp.TabIndex = 3;
			this.btnHelp.Text = "Help";
			this.btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.ImageAlign = DataDynamics.Shared.ImageAlignment.Left;
			this.btnCancel.IsDefault = true;
			this.btnCancel.Location = new System.Drawing.Point(104, 40);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(86, 25);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// docPrint
			// 
			this.docPrint.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.docPrint_PrintPage);
			// 
			// dlgPrintPreview
			// 
			this.dlgPrintPreview.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.dlgPrintPreview.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.dlgPrintPreview.ClientSize = new System.Drawing.Size(400, 300);
			this.dlgPrintPreview.Enabled = true;
			this.dlgPrintPreview.Icon = ((System.Drawing.Icon)(resources.GetObject("dlgPrintPreview.Icon")));
			this.dlgPrintPreview.Location = new System.Drawing.Point(129, 17);
			this.dlgPrintPreview.MinimumSize = new System.Drawing.Size(375, 250);
			this.dlgPrintPreview.Name = "dlgPrintPreview";
			this.dlgPrintPreview.TransparencyKey = System.Drawing.Color.Empty;
			this.dlgPrintPreview.Visible = false;
			// 
			// pnlReport
			// 
			this.pnlReport.Controls.Add(this.ReportViewer);
			this.pnlReport.Controls.Add(this.ctlPrintPreview);
			this.pnlReport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlReport.Location = new System.Drawing.Point(0, 0);
			this.pnlReport.Name = "pnlReport";
			this.pnlReport.Size = new System.Drawing.Size(744, 388);
			this.pnlReport.TabIndex = 4;
			// 
			// pnlTop
			// 
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(744, 100);
			this.pnlTop.TabIndex = 6;
			// 
			// ctlPrintPreview
			// 
			this.ctlPrintPreview.AutoZoom = false;
			this.ctlPrintPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ctlPrintPreview.Document = this.docPrint;
			this.ctlPrintPreview.Location = new System.Drawing.Point(0, 0);
			this.ctlPrintPreview.Name = "ctlPrintPreview";
			this.ctlPrintPreview.Size = new System.Drawing.Size(744, 388);
			this.ctlPrintPreview.TabIndex = 5;
			this.ctlPrintPreview.Zoom = 0.3;
			// 
			// ReportViewer
			// 
			this.ReportViewer.ActiveViewIndex = -1;
			this.ReportViewer.DisplayGroupTree = false;
			this.ReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ReportViewer.Location = new System.Drawing.Point(0, 0);
			this.ReportViewer.Name = "ReportViewer";
			this.ReportViewer.ReportSource = null;
			this.ReportViewer.ShowCloseButton = false;
			this.ReportViewer.ShowExportButton = false;
			this.ReportViewer.ShowGroupTreeButton = false;
			this.ReportViewer.ShowRefreshButton = false;
			this.ReportViewer.ShowTextSearchButton = false;
			this.ReportViewer.Size = new System.Drawing.Size(744, 388);
			this.ReportViewer.TabIndex = 0;
			// 
			// lblMessage
			// 
			this.lblMessage.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lblMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblMessage.Location = new System.Drawing.Point(0, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(528, 31);
			this.lblMessage.TabIndex = 33;
			this.lblMessage.Text = "If you plan to print a CD Insert Cover, Tray, Round Label or Transparency and imag" +
				"es are reasonably large, do one at a time to avoid waiting for the loading of al" +
				"l catalogue images.";
			// 
			// frmPrint
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(744, 468);
			this.Controls.Add(this.pnlReport);
			this.Controls.Add(this.pnlBottom);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmPrint";
			this.Text = "Labels";
			this.Load += new System.EventHandler(this.frmPrint_Load);
			this.Closed += new System.EventHandler(this.frmPrint_Closed);
			this.pnlBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnPrevious)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnNext)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnPrint)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnHelp)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			this.pnlReport.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Queues a file for printing; the order of adding is the order the pages come out on
		/// transfer sheets, since docPrint_PrintPage walks FileList by index.
		/// </summary>
		public void AddFile(File objFile)
		{
			this.FileList.Add(objFile);
		}

		/// <summary>
		/// Checks that there is something to print, builds the shared id query, then sets up either
		/// report mode or label mode.
		/// </summary>
		private void frmPrint_Load(object sender, System.EventArgs e)
		{
			// Each field flagged with Report adds one to the count; for example, sAttribute1 and
			// iAttribute2 flagged gives 2. The count only decides whether anything can be printed
			// here.
			if (((Field)ActiveCatalog.Fields["sAttribute1"]).Report)
				intColumns++;
			
			if (((Field)ActiveCatalog.Fields["sAttribute2"]).Report)
				intColumns++;
			
			if (((Field)ActiveCatalog.Fields["sAttribute3"]).Report)
				intColumns++;
			
			if (((Field)ActiveCatalog.Fields["sAttribute4"]).Report)
				intColumns++;

			if (((Field)ActiveCatalog.Fields["sAttribute5"]).Report)
				intColumns++;
			
			if (((Field)ActiveCatalog.Fields["sAttribute6"]).Report)
				intColumns++;

			if (((Field)ActiveCatalog.Fields["iAttribute1"]).Report)
				intColumns++;
			
			if (((Field)ActiveCatalog.Fields["iAttribute2"]).Report)
				intColumns++;
			
			if (((Field)ActiveCatalog.Fields["iAttribute3"]).Report)
				intColumns++;
			
			if (((Field)ActiveCatalog.Fields["iAttribute4"]).Report)
				intColumns++;

			if (((Field)ActiveCatalog.Fields["mAttribute1"]).Report)
				intColumns++;
			
			if (((Field)ActiveCatalog.Fields["mAttribute2"]).Report)
				intColumns++;

			if (((Field)ActiveCatalog.Fields["bAttribute1"]).Report)
				intColumns++;
			
			if (((Field)ActiveCatalog.Fields["bAttribute2"]).Report)
				intColumns++;

			if (((Field)ActiveCatalog.Fields["dAttribute1"]).Report)
				intColumns++;
			
			if (((Field)ActiveCatalog.Fields["dAttribute2"]).Report)
				intColumns++;

			if (((Field)ActiveCatalog.Fields["xAttribute1"]).Report)
				intColumns++;

			// With no reporting fields there is nothing to show, so the user is told and the form
			// closes; the return keeps the rest of Load from running on a closing form.
			if (intColumns == 0)
			{
				if (this.IsReport)
					MessageBox.Show("There are no report fields selected for printing a report. Please select the data fields to print in the report from the Catalogue Properties window before attempting to print the report, and retry.", "Error occured while loading report", MessageBoxButtons.OK, MessageBoxIcon.Information);
				else
					MessageBox.Show("There are no report fields selected for printing labels. Please select the data fields to print in the report from the Catalogue Properties window before attempting to print the report, and retry.", "Error occured while loading labels report", MessageBoxButtons.OK, MessageBoxIcon.Information);
				// Closed once the window is up: Mono cannot show a form that closed in its Load.
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}
			
			
			// The query below needs at least one id in its list, so an empty selection closes the
			// form before the query is built.
			if (this.FileList.Count == 0)
			{
				if (this.IsReport)
					MessageBox.Show("There are no images selected for printing a report. Please select one or more images in the Catalogue before attempting to print the report, and retry.", "Error occured while loading report", MessageBoxButtons.OK, MessageBoxIcon.Information);
				else
					MessageBox.Show("There are no images selected for printing labels. Please select one or more images in the Catalogue before attempting to print the labels, and retry.", "Error occured while loading labels report", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}
			
			// Builds an IN list from every queued id; for example, ids 4, 9 and 12 give select *
			// from fil_files where fil_id in (4, 9, 12).
			this.strSelect = "select * from fil_files where fil_id in (";
			foreach (File objFile in this.FileList)
				this.strSelect = this.strSelect + objFile.fil_id.ToString() + ", ";
			
			// Drops the comma and space left after the last id by the loop.
			this.strSelect = this.strSelect.Substring(0, this.strSelect.Length - 2);
			this.strSelect += ")";
			
			// Report mode hides the label list, the preview control and the tip, then binds the
			// full report at once. Label mode leaves all loading to the drop-down handler.
			if (this.IsReport)
			{
				this.drpLabelsType.Visible = false;
				
				this.ctlPrintPreview.Enabled = false;
				this.ctlPrintPreview.Visible = false;
				
				this.lblMessage.Visible = false;
				
				this.Text = "Report";
				
				// Initialize a new instance of the Report Class to create the Report.
				Cataloguer.Reports.Report crReport = new Cataloguer.Reports.Report();
				
				// Declare a new collection of Parameter fields.
				// Pass a reference to the new collection to the Report ParameterFields collection.
				ParameterFieldDefinitions crParameterFieldDefinitions = crReport.DataDefinition.ParameterFields;

				// The full report gets the catalogue name, the friendly name of every field, the
				// TotalFields count and up to 17 Field parameters.
				this.AddReportParameters(crParameterFieldDefinitions, true, true, true, 17);
				
				// Fills the fil_files table of the typed dataset with the selected rows; the
				// report then reads from this dataset through SetDataSource.
				OleDbDataAdapter objAttributes = new OleDbDataAdapter(strSelect, this.ActiveCatalog.Conn);
				Cataloguer.Reports.DataSets.Cataloguer dsAttributes = new Cataloguer.Reports.DataSets.Cataloguer();
				objAttributes.Fill(dsAttributes, "fil_files");
				
				crReport.SetDataSource(dsAttributes);
				crReport.SetDatabaseLogon("", "");

				this.ReportViewer.ReportSource = crReport;
			}
			else
			{
				// Setting the index raises SelectedIndexChanged, which loads the first label
				// layout.
				this.drpLabelsType.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Closing from here also runs frmPrint_Closed, which resets the owner's flag.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Runs on every close path, including the early closes in frmPrint_Load, so the catalogue
		/// form always learns the print window is gone.
		/// </summary>
		private void frmPrint_Closed(object sender, System.EventArgs e)
		{
			CatalogForm.PrintFormIsOpen = false;
		}

		/// <summary>
		/// Rebuilds the shown layout each time the label type changes. The indexes follow the order
		/// of the items in drpLabelsType: 0 to 5 are Crystal layouts shown in ReportViewer, and 6
		/// is the per-page transfer-sheet preview.
		/// </summary>
		private void drpLabelsType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Every layout but the transfer sheet uses ReportViewer, so the preview control and
			// its paging buttons are hidden and the viewer is shown again.
			if (this.drpLabelsType.SelectedIndex != 6)
			{
				this.ctlPrintPreview.Hide();
				
				this.btnPrint.Hide();
				this.btnNext.Hide();
				this.btnPrevious.Hide();
				
				this.ReportViewer.Show();
			}
			
			// The dataset is filled for every choice, including index 6, which does not bind it to
			// anything.
			OleDbDataAdapter objAttributes = new OleDbDataAdapter(strSelect, this.ActiveCatalog.Conn);
			Cataloguer.Reports.DataSets.Cataloguer dsAttributes = new Cataloguer.Reports.DataSets.Cataloguer();
			objAttributes.Fill(dsAttributes, "fil_files");
			
			// Initialize a new instance of the AddressLabels Report Class.
			// Declare a new collection of Parameter fields.
			// Pass a reference to the new collections to the AddressLabels ParameterFields collection.
			// Call AddReportParameters to add the ReportParameters 
			// Assign the source to the Report Viewer
			if (this.drpLabelsType.SelectedIndex == 0)
			{
				Cataloguer.Reports.AddressLabels crReport = new Cataloguer.Reports.AddressLabels();
				ParameterFieldDefinitions crParameterFieldDefinitions = crReport.DataDefinition.ParameterFields;
				// Address labels take up to 5 field names and no catalogue name, friendly names or
				// total.
				this.AddReportParameters(crParameterFieldDefinitions, false, false, false, 5);
				crReport.SetDataSource(dsAttributes);
				crReport.SetDatabaseLogon("", "");
				this.ReportViewer.ReportSource = crReport;
			}
			else if (this.drpLabelsType.SelectedIndex == 1)
			{
				Cataloguer.Reports.LeverArchLabels crReport = new Cataloguer.Reports.LeverArchLabels();
				ParameterFieldDefinitions crParameterFieldDefinitions = crReport.DataDefinition.ParameterFields;
				// Lever arch labels take up to 6 field names.
				this.AddReportParameters(crParameterFieldDefinitions, false, false, false, 6);
				crReport.SetDataSource(dsAttributes);
				crReport.SetDatabaseLogon("", "");
				this.ReportViewer.ReportSource = crReport;
			}
			else if (this.drpLabelsType.SelectedIndex == 2)
			{
				// frmPatient stays shown while the images are loaded into the dataset and is
				// closed once the report is bound.
				frmPatient frmTemp = new frmPatient();
				frmTemp.Show();
				
				Cataloguer.Reports.CDCasesCover crReport = new Cataloguer.Reports.CDCasesCover();
				ParameterFieldDefinitions crParameterFieldDefinitions = crReport.DataDefinition.ParameterFields;
				this.AddReportParameters(crParameterFieldDefinitions, false, false, false, 5);
				// AddImages must run before SetDataSource so that the fil_bitmaps table already
				// holds the pictures when the report binds to the dataset.
				this.AddImages(ref dsAttributes);
				crReport.SetDataSource(dsAttributes);
				crReport.SetDatabaseLogon("", "");
				this.ReportViewer.ReportSource = crReport;
				
				frmTemp.Close();
				frmTemp = null;
			}
			else if (this.drpLabelsType.SelectedIndex == 3)
			{
				// Same steps as the cover layout, with the tray report and up to 5 field names.
				frmPatient frmTemp = new frmPatient();
				frmTemp.Show();
				
				Cataloguer.Reports.CDCasesTray crReport = new Cataloguer.Reports.CDCasesTray();
				ParameterFieldDefinitions crParameterFieldDefinitions = crReport.DataDefinition.ParameterFields;
				this.AddReportParameters(crParameterFieldDefinitions, false, false, false, 5);
				this.AddImages(ref dsAttributes);
				crReport.SetDataSource(dsAttributes);
				crReport.SetDatabaseLogon("", "");
				this.ReportViewer.ReportSource = crReport;
				
				frmTemp.Close();
				frmTemp = null;
			}
			else if (this.drpLabelsType.SelectedIndex == 4)
			{
				Cataloguer.Reports.Slides crReport = new Cataloguer.Reports.Slides();
				ParameterFieldDefinitions crParameterFieldDefinitions = crReport.DataDefinition.ParameterFields;
				// Slide labels take only 2 field names and no images.
				this.AddReportParameters(crParameterFieldDefinitions, false, false, false, 2);
				crReport.SetDataSource(dsAttributes);
				crReport.SetDatabaseLogon("", "");
				this.ReportViewer.ReportSource = crReport;
			}
			else if (this.drpLabelsType.SelectedIndex == 5)
			{
				// The full face label layout loads images like the cover and tray layouts, with up
				// to 5 field names.
				frmPatient frmTemp = new frmPatient();
				frmTemp.Show();
				
				Cataloguer.Reports.CDLabels crReport = new Cataloguer.Reports.CDLabels();
				ParameterFieldDefinitions crParameterFieldDefinitions = crReport.DataDefinition.ParameterFields;
				this.AddReportParameters(crParameterFieldDefinitions, false, false, false, 5);
				this.AddImages(ref dsAttributes);
				crReport.SetDataSource(dsAttributes);
				crReport.SetDatabaseLogon("", "");
				this.ReportViewer.ReportSource = crReport;
				
				frmTemp.Close();
				frmTemp = null;
			}
			else if (this.drpLabelsType.SelectedIndex == 6)
			{
				// frmPatient is shown and closed at once here, since this choice loads no images
				// up front; images are read page by page while printing.
				frmPatient frmTemp = new frmPatient();
				frmTemp.Show();

                frmTemp.Close();
				frmTemp = null;
				
				// Transfer sheets swap ReportViewer for the print preview control, which renders
				// docPrint through docPrint_PrintPage, and show the Print, Next and Previous
				// buttons.
				this.ReportViewer.Hide();
				
				this.ctlPrintPreview.Show();
				
				this.btnPrint.Show();
				this.btnNext.Show();
				this.btnPrevious.Show();
				
				this.WindowState = FormWindowState.Normal;
			}
		}

		/// <summary>
		/// Sets one Crystal parameter to a single string. The value list is taken from the
		/// definition's CurrentValues, a new discrete value holding Value is added to it, and
		/// ApplyCurrentValues stores the list back on the definition.
		/// </summary>
		private void AddReportParameter(string Value, ParameterFieldDefinition crParamFieldDefinition, ParameterValues crParamValues, ParameterDiscreteValue crParamDiscreteValue)
		{
			crParamValues = crParamFieldDefinition.CurrentValues;

			crParamDiscreteValue = new ParameterDiscreteValue();
			crParamDiscreteValue.Value = Value;
			crParamValues.Add(crParamDiscreteValue);

			crParamFieldDefinition.ApplyCurrentValues(crParamValues);
		}
		
		/// <summary>
		/// Fills the report parameters and returns how many field names were passed. Field1 to
		/// FieldN get the FieldName of each field flagged Report, in the fixed order sAttribute1 to
		/// 6, iAttribute1 to 4, mAttribute1 to 2, bAttribute1 to 2, dAttribute1 to 2, then
		/// xAttribute1, stopping once MaxFields names are placed. The remaining slots up to
		/// MaxFields are blanked, so every FieldN up to MaxFields gets a value.
		/// </summary>
		private int AddReportParameters(ParameterFieldDefinitions crParamFieldDefinitions, bool AddName, bool AddFriendlyNames, bool AddTotal, int MaxFields)
		{
			// Each parameter reuses slot 0 of these arrays in turn.
			ParameterFieldDefinition[] crParamFieldDefinition = new ParameterFieldDefinition[18];
			ParameterValues[] crParamValues = new ParameterValues[18];
			ParameterDiscreteValue[] crParamDiscreteValue = new ParameterDiscreteValue[18];
			
			// The report's CatalogueName parameter gets the catalogue's Name.
			if (AddName)
			{
				crParamFieldDefinition[0] = crParamFieldDefinitions["CatalogueName"];
				this.AddReportParameter(this.ActiveCatalog.Name, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			// Every field's FriendlyName goes to the report parameter named after that field,
			// whether or not the field is flagged for reporting.
			if (AddFriendlyNames)
			{
				crParamFieldDefinition[0] = crParamFieldDefinitions["sAttribute1"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute1"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["sAttribute2"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute2"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0],  crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["sAttribute3"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute3"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["sAttribute4"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute4"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["sAttribute5"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute5"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["sAttribute6"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute6"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["iAttribute1"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["iAttribute1"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["iAttribute2"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["iAttribute2"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["iAttribute3"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["iAttribute3"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["iAttribute4"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["iAttribute4"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["mAttribute1"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["mAttribute1"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["mAttribute2"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["mAttribute2"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["bAttribute1"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["bAttribute1"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["bAttribute2"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["bAttribute2"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["dAttribute1"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["dAttribute1"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["dAttribute2"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["dAttribute2"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
				crParamFieldDefinition[0] = crParamFieldDefinitions["xAttribute1"];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["xAttribute1"]).FriendlyName, crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			// FieldCount is both the number of names passed so far and the suffix of the next
			// Field parameter. For example, with sAttribute2 and dAttribute1 flagged and MaxFields
			// 5, Field1 gets sAttribute2's name, Field2 gets dAttribute1's, and Field3 to Field5
			// are blanked.
			int FieldCount = 0;
			
			// The FieldCount < MaxFields test drops flagged fields beyond the layout's capacity;
			// with MaxFields 2 and four flagged fields, only the first two in this order are
			// printed.
			if (((Field)this.ActiveCatalog.Fields["sAttribute1"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute1"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["sAttribute2"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute2"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["sAttribute3"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute3"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["sAttribute4"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute4"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["sAttribute5"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute5"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}

			if (((Field)this.ActiveCatalog.Fields["sAttribute6"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["sAttribute6"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}

			if (((Field)this.ActiveCatalog.Fields["iAttribute1"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["iAttribute1"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["iAttribute2"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["iAttribute2"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["iAttribute3"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["iAttribute3"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["iAttribute4"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["iAttribute4"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["mAttribute1"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["mAttribute1"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["mAttribute2"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["mAttribute2"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["bAttribute1"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["bAttribute1"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["bAttribute2"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["bAttribute2"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["dAttribute1"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["dAttribute1"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["dAttribute2"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["dAttribute2"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			if (((Field)this.ActiveCatalog.Fields["xAttribute1"]).Report && FieldCount < MaxFields)
			{
				FieldCount++;
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + FieldCount];
				this.AddReportParameter(((Field)this.ActiveCatalog.Fields["xAttribute1"]).FieldName.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			// Blanks the unused slots; when FieldCount already equals MaxFields the loop does not
			// run.
			for (int i = FieldCount + 1; i <= MaxFields; i++)
			{
				crParamFieldDefinition[0] = crParamFieldDefinitions["Field" + i];
				this.AddReportParameter("", crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			
			// TotalFields gets the number of names actually passed, as text.
			if (AddTotal)
			{
				crParamFieldDefinition[0] = crParamFieldDefinitions["TotalFields"];
				this.AddReportParameter(FieldCount.ToString(), crParamFieldDefinition[0], crParamValues[0], crParamDiscreteValue[0]);
			}
			return FieldCount;
		}
		
		/// <summary>
		/// Loads a bitmap for each queued file into the dataset's fil_bitmaps table by staging rows
		/// in the database table of the same name and reading them back. Each existing image file
		/// is converted to BMP, saved to a temp file, read as bytes and inserted. A missing file
		/// gets a row with a null bitmap, so every id still has a row.
		/// </summary>
		private void AddImages(ref Cataloguer.Reports.DataSets.Cataloguer dataSet)
		{
			string strSQL = "select * from fil_bitmaps where fil_id in (";
			
			foreach (File objFile in this.FileList)
			{
				if (System.IO.File.Exists(objFile.FileName))
				{
					// The temp name includes fil_id, so each file gets its own BMP in the system's
					// temporary folder.
					string bmpFileName = Path.Combine(Path.GetTempPath(), "NORRALIN_Cataloguer_" + objFile.fil_id + ".bmp");
					// Loading into a Bitmap and saving it as BMP turns whatever format the source
					// has into BMP bytes.
					Bitmap objThumbnail = new Bitmap(objFile.FileName);
					objThumbnail.Save(bmpFileName, ImageFormat.Bmp);
					objThumbnail.Dispose();
					
					FileStream fsStream = new FileStream(bmpFileName, FileMode.Open, FileAccess.Read);
					
					int intSize = 0;
					// The whole temp file is read into one buffer sized from the stream length.
					intSize = (int)fsStream.Length;
					byte[] data = new byte[intSize];
					
					fsStream.Read(data, 0, Convert.ToInt32(intSize));
					
					//Inserts the image into the DB
					OleDbCommand strCom = new OleDbCommand("insert into " + "fil_bitmaps" + " (fil_id, fil_bitmap) values (" + objFile.fil_id + ", ?)", this.ActiveCatalog.Conn);
					
					// The bytes go in through the positional ? placeholder; OLE DB matches
					// parameters by position, not by name.
					OleDbParameter oleDbParam = new OleDbParameter("@fil_bitmap", OleDbType.Binary);
					oleDbParam.Value = data;
					strCom.Parameters.Add(oleDbParam);
					strCom.ExecuteNonQuery();
					
					fsStream.Close();
					fsStream = null;
					
					// The temp file is removed once its bytes are in the database.
					System.IO.File.Delete(bmpFileName);
					
					strSQL = strSQL + objFile.fil_id.ToString() + ", ";
				}
				else
				{
					// Missing files still get a row, with a null bitmap, so the id list and the
					// report rows stay in step.
					OleDbCommand strCom = new OleDbCommand("insert into " + "fil_bitmaps" + " (fil_id, fil_bitmap) values (" + objFile.fil_id + ", null)", this.ActiveCatalog.Conn);
					
					strCom.ExecuteNonQuery();
					strSQL = strSQL + objFile.fil_id.ToString() + ", ";
				}
				
			}
			// Drops the comma and space left after the last id.
			strSQL = strSQL.Substring(0, strSQL.Length - 2);
			strSQL += ")";
			
			OleDbDataAdapter objAttributes = new OleDbDataAdapter(strSQL, this.ActiveCatalog.Conn);
			// Fills fil_bitmaps in the typed dataset with the staged rows for these ids.
			objAttributes.Fill(dataSet, "fil_bitmaps");
			
			// Clears the whole staging table after reading, so the next call starts with no
			// leftover rows.
			OleDbCommand strEmpty = new OleDbCommand("delete from fil_bitmaps", this.ActiveCatalog.Conn);
			strEmpty.ExecuteNonQuery();
			
		}

		/// <summary>
		/// Resets the preview page and both counters so printing starts from the first image, then
		/// prints only if the user confirms the print dialog.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			this.ctlPrintPreview.StartPage = 0;
			this.intFileListCounter = 0;
			this.intTotalPages = 0;
			this.dlgPrint.Document = docPrint;
			// Mono's preview control leaves the document printing into a preview, so the printer's
			// controller is set again.
			this.docPrint.PrintController = new PrintControllerWithStatusDialog(new StandardPrintController());
			if (this.dlgPrint.ShowDialog() == DialogResult.OK)
				this.docPrint.Print();
		}

		/// <summary>
		/// Moves the preview one page forward while StartPage is below the last page index counted
		/// by docPrint_PrintPage; for example, with intTotalPages at 3, pages 0 to 2 can be
		/// reached.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (this.ctlPrintPreview.StartPage < (this.intTotalPages - 1))
			{
				this.ctlPrintPreview.StartPage++;
			}
			else
			{
				MessageBox.Show(this, "This is the last page.", "Labels", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Steps the preview back a page and stops at page 0.
		/// </summary>
		private void btnPrevious_Click(object sender, System.EventArgs e)
		{
			if (this.ctlPrintPreview.StartPage > 0)
			{
				this.ctlPrintPreview.StartPage--;
			}
			else
			{
				MessageBox.Show(this, "This is the first page.", "Labels", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Draws one queued image per page, halving it until it fits the page and then centring it.
		/// While HasMorePages is true, the print system calls this again for the next image.
		/// </summary>
		private void docPrint_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Returns the preview control to its first page each time a page is drawn.
			this.ctlPrintPreview.StartPage = 0;
			
			Bitmap objBitmap;
			// A missing image file is replaced by a placeholder picture from the program's folder,
			// so every queued file still gets a page.
			if (System.IO.File.Exists(((File)this.FileList[this.intFileListCounter]).FileName))
				objBitmap = new Bitmap(((File)this.FileList[this.intFileListCounter]).FileName);
			else
				objBitmap = new Bitmap(NoImage.FileName);
			
			int intWidth = objBitmap.Width;
			int intHeight = objBitmap.Height;
			
			int intAvailableWidth = e.PageBounds.Width;
			int intAvailableHeight = e.PageBounds.Height;
			// Halves both sides together, keeping the shape close to the original; for example,
			// 3000x2000 on an 850x1100 page becomes 1500x1000, then 750x500, which fits. Integer
			// division rounds each half down.
			while ((intWidth > intAvailableWidth) || (intHeight > intAvailableHeight))
			{
				intWidth = intWidth / 2;
				intHeight = intHeight / 2;
			}
			
			// The offsets stay at 0 on any axis where the image already fills the page.
			int xCord = 0;
			int yCord = 0;
			
			// Centres the image on each axis; for example, 750 wide on 850 gives x = 50, and 500
			// high on 1100 gives y = 300.
			if (intWidth < intAvailableWidth)
				xCord = (intAvailableWidth - intWidth) / 2;
			if (intHeight < intAvailableHeight)
				yCord = (intAvailableHeight - intHeight) / 2;
			
			e.Graphics.DrawImage(objBitmap, xCord, yCord, intWidth, intHeight);
			objBitmap.Dispose();
			
			this.intFileListCounter++;
			this.intTotalPages++;
			
			// The counter goes back to 0 after the last image, so a later rendering starts again
			// with the first file.
			if (this.intFileListCounter < this.FileList.Count)
			{
				e.HasMorePages = true;
			}
			else
			{
				this.intFileListCounter = 0;
				e.HasMorePages = false;
			}
		}

		/// <summary>
		/// Opens the Printing topic of the help file stored under the system directory.
		/// </summary>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Display the contents of a Help file
			Help.ShowHelp(this, System.Environment.SystemDirectory + "\\NORRALIN\\Cataloguer\\NORRALIN Cataloguer.chm", "Printing.htm");
		}

	}
}
