/*
 * Opens or creates a catalogue for this window, then shows its categories and subcategories as a
 * tree and fills the category lists used for capture and search. A null file path makes the
 * constructor copy the configured template to a file the user picks. The constructor then refuses
 * a catalogue the workspace already has loaded, loads it, subscribes to its file events, builds
 * the field inputs and the tree, selects the root node and starts in thumbnail view and capturing
 * mode. The category and subcategory are read from how deep the selected tree node sits.
 * LoadCategoryTree rebuilds the whole tree but keeps the user's selection where the names still
 * exist.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using DataDynamics.SharpUI.Toolbars;
using DataDynamics.SharpUI.Input;

using vbAccelerator.Components.ListBox;

using Cataloguer.Components;

namespace Cataloguer {
	public partial class frmCatalog : System.Windows.Forms.Form {

		/// <summary>
		/// The catalogue shown by this window. It stays null if the constructor stops early because
		/// the dialog was cancelled or the file was already open.
		/// </summary>
		public  Catalog Catalog;

		/// <summary>
		/// Used by the constructor to check whether a catalogue file is already loaded and to load
		/// it.
		/// </summary>
		private Workspace Workspace;

		private bool BusyAdding = false;
    
		/// <summary>
		/// Required designer variable.
		/// </summary>
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Splitter splitter1;
    private System.Windows.Forms.ListView lvImages;
    private System.Windows.Forms.ImageList ImageList;
    private System.Windows.Forms.DataGrid dataGrid1;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.TextBox t_sAttribute1;
    private System.Windows.Forms.TextBox t_sAttribute2;
    private System.Windows.Forms.TextBox t_sAttribute3;
    private System.Windows.Forms.TextBox t_sAttribute4;
    private System.Windows.Forms.CheckBox c_bAttribute1;
    private System.Windows.Forms.CheckBox c_bAttribute2;
    private System.Windows.Forms.Label l_sAttribute1;
    private System.Windows.Forms.Label l_sAttribute2;
    private System.Windows.Forms.Label l_sAttribute3;
    private System.Windows.Forms.Label l_sAttribute4;
    private System.Windows.Forms.Label l_iAttribute1;
    private System.Windows.Forms.Label l_iAttribute2;
    private System.Windows.Forms.Label l_iAttribute3;
    private System.Windows.Forms.Label l_iAttribute4;
    private System.Windows.Forms.Label l_mAttribute1;
    private System.Windows.Forms.Label l_mAttribute2;
    private System.Windows.Forms.Label l_bAttribute1;
    private System.Windows.Forms.Label l_bAttribute2;
    private System.Windows.Forms.ContextMenu mnuInputPanel;
    private System.Windows.Forms.MenuItem mnuEditInputPanel;
    private System.Windows.Forms.Label l_dAttribute2;
    private System.Windows.Forms.Label l_dAttribute1;
    private DataDynamics.SharpUI.Input.UiButton btnSave;
    private DataDynamics.SharpUI.Input.UiButton btnCancelChanges;
    private DataDynamics.SharpUI.Input.UiNumericEditBox t_mAttribute1;
    private DataDynamics.SharpUI.Input.UiNumericEditBox t_mAttribute2;
    private DataDynamics.SharpUI.Input.UiNumericEditBox t_iAttribute1;
    private DataDynamics.SharpUI.Input.UiNumericEditBox t_iAttribute2;
    private DataDynamics.SharpUI.Input.UiNumericEditBox t_iAttribute3;
    private DataDynamics.SharpUI.Input.UiNumericEditBox t_iAttribute4;
    private System.Windows.Forms.Panel pTop;
    private DataDynamics.SharpUI.Input.UiLabel lblTitle;
    private System.Windows.Forms.Panel pFill;
    private System.Windows.Forms.Splitter splitter4;
    private System.Windows.Forms.TreeView tvCats;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox cCategory;
    private System.Windows.Forms.ComboBox cSubCategory;
    private System.Windows.Forms.Panel pImages;
    private System.Windows.Forms.ContextMenu ctxImages;
    private System.Windows.Forms.MenuItem mnuView;
    private System.Windows.Forms.Panel panel2;
    private Cataloguer.Components.ImageBrowser ibImageBrowser;
    private System.Windows.Forms.MenuItem mnuRemoveFromCatalogue;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Panel pLeft;
    private System.Windows.Forms.ComboBox cField1;
    private System.Windows.Forms.ComboBox cOperator1;
    private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
    private System.Windows.Forms.TextBox tCrit1;
    private System.Windows.Forms.ComboBox cField2;
    private System.Windows.Forms.TextBox tCrit2;
    private System.Windows.Forms.ComboBox cOperator2;
    private System.Windows.Forms.Button btnFind;
    private System.Windows.Forms.ComboBox cFindCategory;
    private System.Windows.Forms.CheckBox cAnd2;
    private System.Windows.Forms.CheckBox cAnd1;
    private System.Windows.Forms.ComboBox cFindSubCategory;
    private System.Windows.Forms.Panel pCriteria;
    private System.Windows.Forms.HelpProvider helpProvider1;
    internal bool PrintFormIsOpen = false;
    private System.Windows.Forms.DateTimePicker d_dAttribute1;
    private System.Windows.Forms.DateTimePicker d_dAttribute2;
    /// <summary>
    /// Set to true by the constructor whenever it gives up without opening a catalogue. In those
    /// cases no events are hooked and Catalog is not assigned.
    /// </summary>
    public bool IsClosing = false;

    public FormModes FormMode;
    public CurrentViews CurrentView;
    public File SelectedFile;

    /// <summary>
    /// When LoadCategoryTree finds nodes whose names match these, it selects them. A subcategory
    /// must match under the matching category.
    /// </summary>
    string FilterCategory, FilterSubCategory;
    bool ChangesMade = false;


    private DataDynamics.SharpUI.Toolbars.UiToolbarManager uiToolbarManager1;
    private DataDynamics.SharpUI.Toolbars.Dock dockTop1;
    private DataDynamics.SharpUI.Toolbars.Dock dockRight1;
    private DataDynamics.SharpUI.Toolbars.Dock dockBottom1;
    private DataDynamics.SharpUI.Toolbars.Dock dockLeft1;
    private DataDynamics.SharpUI.Toolbars.Menubar menubar1;
    private DataDynamics.SharpUI.Toolbars. Command cCatalogueProperties;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnCatalogueProperties;
    private DataDynamics.SharpUI.Toolbars.Command cmdSaveAsHTML;
    private DataDynamics.SharpUI.Toolbars.PopupTool File;
    private DataDynamics.SharpUI.Toolbars.PopupTool Edit;
    private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu2;
    private DataDynamics.SharpUI.Toolbars.PopupTool Tools;
    private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu3;
    private DataDynamics.SharpUI.Toolbars.Command cmdFindPictures;
    private DataDynamics.SharpUI.Toolbars.Toolbar Catalogue;
    private System.Timers.Timer tReloadTree;
    private System.Windows.Forms.MenuItem mnuViewImage;
    private System.Windows.Forms.ContextMenu ctxTree;
    private System.Windows.Forms.MenuItem mnuRefresh;
    private DataDynamics.SharpUI.Toolbars.Command cRefreshCatalogue;
    private DataDynamics.SharpUI.Toolbars.PopupTool View;
    private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu4;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnRefreshCatalogue;
    private DataDynamics.SharpUI.Toolbars.Command cSlideShow;
    private DataDynamics.SharpUI.Toolbars.ButtonTool bViewSlideShow;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnViewSlideshow;
    private System.Windows.Forms.MenuItem mnuSlideShow;
    private System.Windows.Forms.MenuItem mnuThumbnailSize;
    private System.Windows.Forms.MenuItem mnuXSmall;
    private System.Windows.Forms.MenuItem mnuSmall;
    private System.Windows.Forms.MenuItem mnuNormal;
    private System.Windows.Forms.MenuItem mnuLarge;
    private System.Windows.Forms.MenuItem mnuXLarge;
    private System.Windows.Forms.TextBox t_sAttribute5;
    private System.Windows.Forms.Label l_sAttribute5;
    private System.Windows.Forms.TextBox t_sAttribute6;
    private System.Windows.Forms.Label l_sAttribute6;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnViewCatalogueProperties;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnGenerateHTMLCatalogue;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnSearch;
    private System.Windows.Forms.MenuItem mnuRemoveCategory;
    private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu1;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnFindPictures;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnSaveAsHTML;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Button btnReset;
    private DataDynamics.SharpUI.Toolbars.Command cPrintReport;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnPrintReport;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnPrintReportButton;
    private System.Windows.Forms.MenuItem mnuPrintReport;
    private System.Windows.Forms.MenuItem mnuPrintImage;
    private System.Drawing.Printing.PrintDocument ImagePrintDocument;
    private System.Windows.Forms.MenuItem mnuTVExportToFolder;
    private System.Windows.Forms.MenuItem mnuExportToFolder;
    private DataDynamics.SharpUI.Toolbars.Command cExportToFolder;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnExportToFolder;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnExportToFolderButton;
    private System.Windows.Forms.MenuItem mnuTVEmail;
    private System.Windows.Forms.MenuItem mnuEmail;
    private DataDynamics.SharpUI.Toolbars.Command cEmail;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnEmail;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnEmailButton;
    private DataDynamics.SharpUI.Input.UiComboBox drpRating;
    private System.Windows.Forms.Label l_xAttribute1;
    private System.Windows.Forms.MenuItem mnuLabels;
    private DataDynamics.SharpUI.Toolbars.Command cLabels;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnLabels;
    private DataDynamics.SharpUI.Toolbars.ButtonTool btnLabelsButton;
    private System.Windows.Forms.MenuItem mnuPrintLabel;

		/// <summary>
		/// Passing a null CatalogFile creates a new catalogue. Passing a path opens that existing
		/// file.
		/// </summary>
		public frmCatalog(Workspace Workspace, string CatalogFile) {
			InitializeComponent();

			this.Workspace = Workspace;

			if (CatalogFile == null) {
				// create new catalog
				SaveFileDialog SaveDialog = new SaveFileDialog();
				SaveDialog.Filter = "Catalogue files (*.cml)|*.cml|All files (*.*)|*.*";
				SaveDialog.Title = "Save new catalog file";
				SaveDialog.FileName = "New Catalogue.cml";
				SaveDialog.FilterIndex = 0;
				SaveDialog.RestoreDirectory = true;

				if (SaveDialog.ShowDialog() == DialogResult.OK) {
					// The copy is made with overwrite set to true, so any file already at the
					// chosen path is replaced by the template, unless that catalogue is open here.
					if (!Workspace.Catalogs.IsLoaded(SaveDialog.FileName))
						System.IO.File.Copy(Cataloguer.Workspace.Config.CMLTemplate, SaveDialog.FileName, true);
					CatalogFile = SaveDialog.FileName;
				}
				else {
					// A cancelled dialog leaves the form without a catalogue. The method returns
					// before anything touches Catalog, which is still null.
					IsClosing = true;
					return;
				}
			}

			// Both the new-file and open-file paths reach this check. A file already loaded in the
			// workspace is not opened a second time.
			if (Workspace.Catalogs.IsLoaded(CatalogFile)) {
				MessageBox.Show("This catalogue is already open. Please close it before trying to overwrite it.");
				IsClosing = true;
				Close();
				return;
			}

			// Every later step depends on this catalogue, so the early returns above must come
			// before it.
			this.Catalog = Workspace.Catalogs.LoadCatalog(CatalogFile);

			//hook into this.Catalog file changed event
			this.Catalog.Files.OnFilesChanged += new Files.FilesChangedEventHandler(Files_OnFilesChanged);
			// These three handlers keep the window in step when the catalogue's files are changed,
			// added or removed.
			this.Catalog.Files.OnFileAdded += new Files.FileAddedEventHandler(Files_OnFileAdded);
			this.Catalog.Files.OnFilesRemoved += new Files.FilesRemovedEventHandler(Files_OnFilesRemoved);

			// The image browser shares the same catalogue object and starts by showing catalogue
			// properties.
			ibImageBrowser.Catalog = Catalog;
			ibImageBrowser.ViewMode = ViewModes.CatalogProperties;

			// The window caption shows the file path, and the heading label shows the catalogue
			// name.
			Text = this.Catalog.CatalogFile;
			lblTitle.Text = this.Catalog.Name;

			LoadFields();
			LoadCategoryTree();

			// LoadCategoryTree always adds exactly one root node, so Nodes[0] exists here.
			// Selecting it shows the whole catalogue at first.
			tvCats.SelectedNode = tvCats.Nodes[0];

			// Calls the thumbnail menu handler directly, with null event arguments, to set the
			// initial view.
			mnuThumbs_Click(this, null);

			SetFormMode(FormModes.Capturing);

			cmdFindPictures.Tooltip = "Find Pictures";
			cmdSaveAsHTML.Tooltip = "Save as HTML";
			cCatalogueProperties.Tooltip = "Catalogue Properties";
			cSlideShow.Tooltip = "View Slideshow";
			cPrintReport.Tooltip = "Print Report";
			cExportToFolder.Tooltip = "Export to Folder";
			cEmail.Tooltip = "Email";
			cLabels.Tooltip = "Print Labels";
		}

		/// <summary>
		/// Returns the category for the selected node, based on how deep the node sits in the tree.
		/// The root, which is the catalogue, gives "". A category node, whose parent is the root,
		/// gives its own text. A subcategory node gives its parent's text. For example, selecting
		/// Sunset under Beach returns "Beach".
		/// </summary>
		public string SelectedCategory {
			get {
				if (tvCats.SelectedNode == null)
					return "";

				if (tvCats.SelectedNode.Parent != null) {
					if (tvCats.SelectedNode.Parent.Parent != null) {
						return tvCats.SelectedNode.Parent.Text;
					}
					else
						return tvCats.SelectedNode.Text;
				}
				else
					return "";
			}
		}

		/// <summary>
		/// Only a node two levels below the root is a subcategory, and then its own text is
		/// returned. Selecting the root or a category node gives "".
		/// </summary>
		public string SelectedSubCategory {

			get {
				if (tvCats.SelectedNode == null)
					return "";

				if (tvCats.SelectedNode.Parent != null) {
					if (tvCats.SelectedNode.Parent.Parent != null) {
						return tvCats.SelectedNode.Text;
					}
					else
						return "";
				}
				else
					return "";
			}
		}

		private bool bCatalogReloaded = false;

		/// <summary>
		/// Rebuilds the tree and the category combo boxes from the catalogue, then reselects a node
		/// according to the filter fields and the previous selection.
		/// </summary>
		public void LoadCategoryTree() {

			// The current selection must be read before Nodes.Clear, because clearing the tree
			// removes the nodes these properties read from.
			string PreviousCategory = SelectedCategory;
			string PreviousSubCategory = SelectedSubCategory;

			// BeginUpdate and EndUpdate stop the tree from redrawing while it is cleared and
			// refilled.
			tvCats.BeginUpdate();
			tvCats.Nodes.Clear();
			cCategory.Items.Clear();

			cFindCategory.Items.Clear();
			// This placeholder text must stay the same as the string LoadSubCategoryList compares
			// against.
			cFindCategory.Items.Add("Any category");

			cFindSubCategory.Items.Clear();
			cFindSubCategory.Items.Add("Any Subcategory");


			TreeNode RootNode;
 
			// The root node carries the catalogue name. SelectedCategory and SelectedSubCategory
			// depend on this extra top level.
			RootNode = new TreeNode(Catalog.Name);
			tvCats.Nodes.Add(RootNode);
			// Selected first, so the tree always has a selection; a later match below still wins.
			tvCats.SelectedNode = RootNode;

			foreach(string Category in Catalog.Categories) {
				TreeNode CatNode = new TreeNode(Category);
				RootNode.Nodes.Add(CatNode);

				// Several of these tests can match during one rebuild, and the last assignment
				// wins. A subcategory match comes after its parent category's match, so the deeper
				// node wins. Within a category, a filter subcategory match comes after a
				// previous-selection match. Across categories, a later category in the list wins
				// over an earlier one.
				if (Category == FilterCategory)
					tvCats.SelectedNode = CatNode;
				
				if (PreviousCategory == Category)
					tvCats.SelectedNode = CatNode;

				cCategory.Items.Add(Category);
				cFindCategory.Items.Add(Category);
				
				foreach(string SubCategory in Catalog.SubCategories(Category)) {
					TreeNode SubCatNode = new TreeNode(SubCategory);
					CatNode.Nodes.Add(SubCatNode);

					// Both names must match, because the same subcategory name can appear under
					// more than one category.
					if ((PreviousSubCategory == SubCategory) && (PreviousCategory == Category))
						tvCats.SelectedNode = SubCatNode;

					if ((SubCategory == FilterSubCategory) && (Category == FilterCategory))
						tvCats.SelectedNode = SubCatNode;
				}
			}

			// Expanding all nodes keeps every category and subcategory visible after a rebuild.
			tvCats.ExpandAll();
			tvCats.EndUpdate();
		}

		/// <summary>
		/// Fills the capture subcategory list and the search subcategory list with the
		/// subcategories of the given category. The search list always starts with its "Any
		/// Subcategory" placeholder.
		/// </summary>
		public void LoadSubCategoryList(string Category) {
			cSubCategory.Items.Clear();
			cFindSubCategory.Items.Clear();
			cFindSubCategory.Items.Add("Any Subcategory");
			foreach(string SubCategory in Catalog.SubCategories(Category)) {
				cSubCategory.Items.Add(SubCategory);
				cFindSubCategory.Items.Add(SubCategory);
			}
			// When the search category is the "Any category" placeholder, the search list also
			// gets every subcategory of every category. The capture list only gets the items from
			// the loop above.
			if (Category == "Any category") {
				// The Contains check adds a name only once, even if it is used under several
				// categories. For example, Portraits under both Family and Friends appears once.
				foreach(string CatName in Catalog.Categories) 
					foreach(string SubCatName in Catalog.SubCategories(CatName))
						if (!cFindSubCategory.Items.Contains(SubCatName))
							cFindSubCategory.Items.Add(SubCatName);
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The designer's component container is disposed only for explicit disposal. The base
			// form is always disposed.
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
