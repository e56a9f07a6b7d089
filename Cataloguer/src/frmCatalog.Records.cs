/*
 * Runs the catalogue window: it copies the selected picture's custom fields between a File object
 * and the edit controls, rebuilds the thumbnail list and the image browser from Catalog.Files
 * filtered by the chosen category, and turns drops on the category tree into added or
 * recategorised pictures. The handlers share SelectedFile, ChangesMade, BusyAdding,
 * FilterCategory, FilterSubCategory and CurrentView. ShowRecord saves the previous picture before
 * loading the next one, and PopulateImageList saves and drops the selection before it rebuilds the
 * lists. BusyAdding keeps the files-changed event from rebuilding the lists once per added file
 * during a drop, and the drop handler then rebuilds them once at the end.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Drawing.Printing;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.CrystalReports;

#pragma warning disable 612, 618
namespace Cataloguer
{
    public partial class frmCatalog : System.Windows.Forms.Form
	{
        private void mnuDetails_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Writes the edit controls back into SelectedFile and persists it. It returns early when
        /// nothing is selected or ChangesMade is false, so calling it on every record switch writes
        /// only pictures that were actually edited.
        /// </summary>
        private void SaveRecord()
        {
            if (SelectedFile == null)
            {
                return;
            }

            if (!ChangesMade)
            {
                return;
            }

            SelectedFile.sAttribute1 = t_sAttribute1.Text;
            SelectedFile.sAttribute2 = t_sAttribute2.Text;
            SelectedFile.sAttribute3 = t_sAttribute3.Text;
            SelectedFile.sAttribute4 = t_sAttribute4.Text;
            SelectedFile.sAttribute5 = t_sAttribute5.Text;
            SelectedFile.sAttribute6 = t_sAttribute6.Text;

            SelectedFile.iAttribute1 = (int)t_iAttribute1.Value;
            SelectedFile.iAttribute2 = (int)t_iAttribute2.Value;
            SelectedFile.iAttribute3 = (int)t_iAttribute3.Value;
            SelectedFile.iAttribute4 = (int)t_iAttribute4.Value;
            SelectedFile.mAttribute1 = (decimal)t_mAttribute1.Value;
            SelectedFile.mAttribute2 = (decimal)t_mAttribute2.Value;

            SelectedFile.bAttribute1 = c_bAttribute1.Checked;
            SelectedFile.bAttribute2 = c_bAttribute2.Checked;
            SelectedFile.dAttribute1 = d_dAttribute1.Value;
            SelectedFile.dAttribute2 = d_dAttribute2.Value;
            // The rating is stored as the dropdown's position, so reordering drpRating's items
            // would change what every stored rating means.
            SelectedFile.xAttribute1 = drpRating.SelectedIndex;

            // Worked out before the two assignments below overwrite the old values. A change in
            // either part counts, so moving a picture from Travel/Beach to Travel/Mountains still
            // reloads the tree.
            bool CategoryChanged = SelectedFile.Category != cCategory.Text || SelectedFile.SubCategory != cSubCategory.Text;

            SelectedFile.Category = cCategory.Text;
            SelectedFile.SubCategory = cSubCategory.Text;
    
            ChangesMade = false;
            SelectedFile.Save();
            
            if (CategoryChanged)
            {
                // timer will reload the tree - due to some issue with form closing
                // (frmCatalog instead of form closing is invalid - trying to reload
                // tree while closing form - so using this trick)
                tReloadTree.Enabled = true;
                // Pumps pending window messages now, so other event handlers can run before
                // SaveRecord returns.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Default overload: any pending edits on the current picture are saved before switching.
        /// </summary>
        private void ShowRecord(string Image)
        {
            ShowRecord(Image, true);
        }

        /// <summary>
        /// Loads the picture keyed by Image from Catalog.Files into the controls. If that picture
        /// is already shown it returns without reloading, so a caller that wants a forced refresh
        /// clears SelectedFile first. When SaveRecord is true, edits to the outgoing picture are
        /// written before SelectedFile is replaced.
        /// </summary>
        private void ShowRecord(string Image, bool SaveRecord)
        {
            try
            {
                if (SelectedFile != null)
                {
                    if (Image == SelectedFile.FileName)
                    {
                        return;
                    }

                    if (SaveRecord)
                    {
                        this.SaveRecord();
                    }
                }

                // Catalog.Files is keyed by the picture's file name, which is the value list items
                // carry in their Tag.
                this.SelectedFile = (File)Catalog.Files[Image];

                t_sAttribute1.Text = SelectedFile.sAttribute1;
                t_sAttribute2.Text = SelectedFile.sAttribute2;
                t_sAttribute3.Text = SelectedFile.sAttribute3;
                t_sAttribute4.Text = SelectedFile.sAttribute4;
                t_sAttribute5.Text = SelectedFile.sAttribute5;
                t_sAttribute6.Text = SelectedFile.sAttribute6;

                t_iAttribute1.Text = SelectedFile.iAttribute1.ToString();
                t_iAttribute2.Text = SelectedFile.iAttribute2.ToString();
                t_iAttribute3.Text = SelectedFile.iAttribute3.ToString();
                t_iAttribute4.Text = SelectedFile.iAttribute4.ToString();
                t_mAttribute1.Text = SelectedFile.mAttribute1.ToString();
                t_mAttribute2.Text = SelectedFile.mAttribute2.ToString();
                
                c_bAttribute1.Checked = SelectedFile.bAttribute1;
                c_bAttribute2.Checked = SelectedFile.bAttribute2;
                
                // Only dates strictly inside the picker's MinDate..MaxDate range are shown. For
                // any other date the picker keeps the value left by the previously shown picture,
                // because an out-of-range value cannot be set on the picker.
                if (SelectedFile.dAttribute1 > d_dAttribute1.MinDate 
                    && SelectedFile.dAttribute1 < d_dAttribute1.MaxDate)
                {
                    d_dAttribute1.Value = SelectedFile.dAttribute1;
                }

                if (SelectedFile.dAttribute2 > d_dAttribute2.MinDate
                    && SelectedFile.dAttribute2 < d_dAttribute2.MaxDate)
                {
                    d_dAttribute2.Value = SelectedFile.dAttribute2;
                }
                
                drpRating.SelectedIndex = SelectedFile.xAttribute1;

                cCategory.Text = SelectedFile.Category;
                cSubCategory.Text = SelectedFile.SubCategory;

				// Cleared only after every control is filled, so any change flag raised while
				// filling them does not count as a user edit and cause a save.
				ChangesMade = false;

                // Repaints the panel and the numeric controls, whose values were set through Text
                // above.
                panel1.Invalidate();

                t_iAttribute1.Invalidate();
                t_iAttribute2.Invalidate();
                t_iAttribute3.Invalidate();
                t_iAttribute4.Invalidate();

                t_mAttribute1.Invalidate();
                t_mAttribute2.Invalidate();
            }
            catch (Exception ex)
            {
                // Errors go to the handler two levels up from the catalogue, with a description of
                // the action that failed.
                Catalog.Parent.Parent.HandleError(ex, "displaying picture's information");
            }
        }

        private void lFolderImages_DoubleClick(object sender, System.EventArgs e)
        {
        }

        private void pImage_Click(object sender, System.EventArgs e)
        {
        }

        private void mnuAddToCatalog_Click(object sender, System.EventArgs e)
        {
        }

		private void oleDbConnection1_InfoMessage(object sender, System.Data.OleDb.OleDbInfoMessageEventArgs e)
		{

		}

        private void panel1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Closes the catalogue while the window closes. Errors here are reported through Workspace
        /// rather than through the catalogue's parents.
        /// </summary>
        private void frmCatalog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                Catalog.Close();
            }
            catch (Exception ex)
            {
                Workspace.HandleError(ex, "closing catalogue");
            }
        }

        /// <summary>
        /// Rebuilds the lists whenever the catalogue's file collection changes, unless a drop is in
        /// progress. The drop handler adds many files and rebuilds once at the end.
        /// </summary>
        private void Files_OnFilesChanged(object sender)
        {
            if (BusyAdding)
            {
                return;
            }

            PopulateImageList();
        }

        public void PopulateImageList()
        {
            PopulateImageList(null);
        }

        /// <summary>
        /// Only FileToAdd being null is tested. Null clears both views and the ImageList for a full
        /// rebuild. A non-null value keeps the existing entries, and the loop below still appends
        /// every file that matches the filter.
        /// </summary>
        public void PopulateImageList(File FileToAdd)
        {
            try
            {
                if (FileToAdd == null)
                {
                    ibImageBrowser.Items.Clear();
                    lvImages.Clear();
                }

                // The wait cursor is set, then messages are pumped so the cursor change is painted
                // before the loading loop runs.
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                // Pending edits are saved and the selection is dropped, because the items it came
                // from are about to be rebuilt. Afterwards ShowRecord's same-file check cannot
                // skip the next selection.
                if (SelectedFile != null)
                {
                    SaveRecord();
                    SelectedFile = null;
                }

                if (FileToAdd == null)
                {
                    // Emptying the ImageList restarts image indexes at zero, which keeps them in
                    // step with the list view items that AddFileToImageList numbers from
                    // Images.Count.
                    ImageList.Images.Clear();
                    ibImageBrowser.Items.Clear();
                }

                   
                    // With its handle made, the ImageList copies each picture as it is added, so
                    // AddFileToImageList can release each decoded file at once.
                    IntPtr ImageListHandle = ImageList.Handle;

                    // Files are visited in whatever order the collection enumerates its entries,
                    // so the display order follows that order rather than any sort.
                    foreach (DictionaryEntry FileEntry in Catalog.Files)
                    {
                        File file = (File)FileEntry.Value;
                        AddFileToImageList(file);
                    }
              
               ibImageBrowser.Invalidate();

                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                Catalog.Parent.Parent.HandleError(ex, "populating image list");
            }
        }

        /// <summary>
        /// &amp;&amp; binds tighter than ||, so a file is shown when both its category and
        /// subcategory equal the filter, or always outside capturing mode, where a search has chosen
        /// the files and the tree is hidden. Appending "" turns a null
        /// filter into an empty string. With no category chosen, only files whose category and
        /// subcategory are empty strings match.
        /// </summary>
        private void AddFileToImageList(File File)
        {
            try
            {
                if (File.Category == FilterCategory + ""
                    && File.SubCategory == FilterSubCategory + ""
                    || FormMode != FormModes.Capturing)
                {
                    string FileName = File.FileName;

                    if (System.IO.File.Exists(FileName))
                    {
                        // Each picture is loaded as a full Bitmap, and the ImageList scales it to
                        // its ImageSize.
                        using (Bitmap Picture = new Bitmap(FileName))
                            ImageList.Images.Add(Picture);
                    }
                    else
                    {
                        // A file missing from disk still gets a placeholder image, so every list
                        // item has its own image index.
                        using (Bitmap Picture = new Bitmap(NoImage.FileName))
                            ImageList.Images.Add(Picture);
                    }

                    ListViewItem item = new ListViewItem();

                    item.Text = File.Title;
                    // The file name in Tag is the key that selection and removal later use to look
                    // the picture up in Catalog.Files.
                    item.Tag = FileName;
                    // Count - 1 points at the image added just above. This holds only because each
                    // call appends exactly one image before it creates the item.
                    item.ImageIndex = ImageList.Images.Count - 1;
                    lvImages.Items.Add(item);

                    // The image browser is fed the same file name and keeps its own item
                    // collection alongside the list view.
                    ibImageBrowser.AddFile(FileName);
                }
            }
            catch (Exception ex)
            {
                Catalog.Parent.Parent.HandleError(ex, "adding file to image list");
            }
        }

        private void pData_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        /// <summary>
        /// Only the first selected thumbnail is loaded into the edit panel, even when several are
        /// selected.
        /// </summary>
        private void lvImages_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (lvImages.SelectedItems.Count == 0)
                {
                    return;
                }

                ShowRecord((string)lvImages.SelectedItems[0].Tag);
            }
            catch (Exception ex)
            {
                Catalog.Parent.Parent.HandleError(ex, "selecting image");
            }
        }

        /// <summary>
        /// The thumbnail size is copied from the main window's folder list, so both lists show the
        /// same size. This cast requires the MDI parent to be a frmMain.
        /// </summary>
        private void frmCatalog_Load(object sender, System.EventArgs e)
        {
            lvImages.LargeImageList.ImageSize = ((frmMain)MdiParent).lFolderImages.LargeImageList.ImageSize;
            PopulateImageList();
        }

        private void label1_Click(object sender, System.EventArgs e)
        {
        }

        private void panel1_Paint_1(object sender, System.Windows.Forms.PaintEventArgs e)
        {
        }

        private void mnuEditInputPanel_Click(object sender, System.EventArgs e)
        {
            ShowCatalogProperties("Fields");
        }

        /// <summary>
        /// Opens the properties dialog modally on the named section and reloads the field layout
        /// only when the dialog closes with OK.
        /// </summary>
        private void ShowCatalogProperties(string PanelToShow)
        {
            frmCatalogProperties frmCatProperties = new frmCatalogProperties(Catalog);

            frmCatProperties.ActiveSection = PanelToShow;
            frmCatProperties.ShowDialog();

            if (frmCatProperties.DialogResult == DialogResult.OK)
            {
                LoadFields();
            }
        }

        /// <summary>
        /// Each field key from sAttribute1 to xAttribute1 must be present in Catalog.Fields. Labels
        /// take the friendly names, and each editor's visibility follows the field's Used flag.
        /// </summary>
        private void LoadFields()
        {
            l_sAttribute1.Text = ((Field)Catalog.Fields["sAttribute1"]).FriendlyName;
            l_sAttribute2.Text = ((Field)Catalog.Fields["sAttribute2"]).FriendlyName;
            l_sAttribute3.Text = ((Field)Catalog.Fields["sAttribute3"]).FriendlyName;
            l_sAttribute4.Text = ((Field)Catalog.Fields["sAttribute4"]).FriendlyName;
            l_sAttribute5.Text = ((Field)Catalog.Fields["sAttribute5"]).FriendlyName;
            l_sAttribute6.Text = ((Field)Catalog.Fields["sAttribute6"]).FriendlyName;
            l_iAttribute1.Text = ((Field)Catalog.Fields["iAttribute1"]).FriendlyName;
            l_iAttribute2.Text = ((Field)Catalog.Fields["iAttribute2"]).FriendlyName;
            l_iAttribute3.Text = ((Field)Catalog.Fields["iAttribute3"]).FriendlyName;
            l_iAttribute4.Text = ((Field)Catalog.Fields["iAttribute4"]).FriendlyName;
            l_mAttribute1.Text = ((Field)Catalog.Fields["mAttribute1"]).FriendlyName;
            l_mAttribute2.Text = ((Field)Catalog.Fields["mAttribute2"]).FriendlyName;
            l_bAttribute1.Text = ((Field)Catalog.Fields["bAttribute1"]).FriendlyName;
            l_bAttribute2.Text = ((Field)Catalog.Fields["bAttribute2"]).FriendlyName;
            l_dAttribute1.Text = ((Field)Catalog.Fields["dAttribute1"]).FriendlyName;
            l_dAttribute2.Text = ((Field)Catalog.Fields["dAttribute2"]).FriendlyName;
            l_xAttribute1.Text = ((Field)Catalog.Fields["xAttribute1"]).FriendlyName;

            t_sAttribute1.Visible = ((Field)Catalog.Fields["sAttribute1"]).Used;
            t_sAttribute2.Visible = ((Field)Catalog.Fields["sAttribute2"]).Used;
            t_sAttribute3.Visible = ((Field)Catalog.Fields["sAttribute3"]).Used;
            t_sAttribute4.Visible = ((Field)Catalog.Fields["sAttribute4"]).Used;
            t_sAttribute5.Visible = ((Field)Catalog.Fields["sAttribute5"]).Used;
            t_sAttribute6.Visible = ((Field)Catalog.Fields["sAttribute6"]).Used;
            t_iAttribute1.Visible = ((Field)Catalog.Fields["iAttribute1"]).Used;
            t_iAttribute2.Visible = ((Field)Catalog.Fields["iAttribute2"]).Used;
            t_iAttribute3.Visible = ((Field)Catalog.Fields["iAttribute3"]).Used;
            t_iAttribute4.Visible = ((Field)Catalog.Fields["iAttribute4"]).Used;
            t_mAttribute1.Visible = ((Field)Catalog.Fields["mAttribute1"]).Used;
            t_mAttribute2.Visible = ((Field)Catalog.Fields["mAttribute2"]).Used;
            c_bAttribute1.Visible = ((Field)Catalog.Fields["bAttribute1"]).Used;
            c_bAttribute2.Visible = ((Field)Catalog.Fields["bAttribute2"]).Used;
            d_dAttribute1.Visible = ((Field)Catalog.Fields["dAttribute1"]).Used;
            d_dAttribute2.Visible = ((Field)Catalog.Fields["dAttribute2"]).Used;
            drpRating.Visible = ((Field)Catalog.Fields["xAttribute1"]).Used;

            // The layout pass runs between the editor and label visibility updates. It only moves
            // and resizes controls and never changes their visibility.
            LoadFieldCustomSettings();

            l_sAttribute1.Visible = ((Field)Catalog.Fields["sAttribute1"]).Used;
            l_sAttribute2.Visible = ((Field)Catalog.Fields["sAttribute2"]).Used;
            l_sAttribute3.Visible = ((Field)Catalog.Fields["sAttribute3"]).Used;
            l_sAttribute4.Visible = ((Field)Catalog.Fields["sAttribute4"]).Used;
            l_sAttribute5.Visible = ((Field)Catalog.Fields["sAttribute5"]).Used;
            l_sAttribute6.Visible = ((Field)Catalog.Fields["sAttribute6"]).Used;
            l_iAttribute1.Visible = ((Field)Catalog.Fields["iAttribute1"]).Used;
            l_iAttribute2.Visible = ((Field)Catalog.Fields["iAttribute2"]).Used;
            l_iAttribute3.Visible = ((Field)Catalog.Fields["iAttribute3"]).Used;
            l_iAttribute4.Visible = ((Field)Catalog.Fields["iAttribute4"]).Used;
            l_mAttribute1.Visible = ((Field)Catalog.Fields["mAttribute1"]).Used;
            l_mAttribute2.Visible = ((Field)Catalog.Fields["mAttribute2"]).Used;
            l_bAttribute1.Visible = ((Field)Catalog.Fields["bAttribute1"]).Used;
            l_bAttribute2.Visible = ((Field)Catalog.Fields["bAttribute2"]).Used;
            l_dAttribute1.Visible = ((Field)Catalog.Fields["dAttribute1"]).Used;
            l_dAttribute2.Visible = ((Field)Catalog.Fields["dAttribute2"]).Used;
            l_xAttribute1.Visible = ((Field)Catalog.Fields["xAttribute1"]).Used;

            // Both field pickers are rebuilt from scratch with the friendly names of used fields,
            // in the order Catalog.Fields.Values returns them.
            cField1.Items.Clear();
            cField2.Items.Clear();

            foreach (Field field in Catalog.Fields.Values)
            {
                if (field.Used == true)
                {
                    cField1.Items.Add(field.FriendlyName);
                    cField2.Items.Add(field.FriendlyName);
                }
            }
        }

        /// <summary>
        /// First resets text rows 2 to 6 to single-line base positions 27 pixels apart (98, 125,
        /// 152, 179 and 206), with each text box 2 pixels above its label. Then each multiline
        /// field pushes every row below it down by 20, and the shifts add up. For example, if
        /// sAttribute2 and sAttribute4 are multiline, the sAttribute5 label lands at 179 + 20 + 20
        /// = 219 and its box at 217.
        /// </summary>
        private void LoadFieldCustomSettings()
        {
            l_sAttribute2.Top = 98;
            t_sAttribute2.Multiline = false;
            t_sAttribute2.Height = 40;
            t_sAttribute2.Top = 98 - 2;

            l_sAttribute3.Top = 125 + 0;
            t_sAttribute3.Multiline = false;
            t_sAttribute3.Height = 40;
            t_sAttribute3.Top = 125 - 2;

            l_sAttribute4.Top = 152 + 0;
            t_sAttribute4.Multiline = false;
            t_sAttribute4.Height = 40;
            t_sAttribute4.Top = 152 - 2;

            l_sAttribute5.Top = 179 + 0;
            t_sAttribute5.Multiline = false;
            t_sAttribute5.Height = 40;
            t_sAttribute5.Top = 179 - 2;

            l_sAttribute6.Top = 206 + 0;
            t_sAttribute6.Multiline = false;
            t_sAttribute6.Height = 40;
            t_sAttribute6.Top = 206 - 2;

            // Rows 3 to 6 sit below row 2, so all of them move.
            if (((Field)Catalog.Fields["sAttribute2"]).MultiLine == true)
            {
                t_sAttribute2.Multiline = true;

                l_sAttribute3.Top += 20;
                t_sAttribute3.Top += 20;

                l_sAttribute4.Top += 20;
                t_sAttribute4.Top += 20;

                l_sAttribute5.Top += 20;
                t_sAttribute5.Top += 20;

                l_sAttribute6.Top += 20;
                t_sAttribute6.Top += 20;
            }

            if (((Field)Catalog.Fields["sAttribute3"]).MultiLine == true)
            {
                t_sAttribute3.Multiline = true;

                l_sAttribute4.Top += 20;
                t_sAttribute4.Top += 20;

                l_sAttribute5.Top += 20;
                t_sAttribute5.Top += 20;

                l_sAttribute6.Top += 20;
                t_sAttribute6.Top += 20;
            }

            if (((Field)Catalog.Fields["sAttribute4"]).MultiLine == true)
            {
                t_sAttribute4.Multiline = true;

                l_sAttribute5.Top += 20;
                t_sAttribute5.Top += 20;

                l_sAttribute6.Top += 20;
                t_sAttribute6.Top += 20;
            }

            if (((Field)Catalog.Fields["sAttribute5"]).MultiLine == true)
            {
                t_sAttribute5.Multiline = true;

                l_sAttribute6.Top += 20;
                t_sAttribute6.Top += 20;
            }

            // The last row has nothing below it, so only its multiline flag changes.
            if (((Field)Catalog.Fields["sAttribute6"]).MultiLine == true)
            {
                t_sAttribute6.Multiline = true;
            }
        }

        private void mnuInputPanel_Popup(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Saves only if there are unsaved edits, as SaveRecord checks ChangesMade itself.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            SaveRecord();
        }

        /// <summary>
        /// Reloads the current picture from its stored File. Clearing SelectedFile first gets past
        /// ShowRecord's same-file check, and ShowRecord then has no previous picture to save, so
        /// unsaved edits are discarded. With nothing selected, reading FileName throws, and the
        /// catch reports it.
        /// </summary>
        private void btnCancelChanges_Click(object sender, System.EventArgs e)
        {
            try
            {
                string FileName = SelectedFile.FileName;
                SelectedFile = null;
                ShowRecord(FileName);
            }
            catch (Exception ex)
            {
                Catalog.Parent.Parent.HandleError(ex, "selecting image");
            }
        }

        /// <summary>
        /// Refills the subcategory choices whenever a different category is picked.
        /// </summary>
        private void cCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            LoadSubCategoryList(cCategory.Text);
        }

        /// <summary>
        /// Shows the first selected browser item, whose file name is read through the browser's
        /// item type.
        /// </summary>
        private void ibImageBrowser_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ibImageBrowser.SelectedItems.Count == 0)
            {
                return;
            }

            ShowRecord(((vbAccelerator.Components.ListBox.EXIFListBoxItem)ibImageBrowser.SelectedItems[0]).FileName);
        }

        /// <summary>
        /// Starts the slide show.
        /// </summary>
        private void mnuSlideShow_Click(object sender, System.EventArgs e)
        {
            StartSlideShow();
        }

        /// <summary>
        /// Shows the list view and hides the image browser. CurrentView records the choice because
        /// the removal handler reads selections from whichever view is active.
        /// </summary>
        private void mnuThumbs_Click(object sender, System.EventArgs e)
        {
            CurrentView = CurrentViews.ThumbnailView;
            ibImageBrowser.Visible = false;
            lvImages.Visible = true;
        }

        private void ibImageBrowser_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            
        }

        private void ibImageBrowser_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            MessageBox.Show(e.Data.ToString());
        }

        /// <summary>
        /// Switches the browser to its picture-properties layout and makes it the active view in
        /// place of the list view.
        /// </summary>
        private void mnuPhotoInfo_Click(object sender, System.EventArgs e)
        {
            ibImageBrowser.ViewMode = vbAccelerator.Components.ListBox.ViewModes.PictureProperties;
            CurrentView = CurrentViews.PictureProperties;
            ibImageBrowser.Visible = true;
            lvImages.Visible = false;
            ibImageBrowser.Invalidate();
        }

        /// <summary>
        /// The target category is read from the tree's current selection, which tvCats_DragOver
        /// keeps on the node under the pointer. A FileDrop payload from Explorer is an array of
        /// paths. A text payload has the form prefix||item*item*, where the prefix names the
        /// source: frmMain, or the catalogue file the pictures were dragged from. When both formats
        /// are present, the text payload wins because it is read second.
        /// </summary>
        private void tvCats_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                BusyAdding = true;

                string Category = SelectedCategory;
                string SubCategory = SelectedSubCategory;
                
                string[] ItemsToDrop = new string[100];
                string ItemPrefix = null;

                int FilesAdded = 0;
                int FilesSkipped = 0;

                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    ItemsToDrop = (string[])e.Data.GetData(DataFormats.FileDrop);
                    ItemPrefix = "explorer";
                }

                if (e.Data.GetDataPresent(DataFormats.Text))
                {
                    string ItemList = (string)e.Data.GetData(DataFormats.Text);
                    // Splitting on the '|' characters makes element 0 the text before the first
                    // bar. For example, "frmMain||a.jpg*b.jpg*" gives the prefix "frmMain". After
                    // the prefix and bars are removed, the rest splits into "a.jpg", "b.jpg" and a
                    // trailing empty entry.
                    ItemPrefix = ItemList.Split("||".ToCharArray())[0];

                    ItemList = (string)e.Data.GetData(DataFormats.Text);
                    ItemList = ItemList.Replace(ItemPrefix + "||", "");
                    ItemsToDrop = ItemList.Split("*".ToCharArray());
                }
		
                if (ItemsToDrop.Length == 0)
                {
                    return;
                }
                
                switch (ItemPrefix)
                {
                    case "frmMain":
                        // This loop stops before the last element, which expects the list to end
                        // with '*' and leave an empty final entry. Files already in the catalogue
                        // are counted as skipped rather than added again.
                        for (int i = 0; i < ItemsToDrop.Length - 1; i++)
                        {
                            if (!Catalog.Files.Exists(ItemsToDrop[i]))
                            {
                                Catalog.Files.Add(ItemsToDrop[i], Category, SubCategory);
                                FilesAdded += 1;
                            }
                            else
                            {
                                FilesSkipped += 1;
                            }
                        }

                        // For example, 3 added and 1 skipped produces "You have added 3 files. 1
                        // file was skipped because it already exists in the catalogue."
                        string AddFilesMessage = "You have added " + FilesAdded.ToString() + " " + (FilesAdded == 1 ? "file" : "files");

                        if (FilesSkipped > 0)
                        {
                            AddFilesMessage += ". " + FilesSkipped + " " + (FilesSkipped == 1 ? "file was skipped because it" : "files were skipped because they") + " already " + (FilesSkipped == 1 ? "exists" : "exist") + " in the catalogue";
                        }

                        AddFilesMessage += ".";
                        
                        MessageBox.Show(AddFilesMessage);
                        
                        break;
                    
                    case "explorer":
                        // This loop covers every element, since a FileDrop array has no trailing
                        // separator entry.
                        for (int i = 0; i <= ItemsToDrop.Length - 1; i++)
                        {
                            if (!Catalog.Files.Exists(ItemsToDrop[i]))
                            {
                                Catalog.Files.Add(ItemsToDrop[i], Category, SubCategory);
                                FilesAdded += 1;
                            }
                            else
                            {
                                FilesSkipped += 1;
                            }
                        }

                        string ExplorerAddFilesMessage = "You have added " + FilesAdded.ToString() + " " + (FilesAdded == 1 ? "file" : "files");

                        if (FilesSkipped > 0)
                        {
                            ExplorerAddFilesMessage += ". " + FilesSkipped + " " + (FilesSkipped == 1 ? "file was skipped because it" : "files were skipped because they") + " already " + (FilesSkipped == 1 ? "exists" : "exist") + " in the catalogue";
                        }

                        ExplorerAddFilesMessage += ".";
                        
                        MessageBox.Show(ExplorerAddFilesMessage);
                        
                        break;
                    
                    default:
                        // Pictures dragged from this same catalogue are moved rather than added.
                        // Each one found gets the target category and subcategory and is saved. A
                        // prefix naming any other catalogue is refused with a message.
                        if (ItemPrefix == Catalog.CatalogFile)
                        {
                            for (int i = 0; i < ItemsToDrop.Length - 1; i++)
                            {
                                File file = (File)Catalog.Files[ItemsToDrop[i]];

                                if (file != null)
                                {
                                    file.Category = Category;
                                    file.SubCategory = SubCategory;
                                    file.Save();
                                }

                                FilesAdded += 1;
                            }
                        }
                        else
                        {
                            MessageBox.Show("You cannot move pictures between catalogues.");
                        }

                        PopulateImageList();
                        break;
                }

                // One rebuild after the drop, since BusyAdding kept the files-changed event from
                // rebuilding while the Add calls ran.
                PopulateImageList();
            }
            catch (Exception ex)
            {
                Workspace.Catalogs.Parent.HandleError(ex, "dropping files in catalogue");
            }
            finally
            {
                // Runs on every exit path, including the early return for an empty item list, so
                // later collection changes rebuild the lists again.
                BusyAdding = false;
            }
		}

        /// <summary>
        /// Filters the lists to the selected node's category. tvCats_DragOver changes the
        /// selection, so this also runs while a drag hovers over the tree.
        /// </summary>
        private void tvCats_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            try
            {
                if (tvCats.SelectedNode == null)
                {
                    return;
                }

                FilterImages(SelectedCategory, SelectedSubCategory);
            }
            catch (Exception ex)
            {
                Catalog.Parent.Parent.HandleError(ex, "filtering pictures");
            }
        }

        /// <summary>
        /// Always offers Copy. It selects and expands the node under the pointer, after converting
        /// screen coordinates to tree coordinates, so the drop handler reads that node as its
        /// target. Over empty space the selection becomes null.
        /// </summary>
        private void tvCats_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;

            Point mousePoint = tvCats.PointToClient(new Point(e.X, e.Y));
            tvCats.SelectedNode = tvCats.GetNodeAt(mousePoint);

            if (tvCats.SelectedNode != null)
            {
                tvCats.SelectedNode.Expand();
            }

            tvCats.Focus();
        }

		/// <summary>
		/// Stores the filter read by AddFileToImageList and then rebuilds both lists in full.
		/// </summary>
		private void FilterImages(string Category, string SubCategory)
		{
			FilterCategory = Category;
			FilterSubCategory = SubCategory;
			PopulateImageList();
		}

		private void lvImages_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

		}

        /// <summary>
        /// Removes the selected pictures from whichever view is active, after a Yes in the
        /// confirmation; No and Cancel both abort. SelectedFile is cleared before each removal so
        /// that later saves never write back a removed picture. Afterwards both the lists and the
        /// category tree are rebuilt.
        /// </summary>
        private void mnuRemoveFromCatalogue_Click(object sender, System.EventArgs e)
        {
            int Count = 0;

            if (CurrentView == CurrentViews.ThumbnailView)
            {
                Count = lvImages.SelectedItems.Count;
            }
            else
            {
                Count = ibImageBrowser.SelectedItems.Count;
            }

            if (Count == 0)
            {
                MessageBox.Show("Please select a picture to remove from the catalogue before selecting this option.");
                return;
            }

            if (MessageBox.Show("Do you really want to remove " + (Count == 1 ? "this picture" : "these pictures") + " from the catalogue?", "Confirm removal", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
            {
                return;
            }

            if (CurrentView == CurrentViews.ThumbnailView)
            {
                foreach (ListViewItem item in lvImages.SelectedItems)
                {
                    File file = (File)Catalog.Files[item.Tag];
                    SelectedFile = null;
                    file.Remove();
                }
            }
            else
            {
                foreach (ListViewItem item in ibImageBrowser.SelectedItems)
                {
                    File file = (File)Catalog.Files[item.Tag];
                    SelectedFile = null;
                    file.Remove();
                }
            }

            PopulateImageList();
            LoadCategoryTree();
        }

        private void menuItem4_Click(object sender, System.EventArgs e)
        {
        }

        private void menuItem6_Click(object sender, System.EventArgs e)
        {
        }
	}
}
