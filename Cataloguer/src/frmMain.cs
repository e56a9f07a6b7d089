/*
 * Main MDI window: the user picks a drive and folder, sees that folder's pictures either as a
 * ListView of thumbnails or in the ImageBrowser detail list, and sends chosen files to the active
 * catalogue by menu or drag and drop. A folder change or a thumbnail size change goes through
 * LoadFolderImages, which rebuilds the thumbnail list, its ImageList and the detail list together.
 * CurrentView records which of the two views is visible, and every selection-based command reads
 * only from that view. A catalogue file is probed over OLE DB before it opens as a maximized MDI
 * child. Start-up and closing go through the evaluation splash screen unless the copy is
 * registered or start-up failed.
 */
using System;
using System.IO;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace Cataloguer
{
	/// <summary>
	/// Holds the shared Workspace and passes it to every catalogue, splash and registration form it
	/// opens.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{

		#region Application life cycle

		/// <summary>
		/// Controls are built first so the toolbar commands exist before their tooltips are set; a
		/// failure here is reported through HandleError and the constructor still completes.
		/// </summary>
		public frmMain()
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				Workspace = new Workspace();
				cmNew.Tooltip = "New";
				cmOpen.Tooltip = "Open";
				cmHelpContents.Tooltip = "Help Contents";
			}
			catch(Exception ex)
			{
				Workspace.HandleError(ex, "loading workspace");
			}
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Only the first argument is used, as a catalogue path that frmMain_Load opens after
			// the splash screen; it is static because it is stored before the form exists.
			if (args.Length > 0)
			{
				strFileToOpen = args[0];
			}

			Application.Run(new frmMain());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases the component container, which owns the ImageList,
			// image browser, timer and tooltip created with it.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Creates and lays out every control and wires the event handlers; both image views fill
		/// pImages and share the mnuImages context menu, and lFolderImages stays hidden until
		/// frmMain_Load switches to thumbnail view.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuNewCatalog = new System.Windows.Forms.MenuItem();
			this.mnuOpen = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpContents = new System.Windows.Forms.MenuItem();
			this.FolderImageList = new System.Windows.Forms.ImageList(this.components);
			this.mnuImages = new System.Windows.Forms.ContextMenu();
			this.mnuViewImage = new System.Windows.Forms.MenuItem();
			this.mnuAddToCatalog = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.menuViewDetail = new System.Windows.Forms.MenuItem();
			this.mnuViewThumbnail = new System.Windows.Forms.MenuItem();
			this.mnuThumbnailSize = new System.Windows.Forms.MenuItem();
			this.mnuXSmall = new System.Windows.Forms.MenuItem();
			this.mnuSmall = new System.Windows.Forms.MenuItem();
			this.mnuNormal = new System.Windows.Forms.MenuItem();
			this.mnuLarge = new System.Windows.Forms.MenuItem();
			this.mnuXLarge = new System.Windows.Forms.MenuItem();
			this.pLeftPane = new System.Windows.Forms.Panel();
			this.pFileBrowser = new System.Windows.Forms.Panel();
			this.pImages = new System.Windows.Forms.Panel();
			this.lFolderImages = new System.Windows.Forms.ListView();
			this.ibImageFiles = new Cataloguer.Components.ImageBrowser(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pFolderPanel = new System.Windows.Forms.Panel();
			this.pDirList = new System.Windows.Forms.Panel();
			this.dirListBox1 = new Microsoft.VisualBasic.Compatibility.VB6.DirListBox();
			this.driveListBox1 = new Microsoft.VisualBasic.Compatibility.VB6.DriveListBox();
			this.pTop = new System.Windows.Forms.Panel();
			this.uiLabel1 = new DataDynamics.SharpUI.Input.UiLabel();
			this.splitter3 = new System.Windows.Forms.Splitter();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.uiToolbarManager1 = new DataDynamics.SharpUI.Toolbars.UiToolbarManager();
			this.mbMain = new DataDynamics.SharpUI.Toolbars.Menubar();
			this.smFile = new DataDynamics.SharpUI.Toolbars.PopupTool();
			this.popupMenu1 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
			this.tNew = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cmNew = new DataDynamics.SharpUI.Toolbars.Command();
			this.tOpen = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cmOpen = new DataDynamics.SharpUI.Toolbars.Command();
			this.tExit = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cmExit = new DataDynamics.SharpUI.Toolbars.Command();
			this.smHelp = new DataDynamics.SharpUI.Toolbars.PopupTool();
			this.popupMenu3 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
			this.tHelpContents = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cmHelpContents = new DataDynamics.SharpUI.Toolbars.Command();
			this.tHelpRegister = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cmHelpRegister = new DataDynamics.SharpUI.Toolbars.Command();
			this.tCataloguerCom = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.cmGotoCataloguerCom = new DataDynamics.SharpUI.Toolbars.Command();
			this.File = new DataDynamics.SharpUI.Toolbars.Toolbar();
			this.bNew = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.bOpen = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.tHelp = new DataDynamics.SharpUI.Toolbars.Toolbar();
			this.bHelp = new DataDynamics.SharpUI.Toolbars.ButtonTool();
			this.StatusBar = new DataDynamics.SharpUI.Toolbars.Statusbar();
			this.cmFile = new DataDynamics.SharpUI.Toolbars.PopupCommand();
			this.dockTop1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockRight1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockBottom1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockLeft1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.tmrProgress = new System.Windows.Forms.Timer(this.components);
			this.tipToolTip = new System.Windows.Forms.ToolTip(this.components);
			this.pLeftPane.SuspendLayout();
			this.pFileBrowser.SuspendLayout();
			this.pImages.SuspendLayout();
			this.pFolderPanel.SuspendLayout();
			this.pDirList.SuspendLayout();
			this.pTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiLabel1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.mnuHelp});
			//
			// mnuFile
			//
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuNewCatalog,
																					  this.mnuOpen,
																					  this.menuItem11,
																					  this.mnuExit,
																					  this.menuItem13});
			this.mnuFile.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.mnuFile.Text = "&File";
			this.mnuFile.Click += new System.EventHandler(this.mnuFile_Click);
			//
			// mnuNewCatalog
			//
			this.mnuNewCatalog.Index = 0;
			this.mnuNewCatalog.MergeOrder = 10;
			this.mnuNewCatalog.Text = "&New";
			this.mnuNewCatalog.Click += new System.EventHandler(this.mnuNewCatalog_Click);
			//
			// mnuOpen
			//
			this.mnuOpen.Index = 1;
			this.mnuOpen.MergeOrder = 20;
			this.mnuOpen.Text = "&Open";
			this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
			//
			// menuItem11
			//
			this.menuItem11.Index = 2;
			this.menuItem11.MergeOrder = 30;
			this.menuItem11.Text = "-";
			//
			// mnuExit
			//
			this.mnuExit.Index = 3;
			this.mnuExit.MergeOrder = 40;
			this.mnuExit.Text = "E&xit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			//
			// menuItem13
            // 
            this.menuItem13.Index = 4;
			this.menuItem13.Text = "";
            // 
			// mnuHelp
			//
			this.mnuHelp.Index = 1;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                      this.mnuHelpContents});
			this.mnuHelp.MergeOrder = 100;
			this.mnuHelp.MergeType = System.Windows.Forms.MenuMerge.MergeItems;
			this.mnuHelp.Text = "&Help";
			//
			// mnuHelpContents
			//
			this.mnuHelpContents.Index = 0;
			this.mnuHelpContents.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuHelpContents.Text = "&Contents";
			this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
			// 
			// FolderImageList
			// 
			this.FolderImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.FolderImageList.ImageSize = new System.Drawing.Size(64, 64);
			this.FolderImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// mnuImages
			// 
			this.mnuImages.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuViewImage,
																					  this.mnuAddToCatalog,
																					  this.mnuView});
            this.mnuImages.Popup += new System.EventHandler(this.mnuImages_Popup);
			// 
			// mnuViewImage
			// 
			this.mnuViewImage.Index = 0;
			this.mnuViewImage.Text = "&View image";
			this.mnuViewImage.Click += new System.EventHandler(this.mnuViewImage_Click);
			// 
			// mnuAddToCatalog
			// 
			this.mnuAddToCatalog.Index = 1;
			this.mnuAddToCatalog.Text = "Add to catalogue";
			this.mnuAddToCatalog.Click += new System.EventHandler(this.mnuAddToCatalog_Click);
			// 
			// mnuView
			// 
			this.mnuView.DefaultItem = true;
			this.mnuView.Index = 2;
			this.mnuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.menuViewDetail,
																					this.mnuViewThumbnail,
																					this.mnuThumbnailSize});
			this.mnuView.Text = "&View";
			// 
			// menuViewDetail
			// 
			this.menuViewDetail.Index = 0;
			this.menuViewDetail.RadioCheck = true;
			this.menuViewDetail.Text = "&Detail";
			this.menuViewDetail.Click += new System.EventHandler(this.menuViewDetail_Click);
			// 
			// mnuViewThumbnail
			// 
			this.mnuViewThumbnail.Index = 1;
			this.mnuViewThumbnail.RadioCheck = true;
			this.mnuViewThumbnail.Text = "&Thumbnail";
			this.mnuViewThumbnail.Click += new System.EventHandler(this.mnuViewThumbnail_Click);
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
			this.mnuThumbnailSize.Text = "&Thumbnail size";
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
			// pLeftPane
			// 
			this.pLeftPane.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                								this.pFileBrowser,
																						this.pTop});
			this.pLeftPane.Dock = System.Windows.Forms.DockStyle.Left;
			this.pLeftPane.DockPadding.All = 2;
			this.pLeftPane.Location = new System.Drawing.Point(0, 49);
			this.pLeftPane.Name = "pLeftPane";
			this.pLeftPane.Size = new System.Drawing.Size(580, 451);
			this.pLeftPane.TabIndex = 7;
			// 
			// pFileBrowser
			// 
			this.pFileBrowser.Controls.AddRange(new System.Windows.Forms.Control[] {
																				       this.pImages,
																				       this.splitter1,
																				       this.pFolderPanel});
			this.pFileBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pFileBrowser.Location = new System.Drawing.Point(2, 32);
			this.pFileBrowser.Name = "pFileBrowser";
			this.pFileBrowser.Size = new System.Drawing.Size(576, 417);
			this.pFileBrowser.TabIndex = 5;
			// 
			// pImages
			// 
			this.pImages.BackColor = System.Drawing.SystemColors.Window;
			this.pImages.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.lFolderImages,
																				  this.ibImageFiles});
			this.pImages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pImages.Location = new System.Drawing.Point(203, 0);
			this.pImages.Name = "pImages";
			this.pImages.Size = new System.Drawing.Size(373, 417);
			this.pImages.TabIndex = 9;
			// 
			// lFolderImages
			// 
			this.lFolderImages.ContextMenu = this.mnuImages;
			this.lFolderImages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lFolderImages.LargeImageList = this.FolderImageList;
			this.lFolderImages.Location = new System.Drawing.Point(0, 0);
			this.lFolderImages.Name = "lFolderImages";
			this.lFolderImages.Size = new System.Drawing.Size(373, 417);
			this.lFolderImages.TabIndex = 4;
			this.lFolderImages.Visible = false;
			this.lFolderImages.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lFolderImages_ItemDrag);
			this.lFolderImages.SelectedIndexChanged += new System.EventHandler(this.lFolderImages_SelectedIndexChanged);
			// 
			// ibImageFiles
			// 
			this.ibImageFiles.ContextMenu = this.mnuImages;
			this.ibImageFiles.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ibImageFiles.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.helpProvider1.SetHelpKeyword(this.ibImageFiles, "mainpage");
			this.ibImageFiles.ImeMode = System.Windows.Forms.ImeMode.On;
			this.ibImageFiles.ItemHeight = 147;
			this.ibImageFiles.Location = new System.Drawing.Point(0, 0);
			this.ibImageFiles.Name = "ibImageFiles";
			this.ibImageFiles.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.helpProvider1.SetShowHelp(this.ibImageFiles, true);
			this.ibImageFiles.Size = new System.Drawing.Size(373, 298);
			this.ibImageFiles.TabIndex = 4;
			this.ibImageFiles.ThumbNailSize = new System.Drawing.Size(100, 100);
			this.ibImageFiles.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ibImageFiles_MouseMove);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(200, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 417);
			this.splitter1.TabIndex = 8;
			this.splitter1.TabStop = false;
			// 
			// pFolderPanel
			// 
			this.pFolderPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.pDirList,
																					   this.driveListBox1});
			this.pFolderPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.pFolderPanel.Location = new System.Drawing.Point(0, 0);
			this.pFolderPanel.Name = "pFolderPanel";
			this.pFolderPanel.Size = new System.Drawing.Size(200, 417);
			this.pFolderPanel.TabIndex = 7;
			// 
			// pDirList
			// 
			this.pDirList.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.dirListBox1});
			this.pDirList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pDirList.Location = new System.Drawing.Point(0, 21);
			this.pDirList.Name = "pDirList";
			this.pDirList.Size = new System.Drawing.Size(200, 396);
			this.pDirList.TabIndex = 9;
			// 
			// dirListBox1
			// 
			this.dirListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dirListBox1.IntegralHeight = false;
			this.dirListBox1.Location = new System.Drawing.Point(0, 0);
			this.dirListBox1.Name = "dirListBox1";
			this.dirListBox1.Size = new System.Drawing.Size(200, 396);
			this.dirListBox1.TabIndex = 10;
			this.dirListBox1.Change += new System.EventHandler(this.dirListBox1_Change);
			this.dirListBox1.SelectedIndexChanged += new System.EventHandler(this.dirListBox1_SelectedIndexChanged);
			// 
			// driveListBox1
			// 
			this.driveListBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.driveListBox1.Location = new System.Drawing.Point(0, 0);
			this.driveListBox1.Name = "driveListBox1";
			this.driveListBox1.Size = new System.Drawing.Size(200, 21);
			this.driveListBox1.TabIndex = 8;
			this.driveListBox1.SelectedIndexChanged += new System.EventHandler(this.driveListBox1_SelectedIndexChanged);
			// 
			// pTop
			// 
			this.pTop.BackColor = System.Drawing.Color.White;
			this.pTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																			   this.uiLabel1});
			this.pTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pTop.Location = new System.Drawing.Point(2, 2);
			this.pTop.Name = "pTop";
			this.pTop.Size = new System.Drawing.Size(576, 30);
			this.pTop.TabIndex = 0;
			// 
			// uiLabel1
			// 
			this.uiLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiLabel1.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
			this.uiLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uiLabel1.Location = new System.Drawing.Point(0, 0);
			this.uiLabel1.Name = "uiLabel1";
			this.uiLabel1.Size = new System.Drawing.Size(576, 30);
			this.uiLabel1.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("uiLabel1.Styles")));
			this.uiLabel1.TabIndex = 0;
			this.uiLabel1.Text = "My Computer";
			// 
			// splitter3
			// 
			this.splitter3.Location = new System.Drawing.Point(580, 49);
			this.splitter3.MinExtra = 0;
			this.splitter3.MinSize = 0;
			this.splitter3.Name = "splitter3";
			this.splitter3.Size = new System.Drawing.Size(2, 451);
			this.splitter3.TabIndex = 9;
			this.splitter3.TabStop = false;
			this.splitter3.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter3_SplitterMoved);
			this.splitter3.DoubleClick += new System.EventHandler(this.splitter3_DoubleClick);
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
																							   this.mbMain,
																							   this.File,
																							   this.tHelp,
																							   this.StatusBar,
																							   this.popupMenu1,
																							   this.popupMenu3});
			this.uiToolbarManager1.Commands.Add(this.cmFile);
			this.uiToolbarManager1.Commands.Add(this.cmNew);
			this.uiToolbarManager1.Commands.Add(this.cmOpen);
			this.uiToolbarManager1.Commands.Add(this.cmExit);
			this.uiToolbarManager1.Commands.Add(this.cmHelpContents);
			this.uiToolbarManager1.Commands.Add(this.cmHelpRegister);
			this.uiToolbarManager1.Commands.Add(this.cmGotoCataloguerCom);
			this.uiToolbarManager1.CustomizeImages.TransparentColor = System.Drawing.Color.Transparent;
			this.uiToolbarManager1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uiToolbarManager1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.uiToolbarManager1.HighlightColor = System.Drawing.SystemColors.Highlight;
			this.uiToolbarManager1.MenuFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.uiToolbarManager1.Parent = this;
			// 
			// mbMain
			// 
			this.mbMain.DefaultDockedSize = new System.Drawing.Size(0, 0);
			this.mbMain.DefaultFloatSize = new System.Drawing.Size(0, 0);
			this.mbMain.FloatLocation = new System.Drawing.Point(0, 0);
			this.mbMain.GrabHandle = DataDynamics.SharpUI.Toolbars.GrabHandleTypes.None;
			this.mbMain.IsDirty = true;
			this.mbMain.Location = new System.Drawing.Point(0, 1);
			this.mbMain.ShowToolbarOptions = false;
			this.mbMain.Size = new System.Drawing.Size(73, 21);
			this.mbMain.Stretch = true;
			this.mbMain.Text = null;
			this.mbMain.Tools.AddRange(new DataDynamics.SharpUI.Toolbars.Tool[] {
																					this.smFile,
																					this.smHelp});
			this.mbMain.ToolsHSpacing = 0;
			this.mbMain.ToolsVSpacing = 0;
			this.mbMain.Name = "mbMain";
			// 
			// smFile
			// 
			this.smFile.AdaptiveUICounter = 100;
			this.smFile.MergeOrder = 10;
			this.smFile.MergeType = DataDynamics.SharpUI.Toolbars.MergeTypes.Join;
			this.smFile.Name = "smFile";
			this.smFile.Size = new System.Drawing.Size(33, 19);
			this.smFile.SubBand = this.popupMenu1;
			this.smFile.Text = "&File";
			this.smFile.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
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
			this.popupMenu1.DetachableToolbarSettings.GrabHandle = DataDynamics.SharpUI.Toolbars.GrabHandleTypes.Top;
			this.popupMenu1.DetachableToolbarSettings.Name = null;
			this.popupMenu1.DetachableToolbarSettings.Stretch = false;
			this.popupMenu1.DetachableToolbarSettings.ToolsOverflow = DataDynamics.SharpUI.Toolbars.ToolOverflowTypes.AllowHideButton;
			this.popupMenu1.IsDirty = true;
			this.popupMenu1.Location = new System.Drawing.Point(0, 0);
			this.popupMenu1.Size = new System.Drawing.Size(82, 74);
			this.popupMenu1.Text = null;
			this.popupMenu1.Tools.AddRange(new DataDynamics.SharpUI.Toolbars.Tool[] {
																						this.tNew,
																						this.tOpen,
																						this.tExit});
			this.popupMenu1.ToolsHSpacing = 0;
			this.popupMenu1.ToolsVSpacing = 0;
			this.popupMenu1.Visible = false;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// tNew
			// 
			this.tNew.AdaptiveUICounter = 100;
			this.tNew.Command = this.cmNew;
			this.tNew.Image = ((System.Drawing.Image)(resources.GetObject("tNew.Image")));
			this.tNew.MergeOrder = 10;
			this.tNew.Name = "tNew";
			this.tNew.Size = new System.Drawing.Size(78, 22);
			this.tNew.Text = "New";
			this.tNew.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
			// 
			// cmNew
			// 
			this.cmNew.Category = "File";
			this.cmNew.Description = null;
			this.cmNew.Group = null;
			this.cmNew.Name = "cmNew";
			this.cmNew.Text = "New";
			this.cmNew.Tooltip = "";
			this.cmNew.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cmNew_Executed);
			// 
			// tOpen
			// 
			this.tOpen.AdaptiveUICounter = 100;
			this.tOpen.Command = this.cmOpen;
			this.tOpen.Image = ((System.Drawing.Image)(resources.GetObject("tOpen.Image")));
			this.tOpen.MergeOrder = 20;
			this.tOpen.Name = "tOpen";
			this.tOpen.Size = new System.Drawing.Size(78, 22);
			this.tOpen.Text = "&Open";
			this.tOpen.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
			// 
			// cmOpen
			// 
			this.cmOpen.Category = "File";
			this.cmOpen.Description = null;
			this.cmOpen.Group = null;
			this.cmOpen.Name = "cmOpen";
			this.cmOpen.Text = "Open";
			this.cmOpen.Tooltip = "";
			this.cmOpen.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cmOpen_Executed);
			// 
			// tExit
			// 
			this.tExit.AdaptiveUICounter = 100;
			this.tExit.BeginGroup = true;
			this.tExit.Command = this.cmExit;
			this.tExit.MergeOrder = 30;
			this.tExit.Name = "tExit";
			this.tExit.Size = new System.Drawing.Size(78, 22);
			this.tExit.Text = "E&xit";
			this.tExit.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
			this.tExit.Click += new System.EventHandler(this.tExit_Click);
			// 
			// cmExit
			// 
			this.cmExit.Category = "File";
			this.cmExit.Description = null;
			this.cmExit.Group = null;
			this.cmExit.Name = "cmExit";
			this.cmExit.Text = "E&xit";
			this.cmExit.Tooltip = "";
			this.cmExit.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cmExit_Executed);
			// 
			// smHelp
			// 
			this.smHelp.AdaptiveUICounter = 100;
			this.smHelp.BeginGroup = true;
			this.smHelp.MergeOrder = 40;
			this.smHelp.Name = "smHelp";
			this.smHelp.Size = new System.Drawing.Size(38, 19);
			this.smHelp.SubBand = this.popupMenu3;
			this.smHelp.Text = "&Help";
			this.smHelp.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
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
			this.popupMenu3.DetachableToolbarSettings.GrabHandle = DataDynamics.SharpUI.Toolbars.GrabHandleTypes.Top;
			this.popupMenu3.DetachableToolbarSettings.Name = null;
			this.popupMenu3.DetachableToolbarSettings.Stretch = false;
			this.popupMenu3.DetachableToolbarSettings.ToolsOverflow = DataDynamics.SharpUI.Toolbars.ToolOverflowTypes.AllowHideButton;
			this.popupMenu3.IsDirty = true;
			this.popupMenu3.Location = new System.Drawing.Point(0, 0);
			this.popupMenu3.Size = new System.Drawing.Size(214, 72);
			this.popupMenu3.Text = null;
			this.popupMenu3.Tools.AddRange(new DataDynamics.SharpUI.Toolbars.Tool[] {
																						this.tHelpContents,
																						this.tHelpRegister,
																						this.tCataloguerCom});
			this.popupMenu3.ToolsHSpacing = 0;
			this.popupMenu3.ToolsVSpacing = 0;
			this.popupMenu3.Visible = false;
			this.popupMenu3.Name = "popupMenu3";
			// 
			// tHelpContents
			// 
			this.tHelpContents.AdaptiveUICounter = 100;
			this.tHelpContents.Command = this.cmHelpContents;
			this.tHelpContents.Image = ((System.Drawing.Image)(resources.GetObject("tHelpContents.Image")));
			this.tHelpContents.Name = "tHelpContents";
			this.tHelpContents.Size = new System.Drawing.Size(210, 22);
			this.tHelpContents.Text = "&Contents";
			this.tHelpContents.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
			// 
			// cmHelpContents
			// 
			this.cmHelpContents.Category = "Help";
			this.cmHelpContents.Description = null;
			this.cmHelpContents.Group = null;
			this.cmHelpContents.Name = "cmHelpContents";
			this.cmHelpContents.Shortcuts.Add(new DataDynamics.SharpUI.Toolbars.ShortcutKey("F1", null, false, false, false));
			this.cmHelpContents.Text = "&Contents";
			this.cmHelpContents.Tooltip = null;
			this.cmHelpContents.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cmHelpContents_Executed);
			// 
			// tHelpRegister
			// 
			this.tHelpRegister.AdaptiveUICounter = 100;
			this.tHelpRegister.Command = this.cmHelpRegister;
			this.tHelpRegister.Name = "tHelpRegister";
			this.tHelpRegister.Size = new System.Drawing.Size(210, 22);
			this.tHelpRegister.Text = "&Register NORRALIN Cataloguer";
			this.tHelpRegister.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
			this.tHelpRegister.Click += new System.EventHandler(this.tHelpRegister_Click);
			// 
			// cmHelpRegister
			// 
			this.cmHelpRegister.Category = "Help";
			this.cmHelpRegister.Description = null;
			this.cmHelpRegister.Group = null;
			this.cmHelpRegister.Name = "cmHelpRegister";
			this.cmHelpRegister.Text = "&Register NORRALIN Cataloguer";
			this.cmHelpRegister.Tooltip = null;
			// 
			// tCataloguerCom
			// 
			this.tCataloguerCom.AdaptiveUICounter = 100;
			this.tCataloguerCom.Command = this.cmGotoCataloguerCom;
			this.tCataloguerCom.Name = "tCataloguerCom";
			this.tCataloguerCom.Size = new System.Drawing.Size(210, 22);
			this.tCataloguerCom.Text = "Visit NORRALIN Cataloguer on the web";
			this.tCataloguerCom.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
			// 
			// cmGotoCataloguerCom
			// 
			this.cmGotoCataloguerCom.Category = "Help";
			this.cmGotoCataloguerCom.Description = null;
			this.cmGotoCataloguerCom.Group = null;
			this.cmGotoCataloguerCom.Name = "cmGotoCataloguerCom";
			this.cmGotoCataloguerCom.Text = "Visit NORRALIN Cataloguer on the web";
			this.cmGotoCataloguerCom.Tooltip = null;
			this.cmGotoCataloguerCom.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.cmGotoCataloguerCom_Executed);
			// 
			// File
			// 
			this.File.DefaultDockedSize = new System.Drawing.Size(0, 0);
			this.File.DefaultFloatSize = new System.Drawing.Size(0, 0);
			this.File.DockingRow = 1;
			this.File.FloatLocation = new System.Drawing.Point(0, 0);
			this.File.IsDirty = true;
			this.File.Location = new System.Drawing.Point(0, 24);
			this.File.ShowToolbarOptions = true;
			this.File.Size = new System.Drawing.Size(65, 24);
			this.File.Text = "File";
			this.File.Tools.AddRange(new DataDynamics.SharpUI.Toolbars.Tool[] {
																				  this.bNew,
																				  this.bOpen});
			this.File.ToolsHSpacing = 0;
			this.File.ToolsVSpacing = 0;
			this.File.Name = "File";
			// 
			// bNew
			// 
			this.bNew.AdaptiveUICounter = 100;
			this.bNew.Command = this.cmNew;
			this.bNew.Image = ((System.Drawing.Image)(resources.GetObject("bNew.Image")));
			this.bNew.Name = "bNew";
			this.bNew.Size = new System.Drawing.Size(23, 22);
			this.bNew.Text = "New";
			this.bNew.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
			// 
			// bOpen
			// 
			this.bOpen.AdaptiveUICounter = 100;
			this.bOpen.Command = this.cmOpen;
			this.bOpen.Image = ((System.Drawing.Image)(resources.GetObject("bOpen.Image")));
			this.bOpen.Name = "bOpen";
			this.bOpen.Size = new System.Drawing.Size(23, 22);
			this.bOpen.Text = "Open catalogue";
			this.bOpen.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
			// 
			// tHelp
			// 
			this.tHelp.DefaultDockedSize = new System.Drawing.Size(0, 0);
			this.tHelp.DefaultFloatSize = new System.Drawing.Size(0, 0);
			this.tHelp.DockingOffset = 112;
			this.tHelp.DockingRow = 1;
			this.tHelp.FloatLocation = new System.Drawing.Point(0, 0);
			this.tHelp.IsDirty = true;
			this.tHelp.Location = new System.Drawing.Point(112, 24);
			this.tHelp.ShowToolbarOptions = true;
			this.tHelp.Size = new System.Drawing.Size(42, 24);
			this.tHelp.Text = "Help";
			this.tHelp.Tools.AddRange(new DataDynamics.SharpUI.Toolbars.Tool[] {
																				   this.bHelp});
			this.tHelp.ToolsHSpacing = 0;
			this.tHelp.ToolsVSpacing = 0;
			this.tHelp.Name = "tHelp";
			// 
			// bHelp
			// 
			this.bHelp.AdaptiveUICounter = 100;
			this.bHelp.Command = this.cmHelpContents;
			this.bHelp.Image = ((System.Drawing.Image)(resources.GetObject("bHelp.Image")));
			this.bHelp.Name = "bHelp";
			this.bHelp.Size = new System.Drawing.Size(23, 22);
			this.bHelp.Text = "&Help";
			this.bHelp.TextAlign = DataDynamics.SharpUI.Toolbars.ToolAlignTypes.Center;
			// 
			// StatusBar
			// 
			this.StatusBar.AllowDockLeft = false;
			this.StatusBar.AllowDockRight = false;
			this.StatusBar.AllowDockTop = false;
			this.StatusBar.AllowFloat = false;
			this.StatusBar.DefaultDockedSize = new System.Drawing.Size(0, 0);
			this.StatusBar.DefaultFloatSize = new System.Drawing.Size(0, 0);
			this.StatusBar.DockingArea = DataDynamics.SharpUI.Toolbars.DockAreaTypes.Bottom;
			this.StatusBar.FloatLocation = new System.Drawing.Point(0, 0);
			this.StatusBar.GrabHandle = DataDynamics.SharpUI.Toolbars.GrabHandleTypes.None;
			this.StatusBar.IsDirty = true;
			this.StatusBar.Location = new System.Drawing.Point(0, 0);
			this.StatusBar.ShowToolbarOptions = false;
			this.StatusBar.Size = new System.Drawing.Size(32, 20);
			this.StatusBar.Sizer = DataDynamics.SharpUI.Toolbars.SizerStyles.None;
			this.StatusBar.Stretch = true;
			this.StatusBar.Text = "Ready";
			this.StatusBar.ToolsHSpacing = 2;
			this.StatusBar.ToolsVSpacing = 0;
			this.StatusBar.Name = "StatusBar";
			// 
			// cmFile
			// 
			this.cmFile.Category = "File";
			this.cmFile.Commands.Add(this.cmNew);
			this.cmFile.Description = null;
			this.cmFile.Group = null;
			this.cmFile.Name = "cmFile";
			this.cmFile.PopupSize = new System.Drawing.Size(0, 0);
			this.cmFile.Text = "File";
			this.cmFile.Tooltip = null;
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
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(804, 520);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.splitter3,
																		  this.pLeftPane,
																		  this.dockRight1,
																		  this.dockLeft1,
																		  this.dockTop1,
																		  this.dockBottom1});
			this.HelpButton = true;
			this.helpProvider1.SetHelpKeyword(this, "main");
			this.helpProvider1.SetHelpString(this, "This is your Cataloguer workspace");
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.Name = "frmMain";
			this.helpProvider1.SetShowHelp(this, true);
			this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultBounds;
			this.Text = "NORRALIN Cataloguer";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.pLeftPane.ResumeLayout(false);
			this.pFileBrowser.ResumeLayout(false);
			this.pImages.ResumeLayout(false);
			this.pFolderPanel.ResumeLayout(false);
			this.pDirList.ResumeLayout(false);
			this.pTop.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiLabel1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Variables and constants

		private const int kSplashUpdateInterval_ms = 200;
		private const int kMinAmountOfSplashTime_ms = 8000;
		private static string strFileToOpen = null;
		/// <summary>
		/// Pane width saved when splitter3 is double-clicked to collapse the pane; it holds 0 until
		/// the first collapse.
		/// </summary>
		private int LeftPaneWidth;
		/// <summary>
		/// Decides which view supplies the selection for adding, viewing and dragging; starts as
		/// ThumbnailView to match what frmMain_Load shows.
		/// </summary>
		private CurrentViews CurrentView = CurrentViews.ThumbnailView;
		/// <summary>
		/// Set when configuration fails to load, so frmMain_Closing lets the window close without
		/// the splash screen.
		/// </summary>
		private bool AppInitError = false;

		//Main menu items and controls
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuExit;

		//Workspace
		public Workspace Workspace;

		//Folder handling
		public System.Windows.Forms.ImageList FolderImageList;

		//Image context menu
		private System.Windows.Forms.ContextMenu mnuImages;
		private System.Windows.Forms.MenuItem mnuViewImage;
		private System.Windows.Forms.MenuItem mnuAddToCatalog;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem menuViewDetail;
		private System.Windows.Forms.MenuItem mnuViewThumbnail;
		private System.Windows.Forms.MenuItem mnuThumbnailSize;
		private System.Windows.Forms.MenuItem mnuXSmall;
		private System.Windows.Forms.MenuItem mnuSmall;
		private System.Windows.Forms.MenuItem mnuNormal;
		private System.Windows.Forms.MenuItem mnuLarge;
		private System.Windows.Forms.MenuItem mnuXLarge;
		private System.Windows.Forms.MenuItem mnuNewCatalog;
		private System.Windows.Forms.MenuItem mnuOpen;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuHelpContents;

        private System.Windows.Forms.Panel pTop;
		private DataDynamics.SharpUI.Input.UiLabel uiLabel1;

		private System.Windows.Forms.Splitter splitter3;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pLeftPane;
		private System.Windows.Forms.Panel pFileBrowser;
		
		private System.Windows.Forms.HelpProvider helpProvider1;
		private DataDynamics.SharpUI.Toolbars.UiToolbarManager uiToolbarManager1;
		private DataDynamics.SharpUI.Toolbars.Dock dockTop1;
		private DataDynamics.SharpUI.Toolbars.Dock dockRight1;
		private DataDynamics.SharpUI.Toolbars.Dock dockBottom1;
		private DataDynamics.SharpUI.Toolbars.Dock dockLeft1;
		private DataDynamics.SharpUI.Toolbars.Command cmNew;
		private DataDynamics.SharpUI.Toolbars.Menubar mbMain;
		private DataDynamics.SharpUI.Toolbars.PopupTool smFile;
		private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu1;
		private DataDynamics.SharpUI.Toolbars.ButtonTool tNew;
		private DataDynamics.SharpUI.Toolbars.Command cmOpen;
		private DataDynamics.SharpUI.Toolbars.ButtonTool tOpen;
		private DataDynamics.SharpUI.Toolbars.Command cmExit;
		private DataDynamics.SharpUI.Toolbars.ButtonTool tExit;
		private System.Windows.Forms.MenuItem menuItem13;
		private DataDynamics.SharpUI.Toolbars.PopupCommand cmFile;
		private DataDynamics.SharpUI.Toolbars.Command cmHelpContents;
		private DataDynamics.SharpUI.Toolbars.PopupTool smHelp;
		private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu3;
		private DataDynamics.SharpUI.Toolbars.ButtonTool tHelpContents;
		private Microsoft.VisualBasic.Compatibility.VB6.DriveListBox driveListBox1;
		private System.Windows.Forms.Panel pFolderPanel;
		private Microsoft.VisualBasic.Compatibility.VB6.DirListBox dirListBox1;
		private System.Windows.Forms.Panel pDirList;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pImages;
		public System.Windows.Forms.ListView lFolderImages;
		private Cataloguer.Components.ImageBrowser ibImageFiles;
		private DataDynamics.SharpUI.Toolbars.Command cmHelpRegister;
		private DataDynamics.SharpUI.Toolbars.ButtonTool tHelpRegister;
		private DataDynamics.SharpUI.Toolbars.ButtonTool bNew;
		private DataDynamics.SharpUI.Toolbars.ButtonTool bOpen;
		private DataDynamics.SharpUI.Toolbars.ButtonTool bHelp;
		private DataDynamics.SharpUI.Toolbars.Statusbar StatusBar;
		private DataDynamics.SharpUI.Toolbars.Toolbar File;
		private DataDynamics.SharpUI.Toolbars.Toolbar tHelp;
		private DataDynamics.SharpUI.Toolbars.Command cmGotoCataloguerCom;
		private DataDynamics.SharpUI.Toolbars.ButtonTool tCataloguerCom;

		private System.Windows.Forms.Timer tmrProgress;
		private System.Windows.Forms.ToolTip tipToolTip;

		#endregion

		/// <summary>
		/// Each size handler clears the other four checks by hand to keep one size marked, then
		/// reloads thumbnails at a side length 22 pixels from its neighbour: 20, 42, 64, 86 or 108.
		/// </summary>
		private void mnuXSmall_Click(object sender, System.EventArgs e)
		{
			mnuXSmall.Checked = true;
			mnuSmall.Checked = false;
			mnuNormal.Checked = false;
			mnuLarge.Checked = false;
			mnuXLarge.Checked = false;

			ResizeFolderImages(20);
		}

		private void mnuSmall_Click(object sender, System.EventArgs e)
		{
			mnuXSmall.Checked = false;
			mnuSmall.Checked = true;
			mnuNormal.Checked = false;
			mnuLarge.Checked = false;
			mnuXLarge.Checked = false;

			ResizeFolderImages(42);
		}

		private void mnuNormal_Click(object sender, System.EventArgs e)
		{
			mnuXSmall.Checked = false;
			mnuSmall.Checked = false;
			mnuNormal.Checked = true;
			mnuLarge.Checked = false;
			mnuXLarge.Checked = false;

			ResizeFolderImages(64);
		}

		private void mnuLarge_Click(object sender, System.EventArgs e)
		{
			mnuXSmall.Checked = false;
			mnuSmall.Checked = false;
			mnuNormal.Checked = false;
			mnuLarge.Checked = true;
			mnuXLarge.Checked = false;

			ResizeFolderImages(86);
		}

		private void mnuXLarge_Click(object sender, System.EventArgs e)
		{
			mnuXSmall.Checked = false;
			mnuSmall.Checked = false;
			mnuNormal.Checked = false;
			mnuLarge.Checked = false;
			mnuXLarge.Checked = true;

			ResizeFolderImages(108);
		}

		private void lFolderImages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The event also fires when the selection empties, so that case is skipped.
			if (lFolderImages.SelectedItems.Count == 0) return;

			// Only the first selected file is shown in the detail list, replacing its contents.
			ibImageFiles.Items.Clear();
			ibImageFiles.AddFile((string) lFolderImages.SelectedItems[0].Tag);
		}

		/// <summary>
		/// Drag payload built by both drag handlers: the prefix frmMain|| followed by each full
		/// path, each ending in *.
		/// </summary>
		public string SelectedFileList;

		/// <summary>
		/// Wired to the detail list's MouseMove: with the left button held it starts a copy drag of
		/// the selected files, but only in detail view; in thumbnail view the ItemDrag handler
		/// below does the dragging.
		/// </summary>
		private void ibImageFiles_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Left)
			{
				bool SomethingSelected = false;

				// The prefix is written before the view check, so SelectedFileList is reset on
				// every left-button move even when no drag follows.
				SelectedFileList = "frmMain||";
				if (CurrentView == CurrentViews.ThumbnailView)
				{
					return;
				}
				
				SomethingSelected = false;
				foreach(vbAccelerator.Components.ListBox.EXIFListBoxItem i in ibImageFiles.SelectedItems)
				{
					SelectedFileList += i.FileName + "*";
					SomethingSelected = true;
				}

				if (SomethingSelected == false)
				{
					return;
				}

				// Example: selecting C:\Pics\a.jpg and C:\Pics\b.png sends
				// frmMain||C:\Pics\a.jpg*C:\Pics\b.png*.
				ibImageFiles.DoDragDrop(SelectedFileList, DragDropEffects.Copy);
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Any error from showing the shared context menu at the cursor is swallowed.
				try
				{
					lFolderImages.ContextMenu.Show(lFolderImages, new Point(e.X, e.Y));
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Handles ItemDrag of the thumbnail list, so it runs only when an item is actually
		/// dragged; each item's Tag holds its full path.
		/// </summary>
		private void lFolderImages_ItemDrag(object sender, ItemDragEventArgs e)
		{

			SelectedFileList = "frmMain||";
			bool SomethingSelected = false;

                foreach(ListViewItem i in lFolderImages.SelectedItems)
                {
                    SelectedFileList += i.Tag + "*";
                    SomethingSelected = true;
                }


			if (SomethingSelected == false)
			{
				return;
			}

            lFolderImages.DoDragDrop(SelectedFileList, DragDropEffects.Copy);
        }

		private void cmGotoCataloguerCom_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			Browser.Open("http://www.vendor.example/");
		}

		private void driveListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Setting Path to the drive root raises the folder list's Change event, whose
				// handler reloads the images; a drive without media throws IOException, which is
				// reported before the drive list is redrawn.
				dirListBox1.Path = driveListBox1.Drive;
			}
			catch(System.IO.IOException)
			{
				MessageBox.Show("There is no disk in the drive.");
				driveListBox1.Refresh();
			}
		}

		private void cmExit_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			this.Close();
		}

		private void cmOpen_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			OpenFileDialog dlgOpen = new OpenFileDialog();
			dlgOpen.Filter = "Catalog files (*.cml)|*.cml|All files (*.*)|*.*" ;
			dlgOpen.Title = "Open catalog file";
            dlgOpen.FilterIndex = 0 ;
			dlgOpen.RestoreDirectory = true;
				
			if(dlgOpen.ShowDialog() == DialogResult.OK)
			{
				// The wait window is closed on every exit path below.
				frmWait Wait = new frmWait();
				Wait.Show();

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// Ok, let's check if this a valid catalog
				System.Data.OleDb.OleDbConnection objConn = null;
				try
				{
				
					// Jet opens the chosen file as a database; a file it cannot open throws here
					// and is treated as not a catalogue.
					objConn = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" 
						+ "Data Source=" + dlgOpen.FileName );
					objConn.Open();
	
					// Each query names every column required in fil_files, fld_fields and
					// fil_bitmaps, and ExecuteScalar runs only so that a missing table or column
					// throws into the catch below.
					System.Data.OleDb.OleDbCommand objComm = new System.Data.OleDb.OleDbCommand("select fil_id, fil_filename, fil_sAttribute1, fil_sAttribute2, fil_sAttribute3, fil_sAttribute4, fil_sAttribute5, fil_sAttribute6, fil_iAttribute1, fil_iAttribute2, fil_iAttribute3, fil_iAttribute4, fil_mAttribute1, fil_mAttribute2, fil_bAttribute1, fil_bAttribute2, fil_dAttribute1, fil_dAttribute2, fil_xAttribute1, fil_category, fil_subcategory from fil_files");
					objComm.Connection = objConn;
					objComm.ExecuteScalar();
	
					System.Data.OleDb.OleDbCommand objComm2 = new System.Data.OleDb.OleDbCommand("select fld_id, fld_fieldname, fld_friendlyname, fld_multiline, fld_used, fld_fieldtype, fld_report from fld_fields");
					objComm2.Connection = objConn;
					objComm2.ExecuteScalar();
				
					System.Data.OleDb.OleDbCommand objComm3 = new System.Data.OleDb.OleDbCommand("select fil_bitmap_id, fil_id, fil_bitmap from fil_bitmaps");
					objComm3.Connection = objConn;
					objComm3.ExecuteScalar();
	
					objConn.Close();
				}
				catch(Exception)
				{
					if (objConn != null) objConn.Close();
					Wait.Close();
					Wait = null;
					MessageBox.Show("The selected file is not a NORRALIN Cataloguer catalogue file.");

					return;
				}

                // Check if the file is already open
                if (Workspace.Catalogs.IsLoaded(dlgOpen.FileName) == true)
				{
					Wait.Close();
					Wait = null;
					MessageBox.Show("This catalogue is already open. Please close it before trying to overwrite it.");
					return;
				}

                // Reached only after the file passed the probe and is not already open in another
                // catalogue window.
                OpenCatalog( dlgOpen.FileName );

				Wait.Close();
				Wait = null;

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			}
		}

		private void splitter3_SplitterMoved(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
		
		}

		private void splitter3_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-click toggles the left pane between collapsed at 10 pixels and its saved
			// width; a pane that is exactly 10 wide counts as collapsed.
			if (pLeftPane.Width == 10)
			{
				pLeftPane.Width = LeftPaneWidth;
			}
			else
			{
				LeftPaneWidth = pLeftPane.Width;
				pLeftPane.Width = 10;
			}
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuHelpContents_Click(object sender, System.EventArgs e)
		{
            // The help file is looked up below the Windows system directory, and its table of
            // contents is opened.
            string helpFilePath = Environment.SystemDirectory + "\\NORRALIN\\Cataloguer\\NORRALIN Cataloguer.chm";

            Help.ShowHelp(this, helpFilePath, HelpNavigator.TableOfContents);
		}

		private void cmNew_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
            try
            {
                // Passing no file path creates an empty catalogue; if the new form already marks
                // itself as closing, it is not shown.
                frmCatalog newCatalog = new frmCatalog(this.Workspace, null);

                if (newCatalog.IsClosing)
                {
                    return;
                }

                newCatalog.MdiParent = this;
                newCatalog.WindowState = FormWindowState.Maximized;

                newCatalog.Show();
            }
            catch (Exception exc)
            {
                // Any failure while creating or showing the window is reported through
                // HandleError.
                Workspace.HandleError(exc, "creating new catalogue");
            }
                
		}

		private void tExit_Click(object sender, System.EventArgs e)
		{
		
		}

		private void cmHelpContents_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
            frmHelp oHelp = new frmHelp();
            string helpFilePath = Environment.SystemDirectory + "\\NORRALIN\\Cataloguer\\NORRALIN Cataloguer.chm";

            Help.ShowHelp(oHelp, helpFilePath, HelpNavigator.TableOfContents);

			oHelp = null;
		}

		private void dirListBox1_Change(object sender, System.EventArgs e)
		{
			// A folder that may not be read is reported, and the loading message cleared.
			try
			{
				LoadFolderImages(dirListBox1.Path);
			}
			catch (UnauthorizedAccessException ex)
			{
				StatusBar.Text = "";
				Workspace.HandleError(ex, "loading the folder's pictures");
			}
		}

		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Skipped after a start-up failure or for a registered copy; otherwise the splash is
			// shown in closing mode, and a Cancel from it keeps the window open.
			if (AppInitError == true || Workspace.Config.IsRegistered() == true)
			{
				return;
			}

            bool bExit = ShowSplashScreen( true );
            if ( ! bExit ) //User declined
            {
                e.Cancel = true;
            }
		}
        
        #region CodeHelpVariable
        private void Status(string StatusText)
        {
            StatusBar.Text = StatusText;
            // DoEvents lets the status bar repaint before the caller's long-running work blocks
            // the UI thread.
            Application.DoEvents();
        }
        #endregion

        #region classes and methods

        /// <summary>
        /// Adds the selected files of the visible view to the active catalogue, skipping paths it
        /// already holds, and reports both counts.
        /// </summary>
        private void AddFilesToCatalog()
        {
            Status("Adding files...");
            int FilesAdded = 0;
            int iNumDuplicates = 0;

            if (Workspace.Catalogs.ActiveCatalog == null)
            {
                MessageBox.Show("You must create or open a catalogue first before adding files.");
                Status("");
                return;
            }

            string strFilename;
            // Thumbnail items carry the path in Tag, while detail items expose it as FileName.
            if (CurrentView == CurrentViews.ThumbnailView)
            {
                foreach (System.Windows.Forms.ListViewItem i in lFolderImages.SelectedItems)
                {
                    strFilename = (string)i.Tag;

                    if (Workspace.Catalogs.ActiveCatalog.Files.Exists(strFilename) == false)
                    {
                        Workspace.Catalogs.ActiveCatalog.Files.Add(strFilename);
                        FilesAdded++;
                    }
                    else
                    {
                        iNumDuplicates++;
                    }
                }
            }
            else
            {
                foreach (vbAccelerator.Components.ListBox.EXIFListBoxItem i in ibImageFiles.SelectedItems)
                {
                    strFilename = i.FileName;

                    if (Workspace.Catalogs.ActiveCatalog.Files.Exists(strFilename) == false)
                    {
                        Workspace.Catalogs.ActiveCatalog.Files.Add(strFilename);
                        FilesAdded++;
                    }
                    else
                    {
                        iNumDuplicates++;
                    }
                }
            }

            // Check if no files were selected
            if (FilesAdded == 0 && iNumDuplicates == 0)
            {
                // Nothing added and nothing skipped means the selection was empty.
                MessageBox.Show("Please select an image first before using this command.");
                Status("");
                return;
            }

            // Else notify the user how many files were entered into catalog
            else
            {
                // Example: 3 new files and 1 duplicate give You have added 3 files. 1 file was
                // skipped because it already exists in the catalogue.
                string strMsg = "You have added " + FilesAdded.ToString() + (FilesAdded == 1 ? " file" : " files");
                if (iNumDuplicates > 0)
                {
                    strMsg += ". " + iNumDuplicates + " " + (iNumDuplicates == 1 ? "file was skipped because it" : "files were skipped because they") 
                        + " already " + (iNumDuplicates == 1 ? "exists" : "exist") + " in the catalogue";
                }
                strMsg += ".";
                
                MessageBox.Show(strMsg);
                Status("");
            }
        }

        /// <summary>
        /// Opens the first selected file of the visible view in a new viewer window; the Bitmap is
        /// read from the path, so a missing or unreadable file throws here.
        /// </summary>
        private void mnuViewImage_Click(object sender, System.EventArgs e)
        {
            frmViewImage ViewFrm = null;
            if (CurrentView == CurrentViews.ThumbnailView)
            {
                if (lFolderImages.SelectedItems.Count == 0)
                {
                    MessageBox.Show("Please select an image first before using this command.");
                    return;
                }

                ViewFrm = new frmViewImage();
                ViewFrm.pictureBox1.Image = new Bitmap((string)lFolderImages.SelectedItems[0].Tag);
            }
            else
            {
                if (ibImageFiles.SelectedItems.Count == 0)
                {
                    MessageBox.Show("Please select an image first before using this command.");
                    return;
                }

                string FileName = ((vbAccelerator.Components.ListBox.EXIFListBoxItem)ibImageFiles.SelectedItems[0]).FileName;

                ViewFrm = new frmViewImage();
                ViewFrm.pictureBox1.Image = new Bitmap(FileName);
            }

            ViewFrm.Show();
        }

		private void mnuFile_Click(object sender, System.EventArgs e)
		{
			
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void mnuNewCatalog_Click(object sender, System.EventArgs e)
		{
            try
            {
                // Same steps as cmNew_Executed, reached from the classic main menu.
                frmCatalog newCatalog = new frmCatalog(this.Workspace, null);

                if (newCatalog.IsClosing)
                {
                    return;
                }

                newCatalog.MdiParent = this;
                newCatalog.WindowState = FormWindowState.Maximized;

                newCatalog.Show();
            }
            catch (Exception exc)
            {
                Workspace.HandleError(exc, "creating new catalogue");
            }
		}

		public void LoadtvFolderTree()
		{
		}

		private void frmMain_Load(object sender, System.EventArgs e)
		{
            // An expired evaluation closes at once; frmMain_Closing then shows the splash without
            // the closing text, because ShowSplashScreen skips it when expired.
            if (Workspace.Config.EvaluationExpired == true)
            {
                // Closed once the window is up: Mono cannot show a form that closed in its Load.
                this.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }

            if (Workspace.Config.IsLoaded == false)
            {
                // LastException is read from the Workspace type itself; AppInitError is set before
                // Close so the closing handler skips the splash.
                Workspace.HandleError(Cataloguer.Workspace.Config.LastException, "initialising application");
                AppInitError = true;
                this.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }

            // Guarded because an empty folder list has no entry at index 0.
            if (this.dirListBox1.DirListCount > 0)
            {
                dirListBox1.SelectedIndex = 0;
            }
            
            mnuViewThumbnail.Checked = true;
            mnuXSmall.Checked = false;
            mnuSmall.Checked = false;
            mnuNormal.Checked = true;
            mnuLarge.Checked = false;
            mnuXLarge.Checked = false;
            // Shows the thumbnail list and sets CurrentView; the checks above mark Normal, which
            // matches the 64-pixel ImageList size set in InitializeComponent.
            mnuViewThumbnail_Click(this, null);

            // The return value is ignored here; only the closing path acts on a Cancel.
            ShowSplashScreen( false );  
            
            // A command-line catalogue opens after the splash, without the probe that
            // cmOpen_Executed runs on chosen files.
            if (strFileToOpen != null)
            {
                OpenCatalog(strFileToOpen);
            }
        }

        /// <summary>
        /// Returns false only when the splash ends with Cancel; Yes shows the registration form and
        /// then returns true, as does any other result.
        /// </summary>
        public bool ShowSplashScreen(bool IsClosing)
        {
            frmSplash frmSplash = new frmSplash(Workspace);

            // The closing text is set only when quitting during a running evaluation; otherwise
            // the splash keeps its default mode.
            if (IsClosing && Workspace.Config.EvaluationExpired == false)
            {
                frmSplash.SetMode("NORRALIN Cataloguer", "Close NORRALIN Cataloguer", "Thank you for using NORRALIN Cataloguer. Please consider registering your copy.", true);
            }

            frmSplash.ShowDialog();

            if (frmSplash.DialogResult == DialogResult.Yes)
            {
                ShowRegisterForm();
            }

            else if (frmSplash.DialogResult == DialogResult.Cancel)
            {
                return false;
            }
            
            frmSplash.Close();
            frmSplash = null;

            return true;
        }

        public void ShowRegisterForm()
        {
            // Refuses to open the registration form for a copy that is already registered.
            if (Workspace.Config.IsRegistered())
            {
                MessageBox.Show("This copy of Cataloguer is already registered.");
                return;
            }

            frmRegister RegForm = new frmRegister( Workspace );
            RegForm.ShowDialog();
        }

        /// <summary>
        /// Loads files in the current folder depending on the view in force
        /// </summary>
        /// <param name="Folder"></param>
        private void LoadFolderImages(string Folder)
        {
            // show progress message
            StatusBar.Text = "Loading images...";
            Application.DoEvents();

            // ListView.Clear removes columns as well as items, so the three columns are added back
            // on every load; the ImageList is cleared at the same time so that image indexes
            // restart at 0.
            lFolderImages.Clear();
            FolderImageList.Images.Clear();
            // With its handle made, the ImageList copies each picture as it is added, so the
            // decoded files can be released at once.
            IntPtr FolderImageListHandle = FolderImageList.Handle;

            lFolderImages.Columns.Add("File", 100, HorizontalAlignment.Left);
            lFolderImages.Columns.Add("Location", 200, HorizontalAlignment.Left);
            lFolderImages.Columns.Add("Column 3", 200, HorizontalAlignment.Left);

            // Patterns run in this order, so thumbnails appear grouped by type: bmp, jpg, jpeg,
            // gif, then png.
            LoadFolderImages(Folder, "*.bmp");
            LoadFolderImages(Folder, "*.jpg");
            LoadFolderImages(Folder, "*.jpeg");
            LoadFolderImages(Folder, "*.gif");
            LoadFolderImages(Folder, "*.png");

            // Add folder things too
            ibImageFiles.Items.Clear();
            // The detail list reads the folder itself, separately from the patterns above.
            ibImageFiles.AddFolder(Folder);

            StatusBar.Text = "";
        }

        /// <summary>
        /// Load the images of one file type into the imagelist
        /// </summary>
        /// <param name="Folder"></param>
        /// <param name="searchPattern"></param>
        private void LoadFolderImages(string Folder, string searchPattern)
        {

            // Each pattern is matched only in Folder itself, not in its subfolders.
            string[] fileList = Directory.GetFiles(Folder, searchPattern);
            foreach (string fileName in fileList)
            {
                // Example: Folder C:\Pics and file C:\Pics\cat.jpg give cat.jpg for the name and
                // Location texts, and C:\Pics\ for Column 3.
                string NonFilename = fileName.Replace(Folder, "").Replace("\\", "");
                // Every match is fully decoded into a Bitmap, which the ImageList copies; a file
                // that cannot be read or decoded is left out, and the load goes on.
                try
                {
                    using (Bitmap Picture = new Bitmap(fileName))
                        FolderImageList.Images.Add(Picture);
                }
                catch (Exception)
                {
                    continue;
                }

                ListViewItem item = new ListViewItem(fileName.Replace(Folder, "").Replace("\\", ""));
                item.SubItems.Add(fileName.Replace(Folder, "").Replace("\\", ""));
                item.SubItems.Add(fileName.Replace(NonFilename, ""));
                item.Tag = fileName;
                // The item points at the bitmap just added, which holds only because both lists
                // are cleared together before loading.
                item.ImageIndex = FolderImageList.Images.Count - 1;

                lFolderImages.Items.Add(item);
            }
        }

        private void tvFolderTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Nodes without a Tag are ignored; a tagged node's Tag is taken as a folder path.
            if (e.Node.Tag == null)
            {
                return;
            }

            LoadFolderImages((string)e.Node.Tag);
        }

        private void tvFolderTree_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
        }

        private void mnuViewThumbnail_Click(object sender, System.EventArgs e)
        {
            menuViewDetail.Checked = false;
            mnuViewThumbnail.Checked = true;
            // The size submenu works only in this view, because sizes apply only to the thumbnail
            // ImageList.
            mnuThumbnailSize.Enabled = true;
            ibImageFiles.Visible = false;
            lFolderImages.Visible = true;

            CurrentView = CurrentViews.ThumbnailView;
        }

        private void menuViewDetail_Click(object sender, System.EventArgs e)
        {
            // Only one of the two views that fill pImages is visible at a time; the size submenu
            // is disabled in detail view.
            menuViewDetail.Checked = true;
            mnuViewThumbnail.Checked = false;
            mnuThumbnailSize.Enabled = false;
            ibImageFiles.Visible = true;
            lFolderImages.Visible = false;
            CurrentView = CurrentViews.PictureProperties;
                
        }

        private void lFolderImages_DoubleClick(object sender, System.EventArgs e)
        {
            frmViewImage ViewFrm = new frmViewImage();
            ViewFrm.pictureBox1.Image = new Bitmap((string)lFolderImages.SelectedItems[0].Tag);
        }

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void mnuOpen_Click(object sender, System.EventArgs e)
        {
        }

        private void OpenCatalog(string CatalogFile)
        {
            // Opens the given path as a maximized MDI child of this window.
            frmCatalog OpenCat = new frmCatalog(this.Workspace, CatalogFile);
            OpenCat.MdiParent = this;
            OpenCat.WindowState = FormWindowState.Maximized;

            OpenCat.Show();
        }

        /// <summary>
        /// Resizes the list of images in the current view 
        /// </summary>
        /// <param name="Size"></param>
        /// <param name="Relative"></param>
        public void ResizeFolderImages(int Size, bool Relative)
        {
            // Example: with 64-pixel thumbnails, a call with 22 and Relative true sets 86.
            if (Relative == true)
            {
                Size += lFolderImages.LargeImageList.ImageSize.Width;
            }

            ResizeFolderImages(Size);
        }

        public void ResizeFolderImages(int Size)
        {
            //Assign the new thumbnail size
            FolderImageList.ImageSize = new System.Drawing.Size(Size, Size);

            // Thumbnails are drawn into the ImageList only while loading, so the current folder is
            // reloaded to rebuild them at the new square size.
            LoadFolderImages(dirListBox1.Path);
        }


        private void mnuImages_Popup(object sender, System.EventArgs e)
        {
		
        }

        private void mnuAddToCatalog_Click(object sender, System.EventArgs e)
        {
            // The context menu command shares AddFilesToCatalog, so it follows the same view and
            // duplicate rules.
            AddFilesToCatalog();
        }

        private void lFolderImages_DoubleClick_1(object sender, System.EventArgs e)
        {
            AddFilesToCatalog();
        }
        #endregion

        private void dirListBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void tHelpRegister_Click(object sender, System.EventArgs e)
        {
            // The Help menu item opens the same registration form as a Yes from the splash screen.
            ShowRegisterForm();
        }

    }

    
}
