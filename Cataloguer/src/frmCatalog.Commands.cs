/*
 * Handles the catalogue window's commands: toolbar, menu and list events switch between browsing
 * the category tree and a search panel, build a filter for the catalogue, and act on a chosen set
 * of pictures. Most picture actions choose that set the same way: the selected items in the
 * current view, or else every catalogue file whose category and subcategory match the node
 * selected in tvCats. The set then goes to a slideshow, a folder copy, a mail message or a
 * removal. Search and show-all share the catalogue's Filter and the bCatalogReloaded flag, and
 * CurrentView decides whether lvImages or ibImageBrowser is read.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Xml.Serialization;
using System.IO;
using System.Net.Mail;
using System.ComponentModel.Design;


using CrystalDecisions.CrystalReports;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;

namespace Cataloguer
{
	public partial class frmCatalog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shows the category tree when capturing and the criteria panel when searching. Any other
		/// mode changes only FormMode and leaves both controls as they are.
		/// </summary>
		private void SetFormMode(FormModes NewFormMode)
		{
			switch(NewFormMode)
			{
				case FormModes.Capturing:
				{
					tvCats.Visible = true;
					pCriteria.Visible = false;
					break;
				}
				case FormModes.Searching:
				{
					tvCats.Visible = false;
					pCriteria.Visible = true;
					break;
				}
			}

			this.FormMode = NewFormMode;
		}

		/// <summary>
		/// Returns to browsing everything: clears the filter, selects the tree root and switches
		/// back to the tree.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Catalog.Filter = null;

			tvCats.SelectedNode = tvCats.Nodes[0];
			SetFormMode(FormModes.Capturing);
			// The file enumeration is re-run only when a search has narrowed it. Without this, the
			// list would keep showing the last search results after the filter is cleared.
			if(bCatalogReloaded) Catalog.Files.LoadEnum();
			bCatalogReloaded = false;
			// Called with two empty strings to rebuild the picture list for the unfiltered
			// catalogue.
			FilterImages("","");
		}

		private void btnFind_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Starting with "1=1" lets every criterion below append " and ..." without
				// tracking whether it is the first. With category Travel the filter becomes "1=1
				// and fil_category='Travel' ".
				this.Catalog.Filter = "1=1";
				bool bFilterSet = false;
				
				// Index 0 of the category combos is treated as no choice, so only a later item
				// adds a condition.
				if(this.cFindCategory.SelectedIndex > 0)
				{
					// Single quotes are doubled so that a name such as O'Brien stays inside the
					// quoted literal.
					this.Catalog.Filter += " and fil_category='" + this.cFindCategory.Text.Replace("'","''") + "' ";
					bFilterSet = true;
				}
				if(this.cFindSubCategory.SelectedIndex > 0)
				{
					this.Catalog.Filter += " and fil_subcategory='" + this.cFindSubCategory.Text.Replace("'", "''") + "' ";
					bFilterSet = true;
				}

				string sFilterStr = null;
				Field f=null;
				if(cAnd1.Checked && tCrit1.Text != "")
				{
					string sCrit1 = tCrit1.Text;
					f = null;
					// Picks the field whose FriendlyName matches the chosen field name. If nothing
					// matches, f keeps the last field enumerated.
					foreach(Field m in this.Catalog.Fields.Values)
					{
						f = m;
						if(f.FriendlyName == this.cField1.Text) break;
					}
					
					// The field builds its own condition from the operator and the criterion text.
					// A null result adds nothing, and any text is prefixed with "fil_".
					sFilterStr = f.FilterText(this.cOperator1.Text, sCrit1);
						
					if(sFilterStr != null) { this.Catalog.Filter += " and fil_" + sFilterStr; bFilterSet = true; }
				}

				if(cAnd2.Checked && tCrit2.Text != "")
				{
					string sCrit2 = tCrit2.Text;
					f = null;
					foreach(Field m in this.Catalog.Fields.Values)
					{
						f = m;
						if(f.FriendlyName == this.cField2.Text) break;
					}
					
					sFilterStr = f.FilterText(this.cOperator2.Text, sCrit2);
						
					if(sFilterStr != null) this.Catalog.Filter += " and fil_" + sFilterStr;
				}
		
				// Reloads only when a category was chosen or a field criterion produced filter
				// text; otherwise the click leaves the list unchanged.
				if(sFilterStr != null || bFilterSet)
				{
					// Marks the enumeration as filtered so the show-all button knows it must
					// reload.
					bCatalogReloaded = true;
					Catalog.Files.LoadEnum();
					if(Catalog.Files.Count == 0)
					{
						MessageBox.Show("There were no files found for this search. Try again and ensure that all parameters of the search are correct as well as your spelling.", "No files found", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					PopulateImageList();
				}
			}
			catch(System.Exception Ex)
			{
				this.Catalog.Parent.Parent.HandleError(Ex, "searching catalogue");
			}
		}

		private void cFindCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadSubCategoryList(this.cFindCategory.Text);
		}

		private void l_iAttribute3_Click(object sender, System.EventArgs e)
		{

		}

		private void t_iAttribute4_ValueChanged(object sender, System.EventArgs e)
		{

		}

		private void l_iAttribute4_Click(object sender, System.EventArgs e)
		{

		}

		private void t_iAttribute3_ValueChanged(object sender, System.EventArgs e)
		{

		}

		private void tvCats_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{

		}

		private void InputControls_TextChanged(object sender, System.EventArgs e)
		{
			ChangesMade = true;
		}

		private void lblTitle_Click(object sender, System.EventArgs e)
		{
		}

		private void mnuEditInputPanel2_Click(object sender, System.EventArgs e)
		{

		}


		/// <summary>
		/// Only single-file additions reach the image list; the bulk add and remove notifications
		/// are handled by empty methods.
		/// </summary>
		private void Files_OnFilesAdded(object sender)
		{

		}

		private void Files_OnFilesRemoved(object sender)
		{

		}

		private void Files_OnFileAdded(object sender, File AddedFile)
		{
			AddFileToImageList(AddedFile);
		}

		private void bSaveAsHTML_Click(object sender, System.EventArgs e)
		{

		}

		private void btnFindPics_Click(object sender, System.EventArgs e)
		{

		}

		private void bEditInputPanel_Click(object sender, System.EventArgs e)
		{

		}

		private void btnCatalogueProperties_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Starts a copy drag with one string: the catalogue file path, then "||", then each
		/// selected item's Tag followed by "*". Two selected pictures give "cat||a.jpg*b.jpg*".
		/// </summary>
		private void lvImages_ItemDrag(object sender, System.Windows.Forms.ItemDragEventArgs e)
		{
			try
			{
				string selectedFileList = this.Catalog.CatalogFile + "||";
				bool somethingSelected = false;
				if ( e.Button  == System.Windows.Forms.MouseButtons.Left)
				{
					foreach (ListViewItem SelectedPicture in lvImages.SelectedItems)
					{
						selectedFileList += SelectedPicture.Tag + "*";
						somethingSelected = true;
					}
					// No drag is started when nothing is selected or when the drag uses a button
					// other than the left one.
					if(somethingSelected == false) return;
					lvImages.DoDragDrop(selectedFileList,DragDropEffects.Copy);
				}
			}
			catch(Exception Ex)
			{
				this.Workspace.HandleError(Ex, "performing drag and drop operation");
			}
					
		}

		private void t_iAttribute1_ValueChanged(object sender, System.EventArgs e)
		{

		}

		private void cmdSaveAsHTML_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			// The HTML view is opened only after the creator dialog has closed.
			frmHTMLCreator FrmView = new frmHTMLCreator(this.Catalog);
			FrmView.ShowDialog();
			FrmView.ViewHTML();
			
		}

		private void cmdFindPictures_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			SetFormMode(FormModes.Searching);
		}

		private void cCatalogueProperties_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			ShowCatalogProperties("Fields");
		}

		private void cEditIP_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			ShowCatalogProperties("Fields");
		}

		/// <summary>
		/// The timer disables itself before reloading, so each time it is enabled the tree reloads
		/// once.
		/// </summary>
		private void tReloadTree_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			tReloadTree.Enabled = false;
			this.LoadCategoryTree();
		}

		private void mnuViewImage_Click(object sender, System.EventArgs e)
		{
			this.PreviewPicture();
		}
		/// <summary>
		/// Fills a slideshow form from one of two sources: the selected items in the current view,
		/// or every file under the selected tree node. The tree-node files are sorted by category,
		/// then subcategory, then sAttribute1. Nothing is played when no picture was added.
		/// </summary>
		public void StartSlideShow()
		{
			int iCounter = 0;
			frmSlideShow FrmSlideShow = new frmSlideShow();
			
			if(this.CurrentView == CurrentViews.ThumbnailView)
			{
				if(lvImages.SelectedItems.Count > 0)
				{
					foreach(ListViewItem SelectedImage in lvImages.SelectedItems)
					{
						// In the image list view, an item's Tag is the key into Catalog.Files.
						File FileItem = (File)this.Catalog.Files[SelectedImage.Tag];
						FrmSlideShow.AddPicture(FileItem.FileName);	
						iCounter++;
					}
				}
				else
				{
					string sCategory = null;
					string sSubCategory = null;
					// Node depth gives the scope. The root matches every file, a child of the root
					// matches one category, and a grandchild matches one category and subcategory.
					// An empty string means "any".
					if (tvCats.SelectedNode.Parent==null) 
					{
						sCategory = "";
						sSubCategory = "";
					}
					else if(tvCats.SelectedNode.Parent.Parent==null)
					{
						sCategory= tvCats.SelectedNode.Text;
						sSubCategory = "";
					}
					else
					{
						sCategory=tvCats.SelectedNode.Parent.Text; 
						sSubCategory =tvCats.SelectedNode.Text;
					}

					// The first pass only counts matches so that the array has an exact size; the
					// second pass fills it in the same enumeration order.
					foreach(string sKey in this.Catalog.Files.Keys)
					{
						File FileItem = (File)this.Catalog.Files[sKey];
						if(FileItem.Category == sCategory || sCategory=="")
						{
							if(FileItem.SubCategory == sSubCategory || sSubCategory=="")
							{
								iCounter++;
							}
						}
					}
					File[] files = new File[iCounter];

					int i=0;
					foreach(string sKey in this.Catalog.Files.Keys)
					{
						File FileItem = (File)this.Catalog.Files[sKey];
						if(FileItem.Category == sCategory || sCategory=="")
						{
							if(FileItem.SubCategory == sSubCategory || sSubCategory=="")
							{
								files[i]= FileItem;
								i++;
							}
						}
					}

					// Bubble sort that repeats passes until one makes no swap. Files with equal
					// category and subcategory are ordered by sAttribute1.
					bool swapped = true;
					while (swapped)
					{
						swapped = false;
						for (int j = 0; j < i-1; j++)
						{
							if (String.Compare(files[j].Category,files[j+1].Category) > 0)
							{
								File temp = files[j];
								files[j] = files[j + 1];
								files[j + 1] = temp;
								swapped = true;
							}
							else if(String.Compare(files[j].Category,files[j+1].Category) == 0 && String.Compare(files[j].SubCategory, files[j+1].SubCategory) > 0)
							{
								File temp = files[j];
								files[j] = files[j + 1];
								files[j + 1] = temp;
								swapped = true;
							}
							else if(String.Compare(files[j].Category,files[j+1].Category) == 0 && String.Compare(files[j].SubCategory, files[j+1].SubCategory) == 0 && String.Compare(files[j].sAttribute1, files[j+1].sAttribute1) > 0)
							{
								File temp = files[j];
								files[j] = files[j + 1];
								files[j + 1] = temp;
								swapped = true;
							}
						}
					}
					for(int k=0; k<i; k++)
					{
						FrmSlideShow.AddPicture(files[k].FileName);
					}
				}
			}
			else
			{
				// In the browser view the item's Tag is also the file name that keys
				// Catalog.Files.
				if(ibImageBrowser.SelectedItems.Count > 0)
				{
					foreach(System.Windows.Forms.ListViewItem SelectedImage in ibImageBrowser.SelectedItems)
					{
						File FileItem = (File)this.Catalog.Files[SelectedImage.Tag];
						FrmSlideShow.AddPicture(FileItem.FileName);	
						iCounter++;
					}
				}
				else
				{
					string sCategory, sSubCategory;
					if (tvCats.SelectedNode.Parent==null) 
					{
						sCategory = "";
						sSubCategory = "";
					}
					else if(tvCats.SelectedNode.Parent.Parent==null)
					{
						sCategory= tvCats.SelectedNode.Text;
						sSubCategory = "";
					}
					else
					{
						sCategory=tvCats.SelectedNode.Parent.Text; 
						sSubCategory =tvCats.SelectedNode.Text;
					}

					foreach(string sKey in this.Catalog.Files.Keys)
					{
						File FileItem = (File)this.Catalog.Files[sKey];
						if(FileItem.Category == sCategory || sCategory=="")
						{
							if(FileItem.SubCategory == sSubCategory || sSubCategory=="")
							{
								iCounter++;
							}
						}
					}
					File[] files = new File[iCounter];
					int i = 0;
					foreach(string sKey in this.Catalog.Files.Keys)
					{
						File FileItem = (File)this.Catalog.Files[sKey];
						if(FileItem.Category == sCategory || sCategory=="")
						{
							if(FileItem.SubCategory == sSubCategory || sSubCategory=="")
							{
								files[i] = FileItem;
								i++;
							}
						}
					}

					bool swapped = true;
					while (swapped)
					{
						swapped = false;
						for (int j = 0; j < i-1; j++)
						{
							if (String.Compare(files[j].Category,files[j+1].Category) > 0)
							{
								File temp = files[j];
								files[j] = files[j + 1];
								files[j + 1] = temp;
								swapped = true;
							}
							else if(String.Compare(files[j].Category,files[j+1].Category) == 0 && String.Compare(files[j].SubCategory, files[j+1].SubCategory) > 0)
							{
								File temp = files[j];
								files[j] = files[j + 1];
								files[j + 1] = temp;
								swapped = true;
							}
							else if(String.Compare(files[j].Category,files[j+1].Category) == 0 && String.Compare(files[j].SubCategory, files[j+1].SubCategory) == 0 && String.Compare(files[j].sAttribute1, files[j+1].sAttribute1) > 0)
							{
								File temp = files[j];
								files[j] = files[j + 1];
								files[j + 1] = temp;
								swapped = true;
							}
						}
					}
					for(int k=0; k<i; k++)
					{
						FrmSlideShow.AddPicture(files[k].FileName);
					}
				}
			}

			// The count covers both sources. With no pictures, the form is built but never played.
			if(iCounter == 0)
			{
				MessageBox.Show("There are no pictures to display in the slideshow.");
				return;
			}
			FrmSlideShow.Play();
			
		}
		/// <summary>
		/// Shows the first selected picture in a modal viewer and prints it afterwards if the
		/// viewer set PrintImage.
		/// </summary>
		public void PreviewPicture()
		{
			frmViewImage frmView= null;
			if(this.CurrentView == CurrentViews.ThumbnailView)
			{
				if(lvImages.SelectedItems.Count >0)
				{
					frmView = new frmViewImage();
					
					// In the image list view, the Tag is also a file path. A missing file shows a
					// placeholder image from the program's folder.
					if(System.IO.File.Exists((string)lvImages.SelectedItems[0].Tag))
					{
						Bitmap bMpNew = new Bitmap((string)lvImages.SelectedItems[0].Tag);
						// Fixes the picture height and scales the width in proportion. An 800×532
						// picture gives Zoom 0.5 and width 400, and the form is made 408 wide.
						frmView.pictureBox1.Height = 266;
						Double Zoom = 266.00/bMpNew.Height;
						int iWid = Convert.ToInt32(bMpNew.Width * Zoom);
						frmView.Width = iWid + 8;
						frmView.pictureBox1.Width = iWid;
						frmView.pictureBox1.Image = bMpNew;
					}
					else 
					{
						frmView.pictureBox1.Image = new Bitmap(NoImage.FileName);
					}
					
				}
				else
				{	
					MessageBox.Show("Please select a picture before selecting this option.");
					return;
				}
			}
			else
			{
				if(this.ibImageBrowser.SelectedItems.Count > 0)
				{
					// In the browser view the path comes from the item's FileName, and the image
					// is loaded without any size adjustment.
					string sImage = ((vbAccelerator.Components.ListBox.EXIFListBoxItem)ibImageBrowser.SelectedItems[0]).FileName;
					frmView = new frmViewImage();
					frmView.pictureBox1.Image = new Bitmap(sImage);
				}
				else
				{	
					MessageBox.Show("Please select a picture before selecting this option.");
					return;
				}
			}
				
			frmView.ShowDialog();
			if(frmView.PrintImage == true)
			{
							
				// Reuses the print handler. The handler ignores its arguments, so nulls are
				// passed.
				mnuPrintImage_Click(null, null);			
			}
			// The viewer and its picture are released, so the picture file is no longer held.
			frmView.pictureBox1.Image.Dispose();
			frmView.Dispose();
		}

		private void mnuRefresh_Click(object sender, System.EventArgs e)
		{
			RefreshCatalogue();
		}

		private void RefreshCatalogue()
		{
			LoadCategoryTree();
			MessageBox.Show("Your catalogue has been refreshed.");
		}

		private void cRefreshCatalogue_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			RefreshCatalogue();
		}

		private void lvImages_DoubleClick(object sender, System.EventArgs e)
		{
			PreviewPicture();
		}

		private void cSlideShow_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			try
			{
				StartSlideShow();
			}
			catch(System.Exception Ex)
			{
				this.Catalog.Parent.Parent.HandleError(Ex, "starting slide show");
			}
		}

		private void ctxImages_Popup(object sender, System.EventArgs e)
		{

		}

		private void cField1_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// The five size items act as a radio group: each one checks itself, unchecks the others
		/// and sets a square thumbnail size in pixels.
		/// </summary>
		private void mnuXSmall_Click(object sender, System.EventArgs e)
		{
			mnuXSmall.Checked = true;
			mnuSmall.Checked = false;
			mnuNormal.Checked = false;
			mnuLarge.Checked = false;
			mnuXLarge.Checked = false;
			ResizeImages(20);
		}

		private void mnuSmall_Click(object sender, System.EventArgs e)
		{
			mnuXSmall.Checked = false;
			mnuSmall.Checked = true;
			mnuNormal.Checked = false;
			mnuLarge.Checked = false;
			mnuXLarge.Checked = false;
			ResizeImages(42);
		}

		private void mnuNormal_Click(object sender, System.EventArgs e)
		{
			mnuXSmall.Checked = false;
			mnuSmall.Checked = false;
			mnuNormal.Checked = true;
			mnuLarge.Checked = false;
			mnuXLarge.Checked = false;
			ResizeImages(64);
		}

		private void mnuLarge_Click(object sender, System.EventArgs e)
		{
			mnuXSmall.Checked = false;
			mnuSmall.Checked = false;
			mnuNormal.Checked = false;
			mnuLarge.Checked = true;
			mnuXLarge.Checked = false;
			ResizeImages(86);
		}

		private void mnuXLarge_Click(object sender, System.EventArgs e)
		{
			mnuXSmall.Checked = false;
			mnuSmall.Checked = false;
			mnuNormal.Checked = false;
			mnuLarge.Checked = false;
			mnuXLarge.Checked = true;
			ResizeImages(108);
		}

		/// <summary>
		/// Changes the thumbnail size on the list's image list, then repopulates so that the
		/// thumbnails are rebuilt at the new size.
		/// </summary>
		public void ResizeImages(int size)
		{
			lvImages.LargeImageList.ImageSize = new System.Drawing.Size(size, size);
			this.PopulateImageList();
		}

		/// <summary>
		/// Removes every picture shown in the current view, not just the selected ones, after a Yes
		/// answer. No and Cancel both abort.
		/// </summary>
		private void mnuRemoveCategory_Click(object sender, System.EventArgs e)
		{
			int iItemsCount=0;
			if(CurrentView == CurrentViews.ThumbnailView)
			{
				iItemsCount=lvImages.Items.Count;
			}
			else
			{
				iItemsCount=this.ibImageBrowser.Items.Count;
			}
			if(iItemsCount == 0)
			{
				MessageBox.Show("Please select a category or subcategory with pictures to remove from the catalogue before selecting this option.");
				return;
			}
			if(DialogResult.Yes != MessageBox.Show("Do you really want to remove " + (iItemsCount==1?"this picture":"these pictures") + " from the catalogue?","Confirm removal",MessageBoxButtons.YesNoCancel))
			{
				return;
			}
			
			if(CurrentView == CurrentViews.ThumbnailView)
			{
				foreach(ListViewItem SelectedImage in lvImages.Items)
				{
					File FileItem = (File)this.Catalog.Files[SelectedImage.Tag];
					// SelectedFile is cleared before each removal so that the form does not keep a
					// reference to a removed file.
					SelectedFile = null;
					FileItem.Remove();
				}
			}
			else
			{
				foreach(ListViewItem SelectedImage in ibImageBrowser.Items)
				{
					File FileItem = (File)this.Catalog.Files[SelectedImage.Tag];
					SelectedFile = null;
					FileItem.Remove();
				}
			}

			// Both the list and the tree are rebuilt, because category counts and nodes may have
			// changed.
			PopulateImageList();
			LoadCategoryTree();
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			this.cFindCategory.SelectedItem = this.cFindCategory.Items[0];
			this.cFindSubCategory.SelectedItem = this.cFindSubCategory.Items[0];
			this.cAnd1.Checked = false;
			this.cField1.SelectedItem = this.cField1.Items[0];
			this.cOperator1.SelectedItem = this.cOperator1.Items[0];
			this.tCrit1.Text = "";
			this.cAnd2.Checked = false;
			this.cField2.SelectedItem = this.cField2.Items[0];
			this.cOperator2.SelectedItem = this.cOperator2.Items[0];
			this.tCrit2.Text = "";
		}

		private void drpRating_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ChangesMade = true;
		}

		private void cPrintReport_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			// The PrintFormIsOpen check stops a second print form from opening while one is
			// already shown.
			if(!PrintFormIsOpen) StartReport();
		}
			

		private void mnuPrintReport_Click(object sender, System.EventArgs e)
		{
			if(!PrintFormIsOpen) StartReport();
		}

		public void StartReport()
		{
			// A report is started through StartLabels with the second flag set.
			if(!PrintFormIsOpen) StartLabels(false, true);
		}

		private void mnuPrintImage_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The dialog is bound to ImagePrintDocument, so choosing OK prints through
				// ImagePrintDocument_PrintPage.
				System.Windows.Forms.PrintDialog PrintDialog = new PrintDialog();
				PrintDialog.Document = this.ImagePrintDocument;
				if (PrintDialog.ShowDialog()==System.Windows.Forms.DialogResult.OK)
				{
					this.ImagePrintDocument.Print();
				}
			}
			catch (System.ComponentModel.Win32Exception err)
			{
				MessageBox.Show(err.Message);
			}
		}

		/// <summary>
		/// Draws the first selected picture at its own pixel size, offset 10 from the page's top
		/// left, and prints a single page.
		/// </summary>
		private void ImagePrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			System.Drawing.Bitmap SelectedImage;
			if(CurrentView == CurrentViews.ThumbnailView)
			{
				if(lvImages.SelectedItems.Count > 0)
				{
					if(System.IO.File.Exists((string)lvImages.SelectedItems[0].Tag))
					{
						SelectedImage = new Bitmap((string)lvImages.SelectedItems[0].Tag);
					}
					else
						{
							// The placeholder that ships in the program's folder.
							SelectedImage = new Bitmap(NoImage.FileName);
						}
					e.Graphics.DrawImage(SelectedImage, 10, 10, SelectedImage.Width, SelectedImage.Height);
					SelectedImage.Dispose();
				}
				else
				{	
					MessageBox.Show("Please select a picture before selecting this option.");
					return;
				}
			}
			else
			{
				if(this.ibImageBrowser.SelectedItems.Count > 0)
				{
					string sImage = ((vbAccelerator.Components.ListBox.EXIFListBoxItem)ibImageBrowser.SelectedItems[0]).FileName;
					SelectedImage = new Bitmap(sImage);
					e.Graphics.DrawImage(SelectedImage, 10, 10, SelectedImage.Width, SelectedImage.Height);
					SelectedImage.Dispose();
				}
				else
				{	
					MessageBox.Show("Please select a picture before selecting this option.");
					return;
				}
			}
		}

		private void mnuExportToFolder_Click(object sender, System.EventArgs e)
		{
			ExportToFolder();
		}

		private void mnuTVExportToFolder_Click(object sender, System.EventArgs e)
		{
			ExportToFolder();
		}

		private void cExportToFolder_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			ExportToFolder();
		}

		/// <summary>
		/// Copies the selected pictures, or every file under the selected tree node, into a folder
		/// the user picks. Existing names are kept by adding a numeric suffix.
		/// </summary>
		private void ExportToFolder()
		{
			int i;
			string category;
			string subcategory;
			File[] files = new File[0];
			// The selection of the active view; the browser's items carry the file name in Tag too.
			System.Collections.IList SelectedItems = CurrentView == CurrentViews.ThumbnailView ? (System.Collections.IList)lvImages.SelectedItems : ibImageBrowser.SelectedItems;
			if (SelectedItems.Count > 0)
			{
				files = new File[SelectedItems.Count];
				i=0;
				foreach(ListViewItem SelectedImage in SelectedItems)
				{
					File FileItem = (File)this.Catalog.Files[SelectedImage.Tag];
					files[i] = FileItem;
					i++;
				}
			}
			else
			{
				// Uses the same node-depth scoping and count-then-fill passes as the slideshow,
				// but the files are not sorted.
				if (tvCats.SelectedNode.Parent==null) 
				{
					category= "";
					subcategory = "";
				}
				else if(tvCats.SelectedNode.Parent.Parent==null)
				{
					category=tvCats.SelectedNode.Text;
					subcategory = "";
				}
				else
				{
					category=tvCats.SelectedNode.Parent.Text; 
					subcategory =tvCats.SelectedNode.Text;
				}
				i=0;
				foreach(string sKey in this.Catalog.Files.Keys)
				{
					File FileItem = (File)this.Catalog.Files[sKey];
					if(FileItem.Category == category || category=="")
					{
						if(FileItem.SubCategory == subcategory || subcategory=="")
						{
							i++;
						}
					}
				}
				files = new File[i];
				i = 0;
				foreach(string sKey in this.Catalog.Files.Keys)
				{
					File FileItem = (File)this.Catalog.Files[sKey];
					if(FileItem.Category == category || category=="")
					{
						if(FileItem.SubCategory == subcategory || subcategory=="")
						{
							files[i]=FileItem;
							i++;
						}
					}
				}
			}
			int j = 0;
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			// The folder is asked for before the emptiness check, so an empty set still shows the
			// folder dialog first.
			if(fbd.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			foreach(File File in files)
			{
				LocaliseFile(File.FileName, fbd.SelectedPath);
				j++;
			}
			if(j==0)
			{
				MessageBox.Show("Please select a picture before selecting this option.");
				return;
			}
			else
			{
				MessageBox.Show("You have successfully exported " + j.ToString() + " " + (j==1?"file":"files"));
			}
		}

		/// <summary>
		/// Copies one file into the folder and avoids overwriting by trying name_1, name_2 and so
		/// on. If "beach.jpg" and "beach_1.jpg" already exist, the copy is saved as "beach_2.jpg".
		/// </summary>
		private void LocaliseFile(string FileToLocalise, string DestinationFolder)
		{
			// An empty path is skipped without copying.
			if(FileToLocalise == "") return;
			FileInfo File = new FileInfo(FileToLocalise);
			string sLocalFilename = File.Name;

			bool bFileUnique = true;
			if (System.IO.File.Exists(DestinationFolder + '\\' + sLocalFilename)) bFileUnique = false;
			int j = 1; 
			while(!bFileUnique)
			{
				string sNewFileName = sLocalFilename.Replace(File.Extension, "_" + j + File.Extension);
				if(System.IO.File.Exists(DestinationFolder + '\\' + sNewFileName))
				{
					j++;
				}
				else
				{
					sLocalFilename = sNewFileName;
					bFileUnique = true;
				}
			}
			// The overwrite flag is true, but the loop above has already chosen a name that does
			// not exist.
			System.IO.File.Copy(FileToLocalise, DestinationFolder + '\\' + sLocalFilename, true);
		}

		private void cEmail_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			Email();
		}

		private void mnuEmail_Click(object sender, System.EventArgs e)
		{
			Email();
		}

		private void mnuTVEmail_Click(object sender, System.EventArgs e)
		{
			Email();
		}

		/// <summary>
		/// Sends the chosen pictures as attachments through MAPI after asking for the recipients,
		/// subject and message. Any failure goes to the workspace error handler.
		/// </summary>
		private void Email()
		{
			try
			{
				int i;
				File[] files = new File[0];
				// The selection of the active view, as for the export.
				System.Collections.IList SelectedItems = CurrentView == CurrentViews.ThumbnailView ? (System.Collections.IList)lvImages.SelectedItems : ibImageBrowser.SelectedItems;
				if(SelectedItems.Count > 0)
				{
					files = new File[SelectedItems.Count];
					i = 0;
					foreach(ListViewItem SelectedImage in SelectedItems)
					{
						File FileItem = (File)this.Catalog.Files[SelectedImage.Tag];
						files[i]=FileItem;
						i++;
					}
				}
				else
				{
					string category;
					string subcategory;
					if (tvCats.SelectedNode.Parent==null) 
					{
						category = "";
						subcategory = "";
					}
					else if(tvCats.SelectedNode.Parent.Parent==null)
					{
						category = tvCats.SelectedNode.Text;
						subcategory = "";
					}
					else
					{
						category=tvCats.SelectedNode.Parent.Text; 
						subcategory =tvCats.SelectedNode.Text;
					}
					i = 0;
					foreach(string sKey in this.Catalog.Files.Keys)
					{
						File FileItem = (File)this.Catalog.Files[sKey];
						if(FileItem.Category == category || category=="")
						{
							if(FileItem.SubCategory == subcategory || subcategory=="")
							{
								i++;
							}
						}
					}
					files = new File[i];
					i = 0;
					foreach(string sKey in this.Catalog.Files.Keys)
					{
						File FileItem = (File)this.Catalog.Files[sKey];
						if(FileItem.Category == category || category=="")
						{
							if(FileItem.SubCategory == subcategory || subcategory=="")
							{
								files[i]=FileItem;
								i++;
							}
						}
					}
				}

				// i holds the number of files from either branch; zero means there is nothing to
				// send.
				if(i == 0)
				{
					MessageBox.Show("Please select a picture before selecting this option.");
					return;
				}
				
				frmSendEmail frmSendEmail = new frmSendEmail();
				if(frmSendEmail.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}

				// The address must contain something other than blanks; Cancel in the dialog
				// aborts silently.
				if(frmSendEmail.EmailAddress.Trim() == "")
				{
					MessageBox.Show("Please enter an Email Address.");
					return;
				}
			
				MAPI_API mapi = new MAPI_API();
				mapi.Reset();
				for (int iMail = 0; iMail<frmSendEmail.EmailAddress.Split(',',';').Length; iMail++) 
				{
					mapi.AddRecip(frmSendEmail.EmailAddress.Split(',',';')[iMail],null,false);
				}
			
				int j = 0;
				foreach(File File in files)
				{
					
					mapi.Attach(File.FileName);
					j++;
				}
				// A failed send is turned into an exception carrying MAPI's error text, so the
				// catch block below reports it.
				if(!mapi.Send(frmSendEmail.Subject, frmSendEmail.Message)) 
				{
					throw(new System.Exception(mapi.Error())); 
				}
				// The MAPI state is reset again after a successful send. After a failure, the
				// exception skips this reset.
				mapi.Reset();
			}
			catch(System.Exception Ex)
			{
				this.Catalog.Parent.Parent.HandleError(Ex, "emailing image(s).");
			}
		}
			

		private void mnuLabels_Click(object sender, System.EventArgs e)
		{
			// Labels start with both flags false, and single-label printing sets the first flag.
			StartLabels(false, false);
		}

		private void cLabels_Executed(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			if(!PrintFormIsOpen) StartLabels(false, false);
		}

		private void mnuPrintLabel_Click(object sender, System.EventArgs e)
		{
			StartLabels(true, false);
		}

	
	}
}
