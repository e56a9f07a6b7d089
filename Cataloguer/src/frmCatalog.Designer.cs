/*
 * Builds the catalogue window's controls, menus and toolbar commands, and wires their events to
 * the form's handlers.
 */
namespace Cataloguer
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;
	using CrystalDecisions.Shared;
	using CrystalDecisions.Windows;
	using CrystalDecisions.CrystalReports.Engine;
	using System.Timers;
	using System.Drawing.Printing; 
	using Microsoft.VisualBasic.Compatibility;

	public partial class frmCatalog : System.Windows.Forms.Form
	{
		/// <summary>
		/// The reload timer's SynchronizingObject makes its Elapsed handler run on the form's UI
		/// thread.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCatalog));
			this.lvImages = new System.Windows.Forms.ListView();
			this.ctxImages = new System.Windows.Forms.ContextMenu();
			this.mnuRemoveFromCatalogue = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.mnuViewImage = new System.Windows.Forms.MenuItem();
			this.mnuSlideShow = new System.Windows.Forms.MenuItem();
			this.mnuThumbnailSize = new System.Windows.Forms.MenuItem();
			this.mnuXSmall = new System.Windows.Forms.MenuItem();
			this.mnuSmall = new System.Windows.Forms.MenuItem();
			this.mnuNormal = new System.Windows.Forms.MenuItem();
			this.mnuLarge = new System.Windows.Forms.MenuItem();
			this.mnuXLarge = new System.Windows.Forms.MenuItem();
			this.mnuPrintImage = new System.Windows.Forms.MenuItem();
			this.mnuExportToFolder = new System.Windows.Forms.MenuItem();
			this.mnuEmail = new System.Windows.Forms.MenuItem();
			this.mnuPrintLabel = new System.Windows.Forms.MenuItem();
			this.ImageList = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.mnuInputPanel = new System.Windows.Forms.ContextMenu();
			this.mnuEditInputPanel = new System.Windows.Forms.MenuItem();
			this.drpRating = new DataDynamics.SharpUI.Input.UiComboBox();
			this.l_xAttribute1 = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnSave = new DataDynamics.SharpUI.Input.UiButton();
			this.btnCancelChanges = new DataDynamics.SharpUI.Input.UiButton();
			this.cCategory = new System.Windows.Forms.ComboBox();
			this.t_mAttribute1 = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			this.d_dAttribute1 = new System.Windows.Forms.DateTimePicker();
			this.t_sAttribute1 = new System.Windows.Forms.TextBox();
			this.t_sAttribute2 = new System.Windows.Forms.TextBox();
			this.t_sAttribute3 = new System.Windows.Forms.TextBox();
			this.t_sAttribute4 = new System.Windows.Forms.TextBox();
			this.c_bAttribute1 = new System.Windows.Forms.CheckBox();
			this.c_bAttribute2 = new System.Windows.Forms.CheckBox();
			this.l_sAttribute1 = new System.Windows.Forms.Label();
			this.l_sAttribute2 = new System.Windows.Forms.Label();
			this.l_sAttribute3 = new System.Windows.Forms.Label();
			this.l_sAttribute4 = new System.Windows.Forms.Label();
			this.l_iAttribute1 = new System.Windows.Forms.Label();
			this.l_iAttribute2 = new System.Windows.Forms.Label();
			this.l_iAttribute3 = new System.Windows.Forms.Label();
			this.l_iAttribute4 = new System.Windows.Forms.Label();
			this.l_mAttribute1 = new System.Windows.Forms.Label();
			this.l_mAttribute2 = new System.Windows.Forms.Label();
			this.l_bAttribute1 = new System.Windows.Forms.Label();
			this.l_bAttribute2 = new System.Windows.Forms.Label();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.l_dAttribute2 = new System.Windows.Forms.Label();
			this.l_dAttribute1 = new System.Windows.Forms.Label();
			this.d_dAttribute2 = new System.Windows.Forms.DateTimePicker();
			this.t_mAttribute2 = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			this.t_iAttribute1 = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			this.t_iAttribute2 = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			this.t_iAttribute3 = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			this.t_iAttribute4 = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cSubCategory = new System.Windows.Forms.ComboBox();
			this.t_sAttribute6 = new System.Windows.Forms.TextBox();
			this.l_sAttribute6 = new System.Windows.Forms.Label();
			this.t_sAttribute5 = new System.Windows.Forms.TextBox();
			this.l_sAttribute5 = new System.Windows.Forms.Label();
			this.ibImageBrowser = new Cataloguer.Components.ImageBrowser(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.pTop = new System.Windows.Forms.Panel();
			this.lblTitle = new DataDynamics.SharpUI.Input.UiLabel();
			this.pFill = new System.Windows.Forms.Panel();
			this.pImages = new System.Windows.Forms.Panel();
			this.splitter4 = new System.Windows.Forms.Splitter();
			this.pLeft = new System.Windows.Forms.Panel();
			this.pCriteria = new System.Windows.Forms.Panel();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnFind = new System.Windows.Forms.Button();
			this.cAnd2 = new System.Windows.Forms.CheckBox();
			this.tCrit1 = new System.Windows.Forms.TextBox();
			this.cOperator1 = new System.Windows.Forms.ComboBox();
			this.cField1 = new System.Windows.Forms.ComboBox();
			this.cFindCategory = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.cFindSubCategory = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cField2 = new System.Windows.Forms.ComboBox();
			this.tCrit2 = new System.Windows.Forms.TextBox();
			this.cOperator2 = new System.Windows.Forms.ComboBox();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cAnd1 = new System.Windows.Forms.CheckBox();
			this.tvCats = new System.Windows.Forms.TreeView();
			this.ctxTree = new System.Windows.Forms.ContextMenu();
			this.mnuRefresh = new System.Windows.Forms.MenuItem();
			this.mnuRemoveCategory = new System.Windows.Forms.MenuItem();
			this.mnuPrintReport = new System.Windows.Forms.MenuItem();
			this.mnuTVExportToFolder = new System.Windows.Forms.MenuItem();
			this.mnuTVEmail = new System.Windows.Forms.MenuItem();
			this.mnuLabels = new System.Windows.Forms.MenuItem();
			this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.uiToolbarManager1 = new DataDynamics.SharpUI.Toolbars.UiToolbarManager();
			this.menubar1 = new DataDynamics.SharpUI.Toolbars.Menubar();
			this.File = new DataDynamics.SharpUI.Toolbars.PopupTool();
			this.popupMenu1 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
			this.btnSaveAsHTML = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cmdSaveAsHTML = new DataDynamics.SharpUI.Toolbars.Command();
			this.Edit = new DataDynamics.SharpUI.Toolbars.PopupTool();
			this.popupMenu2 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
			this.btnFindPictures = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cmdFindPictures = new DataDynamics.SharpUI.Toolbars.Command();
			this.Tools = new DataDynamics.SharpUI.Toolbars.PopupTool();
			this.popupMenu3 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
			this.btnCatalogueProperties = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cCatalogueProperties = new DataDynamics.SharpUI.Toolbars.Command();
			this.btnPrintReport = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cPrintReport = new DataDynamics.SharpUI.Toolbars.Command();
			this.btnExportToFolder = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cExportToFolder = new DataDynamics.SharpUI.Toolbars.Command();
			this.btnEmail = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cEmail = new DataDynamics.SharpUI.Toolbars.Command();
			this.btnLabels = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cLabels = new DataDynamics.SharpUI.Toolbars.Command();
			this.View = new DataDynamics.SharpUI.Toolbars.PopupTool();
			this.popupMenu4 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
			this.btnRefreshCatalogue = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cRefreshCatalogue = new DataDynamics.SharpUI.Toolbars.Command();
			this.bViewSlideShow = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cSlideShow = new DataDynamics.SharpUI.Toolbars.Command();
			this.Catalogue = new DataDynamics.SharpUI.Toolbars.Toolbar();
			this.btnViewCatalogueProperties = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.btnGenerateHTMLCatalogue = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.btnSearch = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.btnViewSlideshow = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.btnPrintReportButton = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.btnExportToFolderButton = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.btnEmailButton = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.btnLabelsButton = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.dockTop1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockRight1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockBottom1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockLeft1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.tReloadTree = new System.Timers.Timer();
			this.ImagePrintDocument = new System.Drawing.Printing.PrintDocument();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.drpRating)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancelChanges)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t_mAttribute1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t_mAttribute2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t_iAttribute1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t_iAttribute2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t_iAttribute3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.t_iAttribute4)).BeginInit();
			this.pTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			this.pFill.SuspendLayout();
			this.pImages.SuspendLayout();
			this.pLeft.SuspendLayout();
			this.pCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tReloadTree)).BeginInit();
			this.SuspendLayout();
			// 
			// lvImages
			// 
			this.lvImages.ContextMenu = this.ctxImages;
			this.lvImages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvImages.LargeImageList = this.ImageList;
			this.lvImages.Location = new System.Drawing.Point(0, 0);
			this.lvImages.Name = "lvImages";
			this.lvImages.Size = new System.Drawing.Size(423, 126);
			this.lvImages.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.lvImages.TabIndex = 0;
			this.lvImages.Visible = false;
			this.lvImages.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lvImages_MouseDown);
			this.lvImages.DoubleClick += new System.EventHandler(this.lvImages_DoubleClick);
			this.lvImages.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvImages_ItemDrag);
			this.lvImages.SelectedIndexChanged += new System.EventHandler(this.lvImages_SelectedIndexChanged);
			// 
			// ctxImages
			// 
			this.ctxImages.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																									this.mnuRemoveFromCatalogue,
																																									this.mnuView,
																																									this.mnuPrintImage,
																																									this.mnuExportToFolder,
																																									this.mnuEmail,
																																									this.mnuPrintLabel});
			this.ctxImages.Popup += new System.EventHandler(this.ctxImages_Popup);
			// 
			// mnuRemoveFromCatalogue
			// 
			this.mnuRemoveFromCatalogue.Index = 0;
			this.mnuRemoveFromCatalogue.Text = "&Remove from catalogue";
			this.mnuRemoveFromCatalogue.Click += new System.EventHandler(this.mnuRemoveFromCatalogue_Click);
			// 
			// mnuView
			// 
			this.mnuView.Index = 1;
			this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																							 this.mnuViewImage,
																																							 this.mnuSlideShow,
																																							 this.mnuThumbnailSize});
			this.mnuView.Text = "&View";
			// 
			// mnuViewImage
			// 
			this.mnuViewImage.Index = 0;
			this.mnuViewImage.Text = "&View image";
			this.mnuViewImage.Click += new System.EventHandler(this.mnuViewImage_Click);
			// 
			// mnuSlideShow
			// 
			this.mnuSlideShow.Index = 1;
			this.mnuSlideShow.Text = "&Slide show";
			this.mnuSlideShow.Click += new System.EventHandler(this.mnuSlideShow_Click);
			// 
			// mnuThumbnailSize
			// 
			this.mnuThumbnailSize.Index = 2;
			this.mnuThumbnailSize.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																										 this.mnuXSmall,
																																										 this.mnuSmall,
																																										 this.mnuNormal,
																																										 this.mnuLarge,
																																										 this.mnuXLarge});
			this.mnuThumbnailSize.Text = "Thumbnail Size";
			// 
			// mnuXSmall
			// 
			this.mnuXSmall.Index = 0;
			this.mnuXSmall.Text = "Extra Small";
			this.mnuXSmall.Click += new System.EventHandler(this.mnuXSmall_Click);
			// 
			// mnuSmall
			// 
			this.mnuSmall.Index = 1;
			this.mnuSmall.Text = "Small";
			this.mnuSmall.Click += new System.EventHandler(this.mnuSmall_Click);
			// 
			// mnuNormal
			// 
			this.mnuNormal.Index = 2;
			this.mnuNormal.Text = "Normal";
			this.mnuNormal.Click += new System.EventHandler(this.mnuNormal_Click);
			// 
			// mnuLarge
			// 
			this.mnuLarge.Index = 3;
			this.mnuLarge.Text = "Large";
			this.mnuLarge.Click += new System.EventHandler(this.mnuLarge_Click);
			// 
			// mnuXLarge
			// 
			this.mnuXLarge.Index = 4;
			this.mnuXLarge.Text = "Extra Large";
			this.mnuXLarge.Click += new System.EventHandler(this.mnuXLarge_Click);
			// 
			// mnuPrintImage
			// 
			this.mnuPrintImage.Index = 2;
			this.mnuPrintImage.Text = "Print &Image";
			this.mnuPrintImage.Click += new System.EventHandler(this.mnuPrintImage_Click);
			// 
			// mnuExportToFolder
			// 
			this.mnuExportToFolder.Index = 3;
			this.mnuExportToFolder.Text = "E&xport to Folder";
			this.mnuExportToFolder.Click += new System.EventHandler(this.mnuExportToFolder_Click);
			// 
			// mnuEmail
			// 
			this.mnuEmail.Index = 4;
			this.mnuEmail.Text = "&Email";
			this.mnuEmail.Click += new System.EventHandler(this.mnuEmail_Click);
			// 
			// mnuPrintLabel
			// 
			this.mnuPrintLabel.Index = 5;
			this.mnuPrintLabel.Text = "Print &Label";
			this.mnuPrintLabel.Click += new System.EventHandler(this.mnuPrintLabel_Click);
			// 
			// ImageList
			// 
			this.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ImageList.ImageSize = new System.Drawing.Size(32, 32);
			this.ImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.ContextMenu = this.mnuInputPanel;
			this.panel1.Controls.Add(this.drpRating);
			this.panel1.Controls.Add(this.l_xAttribute1);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.cCategory);
			this.panel1.Controls.Add(this.t_mAttribute1);
			this.panel1.Controls.Add(this.d_dAttribute1);
			this.panel1.Controls.Add(this.t_sAttribute1);
			this.panel1.Controls.Add(this.t_sAttribute2);
			this.panel1.Controls.Add(this.t_sAttribute3);
			this.panel1.Controls.Add(this.t_sAttribute4);
			this.panel1.Controls.Add(this.c_bAttribute1);
			this.panel1.Controls.Add(this.c_bAttribute2);
			this.panel1.Controls.Add(this.l_sAttribute1);
			this.panel1.Controls.Add(this.l_sAttribute2);
			this.panel1.Controls.Add(this.l_sAttribute3);
			this.panel1.Controls.Add(this.l_sAttribute4);
			this.panel1.Controls.Add(this.l_iAttribute1);
			this.panel1.Controls.Add(this.l_iAttribute2);
			this.panel1.Controls.Add(this.l_iAttribute3);
			this.panel1.Controls.Add(this.l_iAttribute4);
			this.panel1.Controls.Add(this.l_mAttribute1);
			this.panel1.Controls.Add(this.l_mAttribute2);
			this.panel1.Controls.Add(this.l_bAttribute1);
			this.panel1.Controls.Add(this.l_bAttribute2);
			this.panel1.Controls.Add(this.dataGrid1);
			this.panel1.Controls.Add(this.l_dAttribute2);
			this.panel1.Controls.Add(this.l_dAttribute1);
			this.panel1.Controls.Add(this.d_dAttribute2);
			this.panel1.Controls.Add(this.t_mAttribute2);
			this.panel1.Controls.Add(this.t_iAttribute1);
			this.panel1.Controls.Add(this.t_iAttribute2);
			this.panel1.Controls.Add(this.t_iAttribute3);
			this.panel1.Controls.Add(this.t_iAttribute4);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.cSubCategory);
			this.panel1.Controls.Add(this.t_sAttribute6);
			this.panel1.Controls.Add(this.l_sAttribute6);
			this.panel1.Controls.Add(this.t_sAttribute5);
			this.panel1.Controls.Add(this.l_sAttribute5);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 208);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(699, 349);
			this.panel1.TabIndex = 1;
			this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint_1);
			// 
			// mnuInputPanel
			// 
			this.mnuInputPanel.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																									this.mnuEditInputPanel});
			this.mnuInputPanel.Popup += new System.EventHandler(this.mnuInputPanel_Popup);
			// 
			// mnuEditInputPanel
			// 
			this.mnuEditInputPanel.Index = 0;
			this.mnuEditInputPanel.Text = "&Edit input panel";
			this.mnuEditInputPanel.Click += new System.EventHandler(this.mnuEditInputPanel_Click);
			// 
			// drpRating
			// 
			this.drpRating.Items.AddRange(new DataDynamics.SharpUI.Input.UiListItem[] {
																																									new DataDynamics.SharpUI.Input.UiListItem("", null, ((System.Drawing.Bitmap)(resources.GetObject("resource")))),
																																									new DataDynamics.SharpUI.Input.UiListItem("", null, ((System.Drawing.Bitmap)(resources.GetObject("resource1")))),
																																									new DataDynamics.SharpUI.Input.UiListItem("", null, ((System.Drawing.Bitmap)(resources.GetObject("resource2")))),
																																									new DataDynamics.SharpUI.Input.UiListItem("", null, ((System.Drawing.Bitmap)(resources.GetObject("resource3")))),
																																									new DataDynamics.SharpUI.Input.UiListItem("", null, ((System.Drawing.Bitmap)(resources.GetObject("resource4")))),
																																									new DataDynamics.SharpUI.Input.UiListItem("", null, ((System.Drawing.Bitmap)(resources.GetObject("resource5"))))});
			this.drpRating.Location = new System.Drawing.Point(460, 6);
			this.drpRating.Name = "drpRating";
			this.drpRating.Size = new System.Drawing.Size(121, 20);
			this.drpRating.TabIndex = 122;
			this.drpRating.SelectedIndexChanged += new System.EventHandler(this.drpRating_SelectedIndexChanged);
			// 
			// l_xAttribute1
			// 
			this.l_xAttribute1.AutoSize = true;
			this.l_xAttribute1.Location = new System.Drawing.Point(363, 6);
			this.l_xAttribute1.Name = "l_xAttribute1";
			this.l_xAttribute1.Size = new System.Drawing.Size(62, 16);
			this.l_xAttribute1.TabIndex = 121;
			this.l_xAttribute1.Text = "xAttribute1;";
			this.l_xAttribute1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
																																				 this.btnSave,
																																				 this.btnCancelChanges});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 298);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(699, 51);
			this.panel2.TabIndex = 10;
			// 
			// btnSave
			// 
			this.btnSave.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.btnSave.Location = new System.Drawing.Point(233, 11);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(99, 26);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "Save";
			this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancelChanges
			// 
			this.btnCancelChanges.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.btnCancelChanges.Location = new System.Drawing.Point(343, 12);
			this.btnCancelChanges.Name = "btnCancelChanges";
			this.btnCancelChanges.Size = new System.Drawing.Size(99, 26);
			this.btnCancelChanges.TabIndex = 7;
			this.btnCancelChanges.Text = "Cancel";
			this.btnCancelChanges.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.btnCancelChanges.Click += new System.EventHandler(this.btnCancelChanges_Click);
			// 
			// cCategory
			// 
			this.cCategory.Location = new System.Drawing.Point(88, 39);
			this.cCategory.Name = "cCategory";
			this.cCategory.Size = new System.Drawing.Size(239, 21);
			this.cCategory.TabIndex = 102;
			this.cCategory.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			this.cCategory.SelectedIndexChanged += new System.EventHandler(this.cCategory_SelectedIndexChanged);
			// 
			// t_mAttribute1
			// 
			this.t_mAttribute1.Location = new System.Drawing.Point(460, 137);
			this.t_mAttribute1.Name = "t_mAttribute1";
			this.t_mAttribute1.Size = new System.Drawing.Size(122, 20);
			this.t_mAttribute1.TabIndex = 113;
			this.t_mAttribute1.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// d_dAttribute1
			// 
			this.d_dAttribute1.Location = new System.Drawing.Point(460, 241);
			this.d_dAttribute1.Name = "d_dAttribute1";
			this.d_dAttribute1.Size = new System.Drawing.Size(137, 20);
			this.d_dAttribute1.TabIndex = 117;
			this.d_dAttribute1.ValueChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// t_sAttribute1
			// 
			this.t_sAttribute1.Location = new System.Drawing.Point(88, 12);
			this.t_sAttribute1.Name = "t_sAttribute1";
			this.t_sAttribute1.Size = new System.Drawing.Size(238, 20);
			this.t_sAttribute1.TabIndex = 101;
			this.t_sAttribute1.Text = "";
			this.t_sAttribute1.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// t_sAttribute2
			// 
			this.t_sAttribute2.Location = new System.Drawing.Point(89, 96);
			this.t_sAttribute2.Name = "t_sAttribute2";
			this.t_sAttribute2.Size = new System.Drawing.Size(236, 20);
			this.t_sAttribute2.TabIndex = 104;
			this.t_sAttribute2.Text = "";
			this.t_sAttribute2.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// t_sAttribute3
			// 
			this.t_sAttribute3.Location = new System.Drawing.Point(90, 123);
			this.t_sAttribute3.Name = "t_sAttribute3";
			this.t_sAttribute3.Size = new System.Drawing.Size(235, 20);
			this.t_sAttribute3.TabIndex = 105;
			this.t_sAttribute3.Text = "";
			this.t_sAttribute3.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// t_sAttribute4
			// 
			this.t_sAttribute4.Location = new System.Drawing.Point(90, 150);
			this.t_sAttribute4.Name = "t_sAttribute4";
			this.t_sAttribute4.Size = new System.Drawing.Size(235, 20);
			this.t_sAttribute4.TabIndex = 106;
			this.t_sAttribute4.Text = "";
			this.t_sAttribute4.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// c_bAttribute1
			// 
			this.c_bAttribute1.Location = new System.Drawing.Point(460, 189);
			this.c_bAttribute1.Name = "c_bAttribute1";
			this.c_bAttribute1.Size = new System.Drawing.Size(16, 20);
			this.c_bAttribute1.TabIndex = 115;
			this.c_bAttribute1.Click += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// c_bAttribute2
			// 
			this.c_bAttribute2.Location = new System.Drawing.Point(460, 215);
			this.c_bAttribute2.Name = "c_bAttribute2";
			this.c_bAttribute2.Size = new System.Drawing.Size(13, 20);
			this.c_bAttribute2.TabIndex = 116;
			this.c_bAttribute2.Click += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// l_sAttribute1
			// 
			this.l_sAttribute1.AutoSize = true;
			this.l_sAttribute1.Location = new System.Drawing.Point(15, 14);
			this.l_sAttribute1.Name = "l_sAttribute1";
			this.l_sAttribute1.Size = new System.Drawing.Size(62, 16);
			this.l_sAttribute1.TabIndex = 5;
			this.l_sAttribute1.Text = "sAttribute1;";
			this.l_sAttribute1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// l_sAttribute2
			// 
			this.l_sAttribute2.AutoSize = true;
			this.l_sAttribute2.Location = new System.Drawing.Point(15, 98);
			this.l_sAttribute2.Name = "l_sAttribute2";
			this.l_sAttribute2.Size = new System.Drawing.Size(65, 16);
			this.l_sAttribute2.TabIndex = 5;
			this.l_sAttribute2.Text = "sAttribute2 ;";
			this.l_sAttribute2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// l_sAttribute3
			// 
			this.l_sAttribute3.AutoSize = true;
			this.l_sAttribute3.Location = new System.Drawing.Point(15, 125);
			this.l_sAttribute3.Name = "l_sAttribute3";
			this.l_sAttribute3.Size = new System.Drawing.Size(62, 16);
			this.l_sAttribute3.TabIndex = 5;
			this.l_sAttribute3.Text = "sAttribute3;";
			this.l_sAttribute3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// l_sAttribute4
			// 
			this.l_sAttribute4.AutoSize = true;
			this.l_sAttribute4.Location = new System.Drawing.Point(15, 152);
			this.l_sAttribute4.Name = "l_sAttribute4";
			this.l_sAttribute4.Size = new System.Drawing.Size(65, 16);
			this.l_sAttribute4.TabIndex = 5;
			this.l_sAttribute4.Text = "sAttribute4 ;";
			this.l_sAttribute4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// l_iAttribute1
			// 
			this.l_iAttribute1.AutoSize = true;
			this.l_iAttribute1.Location = new System.Drawing.Point(363, 32);
			this.l_iAttribute1.Name = "l_iAttribute1";
			this.l_iAttribute1.Size = new System.Drawing.Size(58, 16);
			this.l_iAttribute1.TabIndex = 5;
			this.l_iAttribute1.Text = "iAttribute1;";
			this.l_iAttribute1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// l_iAttribute2
			// 
			this.l_iAttribute2.AutoSize = true;
			this.l_iAttribute2.Location = new System.Drawing.Point(363, 58);
			this.l_iAttribute2.Name = "l_iAttribute2";
			this.l_iAttribute2.Size = new System.Drawing.Size(61, 16);
			this.l_iAttribute2.TabIndex = 5;
			this.l_iAttribute2.Text = "iAttribute2 ;";
			this.l_iAttribute2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// l_iAttribute3
			// 
			this.l_iAttribute3.AutoSize = true;
			this.l_iAttribute3.Location = new System.Drawing.Point(363, 84);
			this.l_iAttribute3.Name = "l_iAttribute3";
			this.l_iAttribute3.Size = new System.Drawing.Size(58, 16);
			this.l_iAttribute3.TabIndex = 5;
			this.l_iAttribute3.Text = "iAttribute3;";
			this.l_iAttribute3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.l_iAttribute3.Click += new System.EventHandler(this.l_iAttribute3_Click);
			// 
			// l_iAttribute4
			// 
			this.l_iAttribute4.AutoSize = true;
			this.l_iAttribute4.Location = new System.Drawing.Point(363, 110);
			this.l_iAttribute4.Name = "l_iAttribute4";
			this.l_iAttribute4.Size = new System.Drawing.Size(58, 16);
			this.l_iAttribute4.TabIndex = 5;
			this.l_iAttribute4.Text = "iAttribute4;";
			this.l_iAttribute4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.l_iAttribute4.Click += new System.EventHandler(this.l_iAttribute4_Click);
			// 
			// l_mAttribute1
			// 
			this.l_mAttribute1.AutoSize = true;
			this.l_mAttribute1.Location = new System.Drawing.Point(363, 136);
			this.l_mAttribute1.Name = "l_mAttribute1";
			this.l_mAttribute1.Size = new System.Drawing.Size(68, 16);
			this.l_mAttribute1.TabIndex = 5;
			this.l_mAttribute1.Text = "mAttribute1 ;";
			this.l_mAttribute1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// l_mAttribute2
			// 
			this.l_mAttribute2.AutoSize = true;
			this.l_mAttribute2.Location = new System.Drawing.Point(363, 162);
			this.l_mAttribute2.Name = "l_mAttribute2";
			this.l_mAttribute2.Size = new System.Drawing.Size(65, 16);
			this.l_mAttribute2.TabIndex = 5;
			this.l_mAttribute2.Text = "mAttribute2;";
			this.l_mAttribute2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// l_bAttribute1
			// 
			this.l_bAttribute1.AutoSize = true;
			this.l_bAttribute1.Location = new System.Drawing.Point(363, 188);
			this.l_bAttribute1.Name = "l_bAttribute1";
			this.l_bAttribute1.Size = new System.Drawing.Size(62, 16);
			this.l_bAttribute1.TabIndex = 5;
			this.l_bAttribute1.Text = "bAttribute1;";
			this.l_bAttribute1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// l_bAttribute2
			// 
			this.l_bAttribute2.AutoSize = true;
			this.l_bAttribute2.Location = new System.Drawing.Point(363, 214);
			this.l_bAttribute2.Name = "l_bAttribute2";
			this.l_bAttribute2.Size = new System.Drawing.Size(62, 16);
			this.l_bAttribute2.TabIndex = 5;
			this.l_bAttribute2.Text = "bAttribute2;";
			this.l_bAttribute2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// dataGrid1
			// 
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid1.Location = new System.Drawing.Point(206, 95);
			this.dataGrid1.Name = "dataGrid1";
			this.dataGrid1.Size = new System.Drawing.Size(3, 0);
			this.dataGrid1.TabIndex = 3;
			// The empty grid takes no focus: Mono's DataGrid fails on leaving focus without a data source.
			this.dataGrid1.Visible = false;
			// 
			// l_dAttribute2
			// 
			this.l_dAttribute2.AutoSize = true;
			this.l_dAttribute2.Location = new System.Drawing.Point(363, 266);
			this.l_dAttribute2.Name = "l_dAttribute2";
			this.l_dAttribute2.Size = new System.Drawing.Size(62, 16);
			this.l_dAttribute2.TabIndex = 5;
			this.l_dAttribute2.Text = "dAttribute2;";
			this.l_dAttribute2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// l_dAttribute1
			// 
			this.l_dAttribute1.AutoSize = true;
			this.l_dAttribute1.Location = new System.Drawing.Point(363, 240);
			this.l_dAttribute1.Name = "l_dAttribute1";
			this.l_dAttribute1.Size = new System.Drawing.Size(62, 16);
			this.l_dAttribute1.TabIndex = 5;
			this.l_dAttribute1.Text = "dAttribute1;";
			this.l_dAttribute1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// d_dAttribute2
			// 
			this.d_dAttribute2.Location = new System.Drawing.Point(460, 267);
			this.d_dAttribute2.Name = "d_dAttribute2";
			this.d_dAttribute2.Size = new System.Drawing.Size(137, 20);
			this.d_dAttribute2.TabIndex = 118;
			this.d_dAttribute2.ValueChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// t_mAttribute2
			// 
			this.t_mAttribute2.Location = new System.Drawing.Point(459, 163);
			this.t_mAttribute2.Name = "t_mAttribute2";
			this.t_mAttribute2.Size = new System.Drawing.Size(122, 20);
			this.t_mAttribute2.TabIndex = 114;
			this.t_mAttribute2.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// t_iAttribute1
			// 
			this.t_iAttribute1.Location = new System.Drawing.Point(460, 33);
			this.t_iAttribute1.Name = "t_iAttribute1";
			this.t_iAttribute1.Size = new System.Drawing.Size(122, 20);
			this.t_iAttribute1.TabIndex = 109;
			this.t_iAttribute1.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			this.t_iAttribute1.ValueChanged += new System.EventHandler(this.t_iAttribute1_ValueChanged);
			// 
			// t_iAttribute2
			// 
			this.t_iAttribute2.Location = new System.Drawing.Point(460, 59);
			this.t_iAttribute2.Name = "t_iAttribute2";
			this.t_iAttribute2.Size = new System.Drawing.Size(122, 20);
			this.t_iAttribute2.TabIndex = 110;
			this.t_iAttribute2.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// t_iAttribute3
			// 
			this.t_iAttribute3.Location = new System.Drawing.Point(460, 85);
			this.t_iAttribute3.Name = "t_iAttribute3";
			this.t_iAttribute3.Size = new System.Drawing.Size(122, 20);
			this.t_iAttribute3.TabIndex = 111;
			this.t_iAttribute3.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			this.t_iAttribute3.ValueChanged += new System.EventHandler(this.t_iAttribute3_ValueChanged);
			// 
			// t_iAttribute4
			// 
			this.t_iAttribute4.Location = new System.Drawing.Point(460, 111);
			this.t_iAttribute4.Name = "t_iAttribute4";
			this.t_iAttribute4.Size = new System.Drawing.Size(122, 20);
			this.t_iAttribute4.TabIndex = 112;
			this.t_iAttribute4.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			this.t_iAttribute4.ValueChanged += new System.EventHandler(this.t_iAttribute4_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 41);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(53, 16);
			this.label1.TabIndex = 5;
			this.label1.Text = "Category:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(15, 69);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Subcategory:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cSubCategory
			// 
			this.cSubCategory.Location = new System.Drawing.Point(88, 67);
			this.cSubCategory.Name = "cSubCategory";
			this.cSubCategory.Size = new System.Drawing.Size(239, 21);
			this.cSubCategory.TabIndex = 103;
			this.cSubCategory.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// t_sAttribute6
			// 
			this.t_sAttribute6.Location = new System.Drawing.Point(90, 204);
			this.t_sAttribute6.Name = "t_sAttribute6";
			this.t_sAttribute6.Size = new System.Drawing.Size(235, 20);
			this.t_sAttribute6.TabIndex = 108;
			this.t_sAttribute6.Text = "";
			this.t_sAttribute6.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// l_sAttribute6
			// 
			this.l_sAttribute6.AutoSize = true;
			this.l_sAttribute6.Location = new System.Drawing.Point(15, 206);
			this.l_sAttribute6.Name = "l_sAttribute6";
			this.l_sAttribute6.Size = new System.Drawing.Size(65, 16);
			this.l_sAttribute6.TabIndex = 13;
			this.l_sAttribute6.Text = "sAttribute6 ;";
			this.l_sAttribute6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// t_sAttribute5
			// 
			this.t_sAttribute5.Location = new System.Drawing.Point(90, 177);
			this.t_sAttribute5.Name = "t_sAttribute5";
			this.t_sAttribute5.Size = new System.Drawing.Size(235, 20);
			this.t_sAttribute5.TabIndex = 107;
			this.t_sAttribute5.Text = "";
			this.t_sAttribute5.TextChanged += new System.EventHandler(this.InputControls_TextChanged);
			// 
			// l_sAttribute5
			// 
			this.l_sAttribute5.AutoSize = true;
			this.l_sAttribute5.Location = new System.Drawing.Point(15, 179);
			this.l_sAttribute5.Name = "l_sAttribute5";
			this.l_sAttribute5.Size = new System.Drawing.Size(65, 16);
			this.l_sAttribute5.TabIndex = 11;
			this.l_sAttribute5.Text = "sAttribute5 ;";
			this.l_sAttribute5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ibImageBrowser
			// 
			this.ibImageBrowser.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.ibImageBrowser.ContextMenu = this.ctxImages;
			this.ibImageBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ibImageBrowser.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.ibImageBrowser.ItemHeight = 147;
			this.ibImageBrowser.Location = new System.Drawing.Point(0, 0);
			this.ibImageBrowser.Name = "ibImageBrowser";
			this.ibImageBrowser.ScrollAlwaysVisible = true;
			this.ibImageBrowser.Size = new System.Drawing.Size(423, 0);
			this.ibImageBrowser.Sorted = true;
			this.ibImageBrowser.TabIndex = 7;
			this.ibImageBrowser.ThumbNailSize = new System.Drawing.Size(100, 100);
			this.ibImageBrowser.DragOver += new System.Windows.Forms.DragEventHandler(this.ibImageBrowser_DragOver);
			this.ibImageBrowser.DragDrop += new System.Windows.Forms.DragEventHandler(this.ibImageBrowser_DragDrop);
			this.ibImageBrowser.SelectedIndexChanged += new System.EventHandler(this.ibImageBrowser_SelectedIndexChanged);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 205);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(699, 3);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(398, 13);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(195, 20);
			this.textBox1.TabIndex = 4;
			this.textBox1.Text = "textBox1";
			// 
			// pTop
			// 
			this.pTop.BackColor = System.Drawing.Color.White;
			this.pTop.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.lblTitle});
			this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pTop.Location = new System.Drawing.Point(0, 49);
			this.pTop.Name = "pTop";
			this.pTop.Size = new System.Drawing.Size(699, 30);
			this.pTop.TabIndex = 3;
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblTitle.FlatStyle = DataDynamics.Shared.UiFlatStyle.None;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(699, 30);
			this.lblTitle.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("lblTitle.Styles")));
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "Catalogue";
			this.lblTitle.Click += new System.EventHandler(this.lblTitle_Click);
			// 
			// pFill
			// 
			this.pFill.BackColor = System.Drawing.Color.White;
			this.pFill.Controls.AddRange(new System.Windows.Forms.Control[] {
																																				this.pImages,
																																				this.splitter4,
																																				this.pLeft});
			this.pFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pFill.Location = new System.Drawing.Point(0, 79);
			this.pFill.Name = "pFill";
			this.pFill.Size = new System.Drawing.Size(699, 126);
			this.pFill.TabIndex = 4;
			// 
			// pImages
			// 
			this.pImages.Controls.AddRange(new System.Windows.Forms.Control[] {
																																					 this.lvImages,
																																					 this.ibImageBrowser});
			this.pImages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pImages.Location = new System.Drawing.Point(276, 0);
			this.pImages.Name = "pImages";
			this.pImages.Size = new System.Drawing.Size(423, 126);
			this.pImages.TabIndex = 7;
			// 
			// splitter4
			// 
			this.splitter4.Location = new System.Drawing.Point(273, 0);
			this.splitter4.Name = "splitter4";
			this.splitter4.Size = new System.Drawing.Size(3, 126);
			this.splitter4.TabIndex = 6;
			this.splitter4.TabStop = false;
			// 
			// pLeft
			// 
			this.pLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																																				this.pCriteria,
																																				this.tvCats});
			this.pLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pLeft.Location = new System.Drawing.Point(0, 0);
			this.pLeft.Name = "pLeft";
			this.pLeft.Size = new System.Drawing.Size(273, 126);
			this.pLeft.TabIndex = 5;
			// 
			// pCriteria
			// 
			this.pCriteria.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.btnReset,
				this.btnFind,
				this.cAnd2,
				this.tCrit1,
				this.cOperator1,
				this.cField1,
				this.cFindCategory,
				this.label3,
				this.label4,
				this.cFindSubCategory,
				this.label5,
				this.cField2,
				this.tCrit2,
				this.cOperator2,
				this.btnCancel,
				this.cAnd1});
			this.pCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pCriteria.Location = new System.Drawing.Point(0, 0);
			this.pCriteria.Name = "pCriteria";
			this.pCriteria.Size = new System.Drawing.Size(273, 126);
			this.pCriteria.TabIndex = 1;
			// 
			// btnReset
			// 
			this.btnReset.Location = new System.Drawing.Point(100, 233);
			this.btnReset.Name = "btnReset";
			this.btnReset.TabIndex = 19;
			this.btnReset.Text = "Reset";
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnFind
			// 
			this.btnFind.Location = new System.Drawing.Point(16, 233);
			this.btnFind.Name = "btnFind";
			this.btnFind.TabIndex = 18;
			this.btnFind.Text = "Find";
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// cAnd2
			// 
			this.cAnd2.Location = new System.Drawing.Point(82, 177);
			this.cAnd2.Name = "cAnd2";
			this.cAnd2.Size = new System.Drawing.Size(133, 13);
			this.cAnd2.TabIndex = 17;
			this.cAnd2.Text = "Also use this criteria:";
			// 
			// tCrit1
			// 
			this.tCrit1.Location = new System.Drawing.Point(182, 149);
			this.tCrit1.Name = "tCrit1";
			this.tCrit1.Size = new System.Drawing.Size(83, 20);
			this.tCrit1.TabIndex = 16;
			this.tCrit1.Text = "";
			// 
			// cOperator1
			// 
			this.cOperator1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cOperator1.Items.AddRange(new object[] {
																										"=",
																										">",
																										"<",
																										">=",
																										"<=",
																										"<>",
																										"like"});
			this.cOperator1.Location = new System.Drawing.Point(121, 147);
			this.cOperator1.Name = "cOperator1";
			this.cOperator1.Size = new System.Drawing.Size(54, 21);
			this.cOperator1.TabIndex = 15;
			// 
			// cField1
			// 
			this.cField1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cField1.Location = new System.Drawing.Point(7, 147);
			this.cField1.Name = "cField1";
			this.cField1.Size = new System.Drawing.Size(113, 21);
			this.cField1.TabIndex = 14;
			this.cField1.SelectedIndexChanged += new System.EventHandler(this.cField1_SelectedIndexChanged);
			// 
			// cFindCategory
			// 
			this.cFindCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cFindCategory.Location = new System.Drawing.Point(28, 60);
			this.cFindCategory.Name = "cFindCategory";
			this.cFindCategory.Size = new System.Drawing.Size(134, 21);
			this.cFindCategory.TabIndex = 13;
			this.cFindCategory.SelectedIndexChanged += new System.EventHandler(this.cFindCategory_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 39);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(53, 16);
			this.label3.TabIndex = 11;
			this.label3.Text = "Category:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 92);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(71, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "Subcategory:";
			// 
			// cFindSubCategory
			// 
			this.cFindSubCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cFindSubCategory.Location = new System.Drawing.Point(31, 110);
			this.cFindSubCategory.Name = "cFindSubCategory";
			this.cFindSubCategory.Size = new System.Drawing.Size(132, 21);
			this.cFindSubCategory.TabIndex = 12;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(5, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(259, 29);
			this.label5.TabIndex = 11;
			this.label5.Text = "Enter your search criteria below and click the Find button.";
			// 
			// cField2
			// 
			this.cField2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cField2.Location = new System.Drawing.Point(7, 195);
			this.cField2.Name = "cField2";
			this.cField2.Size = new System.Drawing.Size(113, 21);
			this.cField2.TabIndex = 14;
			// 
			// tCrit2
			// 
			this.tCrit2.Location = new System.Drawing.Point(184, 195);
			this.tCrit2.Name = "tCrit2";
			this.tCrit2.Size = new System.Drawing.Size(83, 20);
			this.tCrit2.TabIndex = 16;
			this.tCrit2.Text = "";
			// 
			// cOperator2
			// 
			this.cOperator2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cOperator2.Items.AddRange(new object[] {
																										"=",
																										">",
																										"<",
																										">=",
																										"<=",
																										"<>",
																										"like"});
			this.cOperator2.Location = new System.Drawing.Point(121, 195);
			this.cOperator2.Name = "cOperator2";
			this.cOperator2.Size = new System.Drawing.Size(54, 21);
			this.cOperator2.TabIndex = 15;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new System.Drawing.Point(184, 233);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 18;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cAnd1
			// 
			this.cAnd1.Location = new System.Drawing.Point(82, 132);
			this.cAnd1.Name = "cAnd1";
			this.cAnd1.Size = new System.Drawing.Size(133, 13);
			this.cAnd1.TabIndex = 17;
			this.cAnd1.Text = "Also use this criteria:";
			// 
			// tvCats
			// 
			this.tvCats.AllowDrop = true;
			this.tvCats.ContextMenu = this.ctxTree;
			this.tvCats.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvCats.FullRowSelect = true;
			this.tvCats.HotTracking = true;
			this.tvCats.ImageIndex = -1;
			this.tvCats.Location = new System.Drawing.Point(0, 0);
			this.tvCats.Name = "tvCats";
			this.tvCats.SelectedImageIndex = -1;
			this.tvCats.Size = new System.Drawing.Size(273, 126);
			this.tvCats.TabIndex = 0;
			this.tvCats.DragOver += new System.Windows.Forms.DragEventHandler(this.tvCats_DragOver);
			this.tvCats.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvCats_AfterSelect);
			this.tvCats.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvCats_DragEnter);
			this.tvCats.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvCats_DragDrop);
			// 
			// ctxTree
			// 
			this.ctxTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																																						this.mnuRefresh,
																																						this.mnuRemoveCategory,
																																						this.mnuPrintReport,
																																						this.mnuTVExportToFolder,
																																						this.mnuTVEmail,
																																						this.mnuLabels});
			// 
			// mnuRefresh
			// 
			this.mnuRefresh.Index = 0;
			this.mnuRefresh.Text = "&Refresh view";
			this.mnuRefresh.Click += new System.EventHandler(this.mnuRefresh_Click);
			// 
			// mnuRemoveCategory
			// 
			this.mnuRemoveCategory.Index = 1;
			this.mnuRemoveCategory.Text = "Re&move from catalogue";
			this.mnuRemoveCategory.Click += new System.EventHandler(this.mnuRemoveCategory_Click);
			// 
			// mnuPrintReport
			// 
			this.mnuPrintReport.Index = 2;
			this.mnuPrintReport.Text = "&Print Report";
			this.mnuPrintReport.Click += new System.EventHandler(this.mnuPrintReport_Click);
			// 
			// mnuTVExportToFolder
			// 
			this.mnuTVExportToFolder.Index = 3;
			this.mnuTVExportToFolder.Text = "E&xport to Folder";
			this.mnuTVExportToFolder.Click += new System.EventHandler(this.mnuTVExportToFolder_Click);
			// 
			// mnuTVEmail
			// 
			this.mnuTVEmail.Index = 4;
			this.mnuTVEmail.Text = "&Email";
			this.mnuTVEmail.Click += new System.EventHandler(this.mnuTVEmail_Click);
			// 
			// mnuLabels
			// 
			this.mnuLabels.Index = 5;
			this.mnuLabels.Text = "Print &Labels";
			this.mnuLabels.Click += new System.EventHandler(this.mnuLabels_Click);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = Environment.SystemDirectory + "\\NORRALIN\\Cataloguer\\NORRALIN Cataloguer.chm";
			// 
			// uiToolbarManager1
			// 
			this.uiToolbarManager1.ActiveToolWindow = null;
			this.uiToolbarManager1.BackColor = System.Drawing.SystemColors.Control;
			this.uiToolbarManager1.Bands.AddRange(new DataDynamics.SharpUI.Toolbars.Band[] {
																																												this.menubar1,
																																												this.Catalogue,
																																												this.popupMenu1,
																																												this.popupMenu2,
																																												this.popupMenu3,
																																												this.popupMenu4});
			this.uiToolbarManager1.Commands.Add(this.cCatalogueProperties);
			this.uiToolbarManager1.Commands.Add(this.cmdSaveAsHTML);
			this.uiToolbarManager1.Commands.Add(this.cmdFindPictures);
			this.uiToolbarManager1.Commands.Add(this.cRefreshCatalogue);
			this.uiToolbarManager1.Commands.Add(this.cSlideShow);
			this.uiToolbarManager1.Commands.Add(this.cPrintReport);
			this.uiToolbarManager1.Commands.Add(this.cExportToFolder);
			this.uiToolbarManager1.Commands.Add(this.cEmail);
			this.uiToolbarManager1.Commands.Add(this.cLabels);
			this.uiToolbarManager1.CustomizeImages.TransparentColor = System.Drawing.Color.Transparent;
			this.uiToolbarManager1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uiToolbarManager1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.uiToolbarManager1.HighlightColor = System.Drawing.SystemColors.Highlight;
			this.uiToolbarManager1.MenuFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.uiToolbarManager1.Parent = this;
			// 
			// menubar1
			// 
			this.menubar1.DefaultDockedSize = new System.Drawing.Size(0, 0);
			this.menubar1.DefaultFloatSize = new System.Drawing.Size(0, 0);
			this.menubar1.FloatLocation = new System.Drawing.Point(0, 0);
			this.menubar1.GrabHandle = DataDynamics.SharpUI.Toolbars.GrabHandleTypes.None;
			this.menubar1.IsDirty = true;
			this.menubar1.Location = new System.Drawing.Point(0, 1);
			this.menubar1.ShowToolbarOptions = false;
			this.menubar1.Size = new System.Drawing.Size(150, 21);
			this.menubar1.Stretch = true;
			this.menubar1.Text = "";
			this.menubar1.Tools.Add(this.File);
			this.menubar1.Tools.Add(this.Edit);
			this.menubar1.Tools.Add(this.Tools);
			this.menubar1.Tools.Add(this.View);
			this.menubar1.ToolsHSpacing = 0;
			this.menubar1.ToolsVSpacing = 0;
			this.menubar1.Name = "menubar1";
			// 
			// File
			// 
			this.File.AdaptiveUICounter = 100;
			this.File.MergeOrder = 10;
			this.File.MergeType = DataDynamics.SharpUI.Toolbars.MergeTypes.Merge;
			this.File.Name = "File";
			this.File.Size = new System.Drawing.Size(33, 19);
			this.File.SubBand = this.popupMenu1;
			this.File.Text = "&File";
			this.File.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// popupMenu1
			// 
			this.popupMenu1.AutoGenerated = true;
			this.popupMenu1.DetachableToolbarSettings.AllowDockBottom = true;
			this.popupMenu1.DetachableToolbarSettings.AllowDockLeft = true;
			this.popupMenu1.DetachableToolbarSettings.AllowDockRight = true;
			this.popupMenu1.DetachableToolbarSettings.AllowDockTop = true;
			this.popupMenu1.DetachableToolbarSettings.AllowFloat = true;
			this.popupMenu1.DetachableToolbarSettings.AllowHide = true;
			this.popupMenu1.DetachableToolbarSettings.DefaultDockedSize = new System.Drawing.Size(0, 0);
			this.popupMenu1.DetachableToolbarSettings.DefaultFloatSize = new System.Drawing.Size(0, 0);
			this.popupMenu1.DetachableToolbarSettings.GrabHandle = DataDynamics.SharpUI.Toolbars.GrabHandleTypes.TopAndBottom;
			this.popupMenu1.DetachableToolbarSettings.Name = null;
			this.popupMenu1.DetachableToolbarSettings.Stretch = false;
			this.popupMenu1.DetachableToolbarSettings.ToolsOverflow = DataDynamics.SharpUI.Toolbars.ToolOverflowTypes.WrapToNextRow;
			this.popupMenu1.IsDirty = true;
			this.popupMenu1.Location = new System.Drawing.Point(0, 0);
			this.popupMenu1.Size = new System.Drawing.Size(125, 26);
			this.popupMenu1.Text = null;
			this.popupMenu1.Tools.Add(this.btnSaveAsHTML);
			this.popupMenu1.ToolsHSpacing = 0;
			this.popupMenu1.ToolsVSpacing = 0;
			this.popupMenu1.Visible = false;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// btnSaveAsHTML
			// 
			this.btnSaveAsHTML.AdaptiveUICounter = 100;
			this.btnSaveAsHTML.Command = this.cmdSaveAsHTML;
			this.btnSaveAsHTML.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAsHTML.Image")));
			this.btnSaveAsHTML.MergeOrder = 21;
			this.btnSaveAsHTML.Name = "btnSaveAsHTML";
			this.btnSaveAsHTML.Size = new System.Drawing.Size(121, 22);
			this.btnSaveAsHTML.Text = "Save as &HTML";
			this.btnSaveAsHTML.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// cmdSaveAsHTML
			// 
			this.cmdSaveAsHTML.Category = "File";
			this.cmdSaveAsHTML.Description = null;
			this.cmdSaveAsHTML.Group = null;
			this.cmdSaveAsHTML.Name = "cmdSaveAsHTML";
			this.cmdSaveAsHTML.Text = "Save as &HTML";
			this.cmdSaveAsHTML.Tooltip = null;
			this.cmdSaveAsHTML.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cmdSaveAsHTML_Executed);
			// 
			// Edit
			// 
			this.Edit.AdaptiveUICounter = 100;
			this.Edit.MergeOrder = 20;
			this.Edit.MergeType = DataDynamics.SharpUI.Toolbars.MergeTypes.Merge;
			this.Edit.Name = "Edit";
			this.Edit.Size = new System.Drawing.Size(34, 19);
			this.Edit.SubBand = this.popupMenu2;
			this.Edit.Text = "&Edit";
			this.Edit.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// popupMenu2
			// 
			this.popupMenu2.AutoGenerated = true;
			this.popupMenu2.DetachableToolbarSettings.AllowDockBottom = true;
			this.popupMenu2.DetachableToolbarSettings.AllowDockLeft = true;
			this.popupMenu2.DetachableToolbarSettings.AllowDockRight = true;
			this.popupMenu2.DetachableToolbarSettings.AllowDockTop = true;
			this.popupMenu2.DetachableToolbarSettings.AllowFloat = true;
			this.popupMenu2.DetachableToolbarSettings.AllowHide = true;
			this.popupMenu2.DetachableToolbarSettings.DefaultDockedSize = new System.Drawing.Size(0, 0);
			this.popupMenu2.DetachableToolbarSettings.DefaultFloatSize = new System.Drawing.Size(0, 0);
			this.popupMenu2.DetachableToolbarSettings.GrabHandle = DataDynamics.SharpUI.Toolbars.GrabHandleTypes.TopAndBottom;
			this.popupMenu2.DetachableToolbarSettings.Name = null;
			this.popupMenu2.DetachableToolbarSettings.Stretch = false;
			this.popupMenu2.DetachableToolbarSettings.ToolsOverflow = DataDynamics.SharpUI.Toolbars.ToolOverflowTypes.WrapToNextRow;
			this.popupMenu2.IsDirty = true;
			this.popupMenu2.Location = new System.Drawing.Point(0, 0);
			this.popupMenu2.Size = new System.Drawing.Size(118, 26);
			this.popupMenu2.Text = null;
			this.popupMenu2.Tools.Add(this.btnFindPictures);
			this.popupMenu2.ToolsHSpacing = 0;
			this.popupMenu2.ToolsVSpacing = 0;
			this.popupMenu2.Visible = false;
			this.popupMenu2.Name = "popupMenu2";
			// 
			// btnFindPictures
			// 
			this.btnFindPictures.AdaptiveUICounter = 100;
			this.btnFindPictures.Command = this.cmdFindPictures;
			this.btnFindPictures.Image = ((System.Drawing.Image)(resources.GetObject("btnFindPictures.Image")));
			this.btnFindPictures.Name = "btnFindPictures";
			this.btnFindPictures.Size = new System.Drawing.Size(114, 22);
			this.btnFindPictures.Text = "Find Pictures";
			this.btnFindPictures.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// cmdFindPictures
			// 
			this.cmdFindPictures.Category = "Edit";
			this.cmdFindPictures.Description = null;
			this.cmdFindPictures.Group = null;
			this.cmdFindPictures.Name = "cmdFindPictures";
			this.cmdFindPictures.Text = "Find Pictures";
			this.cmdFindPictures.Tooltip = null;
			this.cmdFindPictures.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cmdFindPictures_Executed);
			// 
			// Tools
			// 
			this.Tools.AdaptiveUICounter = 100;
			this.Tools.MergeOrder = 27;
			this.Tools.MergeType = DataDynamics.SharpUI.Toolbars.MergeTypes.Merge;
			this.Tools.Name = "Tools";
			this.Tools.Size = new System.Drawing.Size(42, 19);
			this.Tools.SubBand = this.popupMenu3;
			this.Tools.Text = "&Tools";
			this.Tools.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// popupMenu3
			// 
			this.popupMenu3.AutoGenerated = true;
			this.popupMenu3.DetachableToolbarSettings.AllowDockBottom = true;
			this.popupMenu3.DetachableToolbarSettings.AllowDockLeft = true;
			this.popupMenu3.DetachableToolbarSettings.AllowDockRight = true;
			this.popupMenu3.DetachableToolbarSettings.AllowDockTop = true;
			this.popupMenu3.DetachableToolbarSettings.AllowFloat = true;
			this.popupMenu3.DetachableToolbarSettings.AllowHide = true;
			this.popupMenu3.DetachableToolbarSettings.DefaultDockedSize = new System.Drawing.Size(0, 0);
			this.popupMenu3.DetachableToolbarSettings.DefaultFloatSize = new System.Drawing.Size(0, 0);
			this.popupMenu3.DetachableToolbarSettings.GrabHandle = DataDynamics.SharpUI.Toolbars.GrabHandleTypes.TopAndBottom;
			this.popupMenu3.DetachableToolbarSettings.Name = null;
			this.popupMenu3.DetachableToolbarSettings.Stretch = false;
			this.popupMenu3.DetachableToolbarSettings.ToolsOverflow = DataDynamics.SharpUI.Toolbars.ToolOverflowTypes.WrapToNextRow;
			this.popupMenu3.IsDirty = true;
			this.popupMenu3.Location = new System.Drawing.Point(0, 0);
			this.popupMenu3.Size = new System.Drawing.Size(156, 118);
			this.popupMenu3.Text = null;
			this.popupMenu3.Tools.Add(this.btnCatalogueProperties);
			this.popupMenu3.Tools.Add(this.btnPrintReport);
			this.popupMenu3.Tools.Add(this.btnExportToFolder);
			this.popupMenu3.Tools.Add(this.btnEmail);
			this.popupMenu3.Tools.Add(this.btnLabels);
			this.popupMenu3.ToolsHSpacing = 0;
			this.popupMenu3.ToolsVSpacing = 0;
			this.popupMenu3.Visible = false;
			this.popupMenu3.Name = "popupMenu3";
			// 
			// btnCatalogueProperties
			// 
			this.btnCatalogueProperties.AdaptiveUICounter = 100;
			this.btnCatalogueProperties.Command = this.cCatalogueProperties;
			this.btnCatalogueProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnCatalogueProperties.Image")));
			this.btnCatalogueProperties.Name = "btnCatalogueProperties";
			this.btnCatalogueProperties.Size = new System.Drawing.Size(152, 22);
			this.btnCatalogueProperties.Text = "&Catalogue Properties";
			this.btnCatalogueProperties.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			this.btnCatalogueProperties.Click += new System.EventHandler(this.btnCatalogueProperties_Click);
			// 
			// cCatalogueProperties
			// 
			this.cCatalogueProperties.Category = "Tools";
			this.cCatalogueProperties.Description = null;
			this.cCatalogueProperties.Group = null;
			this.cCatalogueProperties.Name = "cCatalogueProperties";
			this.cCatalogueProperties.Text = "Catalogue Properties";
			this.cCatalogueProperties.Tooltip = null;
			this.cCatalogueProperties.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cCatalogueProperties_Executed);
			// 
			// btnPrintReport
			// 
			this.btnPrintReport.AdaptiveUICounter = 100;
			this.btnPrintReport.Command = this.cPrintReport;
			this.btnPrintReport.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintReport.Image")));
			this.btnPrintReport.Name = "btnPrintReport";
			this.btnPrintReport.Size = new System.Drawing.Size(152, 22);
			this.btnPrintReport.Text = "&Print Report";
			this.btnPrintReport.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// cPrintReport
			// 
			this.cPrintReport.Category = "Tools";
			this.cPrintReport.Description = null;
			this.cPrintReport.Group = null;
			this.cPrintReport.Name = "cPrintReport";
			this.cPrintReport.Text = "Print Report";
			this.cPrintReport.Tooltip = null;
			this.cPrintReport.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cPrintReport_Executed);
			// 
			// btnExportToFolder
			// 
			this.btnExportToFolder.AdaptiveUICounter = 100;
			this.btnExportToFolder.Command = this.cExportToFolder;
			this.btnExportToFolder.Image = ((System.Drawing.Image)(resources.GetObject("btnExportToFolder.Image")));
			this.btnExportToFolder.Name = "btnExportToFolder";
			this.btnExportToFolder.Size = new System.Drawing.Size(152, 22);
			this.btnExportToFolder.Text = "E&xport to Folder";
			this.btnExportToFolder.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// cExportToFolder
			// 
			this.cExportToFolder.Category = "Tools";
			this.cExportToFolder.Description = null;
			this.cExportToFolder.Group = null;
			this.cExportToFolder.Name = "cExportToFolder";
			this.cExportToFolder.Text = "Export to Folder";
			this.cExportToFolder.Tooltip = null;
			this.cExportToFolder.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cExportToFolder_Executed);
			// 
			// btnEmail
			// 
			this.btnEmail.AdaptiveUICounter = 100;
			this.btnEmail.Command = this.cEmail;
			this.btnEmail.Image = ((System.Drawing.Image)(resources.GetObject("btnEmail.Image")));
			this.btnEmail.Name = "btnEmail";
			this.btnEmail.Size = new System.Drawing.Size(152, 22);
			this.btnEmail.Text = "E&mail";
			this.btnEmail.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// cEmail
			// 
			this.cEmail.Category = "Tools";
			this.cEmail.Description = null;
			this.cEmail.Group = null;
			this.cEmail.Name = "cEmail";
			this.cEmail.Text = "Email";
			this.cEmail.Tooltip = null;
			this.cEmail.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cEmail_Executed);
			// 
			// btnLabels
			// 
			this.btnLabels.AdaptiveUICounter = 100;
			this.btnLabels.Command = this.cLabels;
			this.btnLabels.Image = ((System.Drawing.Image)(resources.GetObject("btnLabels.Image")));
			this.btnLabels.Name = "btnLabels";
			this.btnLabels.Size = new System.Drawing.Size(152, 22);
			this.btnLabels.Text = "Print &Labels";
			this.btnLabels.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// cLabels
			// 
			this.cLabels.Category = "Tools";
			this.cLabels.Description = null;
			this.cLabels.Group = null;
			this.cLabels.Name = "cLabels";
			this.cLabels.Text = "Labels";
			this.cLabels.Tooltip = null;
			this.cLabels.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cLabels_Executed);
			// 
			// View
			// 
			this.View.AdaptiveUICounter = 100;
			this.View.MergeOrder = 28;
			this.View.Name = "View";
			this.View.Size = new System.Drawing.Size(39, 19);
			this.View.SubBand = this.popupMenu4;
			this.View.Text = "&View";
			this.View.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// popupMenu4
			// 
			this.popupMenu4.AutoGenerated = true;
			this.popupMenu4.DetachableToolbarSettings.AllowDockBottom = true;
			this.popupMenu4.DetachableToolbarSettings.AllowDockLeft = true;
			this.popupMenu4.DetachableToolbarSettings.AllowDockRight = true;
			this.popupMenu4.DetachableToolbarSettings.AllowDockTop = true;
			this.popupMenu4.DetachableToolbarSettings.AllowFloat = true;
			this.popupMenu4.DetachableToolbarSettings.AllowHide = true;
			this.popupMenu4.DetachableToolbarSettings.DefaultDockedSize = new System.Drawing.Size(0, 0);
			this.popupMenu4.DetachableToolbarSettings.DefaultFloatSize = new System.Drawing.Size(0, 0);
			this.popupMenu4.DetachableToolbarSettings.GrabHandle = DataDynamics.SharpUI.Toolbars.GrabHandleTypes.TopAndBottom;
			this.popupMenu4.DetachableToolbarSettings.Name = null;
			this.popupMenu4.DetachableToolbarSettings.Stretch = false;
			this.popupMenu4.DetachableToolbarSettings.ToolsOverflow = DataDynamics.SharpUI.Toolbars.ToolOverflowTypes.WrapToNextRow;
			this.popupMenu4.IsDirty = true;
			this.popupMenu4.Location = new System.Drawing.Point(0, 0);
			this.popupMenu4.Size = new System.Drawing.Size(145, 49);
			this.popupMenu4.Text = null;
			this.popupMenu4.Tools.Add(this.btnRefreshCatalogue);
			this.popupMenu4.Tools.Add(this.bViewSlideShow);
			this.popupMenu4.ToolsHSpacing = 0;
			this.popupMenu4.ToolsVSpacing = 0;
			this.popupMenu4.Visible = false;
			this.popupMenu4.Name = "popupMenu4";
			// 
			// btnRefreshCatalogue
			// 
			this.btnRefreshCatalogue.AdaptiveUICounter = 100;
			this.btnRefreshCatalogue.Command = this.cRefreshCatalogue;
			this.btnRefreshCatalogue.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshCatalogue.Image")));
			this.btnRefreshCatalogue.Name = "btnRefreshCatalogue";
			this.btnRefreshCatalogue.Size = new System.Drawing.Size(141, 22);
			this.btnRefreshCatalogue.Text = "Refresh Catalogue";
			this.btnRefreshCatalogue.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// cRefreshCatalogue
			// 
			this.cRefreshCatalogue.Category = "View";
			this.cRefreshCatalogue.Description = null;
			this.cRefreshCatalogue.Group = null;
			this.cRefreshCatalogue.Name = "cRefreshCatalogue";
			this.cRefreshCatalogue.Text = "Refresh Catalogue";
			this.cRefreshCatalogue.Tooltip = null;
			this.cRefreshCatalogue.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cRefreshCatalogue_Executed);
			// 
			// bViewSlideShow
			// 
			this.bViewSlideShow.AdaptiveUICounter = 100;
			this.bViewSlideShow.Command = this.cSlideShow;
			this.bViewSlideShow.Image = ((System.Drawing.Image)(resources.GetObject("bViewSlideShow.Image")));
			this.bViewSlideShow.Name = "bViewSlideShow";
			this.bViewSlideShow.Size = new System.Drawing.Size(141, 22);
			this.bViewSlideShow.Text = "View Slideshow";
			this.bViewSlideShow.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// cSlideShow
			// 
			this.cSlideShow.Category = "View";
			this.cSlideShow.Description = null;
			this.cSlideShow.Group = null;
			this.cSlideShow.Name = "cSlideShow";
			this.cSlideShow.Text = "View Slideshow";
			this.cSlideShow.Tooltip = null;
			this.cSlideShow.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cSlideShow_Executed);
			// 
			// Catalogue
			// 
			this.Catalogue.DefaultDockedSize = new System.Drawing.Size(0, 0);
			this.Catalogue.DefaultFloatSize = new System.Drawing.Size(0, 0);
			this.Catalogue.DockingRow = 1;
			this.Catalogue.FloatLocation = new System.Drawing.Point(0, 0);
			this.Catalogue.IsDirty = true;
			this.Catalogue.Location = new System.Drawing.Point(0, 24);
			this.Catalogue.ShowToolbarOptions = true;
			this.Catalogue.Size = new System.Drawing.Size(203, 24);
			this.Catalogue.Text = "Catalogue";
			this.Catalogue.Tools.Add(this.btnViewCatalogueProperties);
			this.Catalogue.Tools.Add(this.btnGenerateHTMLCatalogue);
			this.Catalogue.Tools.Add(this.btnSearch);
			this.Catalogue.Tools.Add(this.btnViewSlideshow);
			this.Catalogue.Tools.Add(this.btnPrintReportButton);
			this.Catalogue.Tools.Add(this.btnExportToFolderButton);
			this.Catalogue.Tools.Add(this.btnEmailButton);
			this.Catalogue.Tools.Add(this.btnLabelsButton);
			this.Catalogue.ToolsHSpacing = 0;
			this.Catalogue.ToolsVSpacing = 0;
			this.Catalogue.Name = "Catalogue";
			// 
			// btnViewCatalogueProperties
			// 
			this.btnViewCatalogueProperties.AdaptiveUICounter = 100;
			this.btnViewCatalogueProperties.Command = this.cCatalogueProperties;
			this.btnViewCatalogueProperties.Image = ((System.Drawing.Image)(resources.GetObject("btnViewCatalogueProperties.Image")));
			this.btnViewCatalogueProperties.Name = "btnViewCatalogueProperties";
			this.btnViewCatalogueProperties.Size = new System.Drawing.Size(23, 22);
			this.btnViewCatalogueProperties.Tag = "Catalogue Properties";
			this.btnViewCatalogueProperties.Text = "Catalogue Properties";
			this.btnViewCatalogueProperties.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// btnGenerateHTMLCatalogue
			// 
			this.btnGenerateHTMLCatalogue.AdaptiveUICounter = 100;
			this.btnGenerateHTMLCatalogue.Command = this.cmdSaveAsHTML;
			this.btnGenerateHTMLCatalogue.Image = ((System.Drawing.Image)(resources.GetObject("btnGenerateHTMLCatalogue.Image")));
			this.btnGenerateHTMLCatalogue.Name = "btnGenerateHTMLCatalogue";
			this.btnGenerateHTMLCatalogue.Size = new System.Drawing.Size(23, 22);
			this.btnGenerateHTMLCatalogue.Text = "Save as &HTML";
			this.btnGenerateHTMLCatalogue.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// btnSearch
			// 
			this.btnSearch.AdaptiveUICounter = 100;
			this.btnSearch.Command = this.cmdFindPictures;
			this.btnSearch.Image = ((System.Drawing.Image)(resources.GetObject("btnSearch.Image")));
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(23, 22);
			this.btnSearch.Text = "Find Pictures";
			this.btnSearch.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// btnViewSlideshow
			// 
			this.btnViewSlideshow.AdaptiveUICounter = 100;
			this.btnViewSlideshow.Command = this.cSlideShow;
			this.btnViewSlideshow.Image = ((System.Drawing.Image)(resources.GetObject("btnViewSlideshow.Image")));
			this.btnViewSlideshow.Name = "btnViewSlideshow";
			this.btnViewSlideshow.Size = new System.Drawing.Size(23, 22);
			this.btnViewSlideshow.Text = "View Slideshow";
			this.btnViewSlideshow.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// btnPrintReportButton
			// 
			this.btnPrintReportButton.AdaptiveUICounter = 100;
			this.btnPrintReportButton.Command = this.cPrintReport;
			this.btnPrintReportButton.Image = ((System.Drawing.Image)(resources.GetObject("btnPrintReportButton.Image")));
			this.btnPrintReportButton.Name = "btnPrintReportButton";
			this.btnPrintReportButton.Size = new System.Drawing.Size(23, 22);
			this.btnPrintReportButton.Text = "Print Report";
			this.btnPrintReportButton.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// btnExportToFolderButton
			// 
			this.btnExportToFolderButton.AdaptiveUICounter = 100;
			this.btnExportToFolderButton.Command = this.cExportToFolder;
			this.btnExportToFolderButton.Image = ((System.Drawing.Image)(resources.GetObject("btnExportToFolderButton.Image")));
			this.btnExportToFolderButton.Name = "btnExportToFolderButton";
			this.btnExportToFolderButton.Size = new System.Drawing.Size(23, 22);
			this.btnExportToFolderButton.Text = "Export to Folder";
			this.btnExportToFolderButton.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// btnEmailButton
			// 
			this.btnEmailButton.AdaptiveUICounter = 100;
			this.btnEmailButton.Command = this.cEmail;
			this.btnEmailButton.Image = ((System.Drawing.Image)(resources.GetObject("btnEmailButton.Image")));
			this.btnEmailButton.Name = "btnEmailButton";
			this.btnEmailButton.Size = new System.Drawing.Size(23, 22);
			this.btnEmailButton.Text = "Email";
			this.btnEmailButton.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// btnLabelsButton
			// 
			this.btnLabelsButton.AdaptiveUICounter = 100;
			this.btnLabelsButton.Command = this.cLabels;
			this.btnLabelsButton.Image = ((System.Drawing.Image)(resources.GetObject("btnLabelsButton.Image")));
			this.btnLabelsButton.Name = "btnLabelsButton";
			this.btnLabelsButton.Size = new System.Drawing.Size(23, 22);
			this.btnLabelsButton.Text = "Labels";
			this.btnLabelsButton.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Left;
			// 
			// dockTop1
			// 
			this.dockTop1.Name = "dockTop1";
			this.dockTop1.UiToolbarManager = this.uiToolbarManager1;
			// 
			// dockRight1
			// 
			this.dockRight1.Name = "dockRight1";
			this.dockRight1.UiToolbarManager = this.uiToolbarManager1;
			// 
			// dockBottom1
			// 
			this.dockBottom1.Name = "dockBottom1";
			this.dockBottom1.UiToolbarManager = this.uiToolbarManager1;
			// 
			// dockLeft1
			// 
			this.dockLeft1.Name = "dockLeft1";
			this.dockLeft1.UiToolbarManager = this.uiToolbarManager1;
			// 
			// tReloadTree
			// 
			this.tReloadTree.SynchronizingObject = this;
			this.tReloadTree.Elapsed += new System.Timers.ElapsedEventHandler(this.tReloadTree_Elapsed);
			// 
			// ImagePrintDocument
			// 
			this.ImagePrintDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.ImagePrintDocument_PrintPage);
			// 
			// frmCatalog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(699, 557);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																	this.pFill,
																																	this.pTop,
																																	this.splitter1,
																																	this.panel1,
																																	this.dockRight1,
																																	this.dockLeft1,
																																	this.dockTop1,
																																	this.dockBottom1});
			this.helpProvider1.SetHelpKeyword(this, "catalogwin");
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmCatalog";
			this.helpProvider1.SetShowHelp(this, true);
			this.Text = "Catalogue";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCatalog_Closing);
			this.Load += new System.EventHandler(this.frmCatalog_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.drpRating)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.btnSave)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancelChanges)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t_mAttribute1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t_mAttribute2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t_iAttribute1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t_iAttribute2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t_iAttribute3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.t_iAttribute4)).EndInit();
			this.pTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			this.pFill.ResumeLayout(false);
			this.pImages.ResumeLayout(false);
			this.pLeft.ResumeLayout(false);
			this.pCriteria.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tReloadTree)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
