/*
 * Opens a print window for either one picture or a filtered, sorted set of catalogued pictures.
 * StartLabels fills a frmPrint with File entries from Catalog.Files and then shows it. For a set,
 * the selected tree node sets the filter, and matching files are counted, copied into an array and
 * bubble-sorted before being added.
 */
using System.Windows.Forms;
using DataDynamics.SharpUI.Input;

namespace Cataloguer
{
	public partial class frmCatalog : System.Windows.Forms.Form 
	{
		public void StartLabels(bool bPrintOneLabel, bool bPrintReport)
		{
			frmPrint frmPrint = new frmPrint(this);
			frmPrint.ActiveCatalog = Workspace.Catalogs.ActiveCatalog;
			frmPrint.IsReport = bPrintReport;
			if (bPrintOneLabel)
			{
				// Outside this view no picture is added, yet the window still opens below.
				if (CurrentView == CurrentViews.ThumbnailView)
				{
					if (lvImages.SelectedItems.Count == 0)
					{
						MessageBox.Show("Please select a picture before selecting this option.");
						return;
					}
					// The list item's Tag holds the key into Catalog.Files.
					frmPrint.AddFile((File) Catalog.Files[lvImages.SelectedItems[0].Tag]);
				}
			}
			else
			{
				int iNumOfFiles = 0;
				int iCount = 0;

				string Category;
				string SubCategory;
				// Tree depth picks the filter: a root node prints everything, a first-level node
				// one category, a deeper node a category and subcategory; an empty string leaves
				// that level unfiltered.
				if (tvCats.SelectedNode.Parent == null)
				{
					Category = "";
					SubCategory = "";
				}
				else if (tvCats.SelectedNode.Parent.Parent == null)
				{
					Category = tvCats.SelectedNode.Text;
					SubCategory = "";
				}
				else
				{
					Category = tvCats.SelectedNode.Parent.Text;
					SubCategory = tvCats.SelectedNode.Text;
				}
				File fFile;
				foreach(string sKey in Catalog.Files.Keys)
				{
					fFile = (File) Catalog.Files[sKey];
					// With Category "Birds" and SubCategory "", every Birds file is kept whatever
					// its subcategory.
					if (fFile.Category == Category || Category == "")
					{
						if (fFile.SubCategory == SubCategory || SubCategory == "")
						{
							iNumOfFiles++;
						}
					}
				}

				// The first pass only counts matches so this array is sized exactly; both passes
				// must use the same test or the fill overruns.
				File[] fArray = new File[iNumOfFiles];
				foreach(string sKey in Catalog.Files.Keys)
				{
					fFile = (File) Catalog.Files[sKey];
					if (fFile.Category == Category || Category == "")
					{
						if (fFile.SubCategory == SubCategory || SubCategory == "")
						{
							fArray[iCount] = fFile;
							iCount++;
						}
					}
				}
				
				// fSwapped records that a swap happened; passes repeat until one makes no swap.
				bool fSwapped = true;
				while (fSwapped)
				{
					fSwapped = false;
					for (int index = 0; index < iCount-1; index++)
					{
						// Order is category, then subcategory, then sAttribute1.
						if (string.Compare(fArray[index].Category, fArray[index+1].Category) > 0 )
						{
							File fTemp = fArray[index];
							fArray[index] = fArray[index+1];
							fArray[index+1] = fTemp;
							fSwapped = true;
						}
						else if (string.Compare(fArray[index].Category, fArray[index+1].Category) == 0
							&& string.Compare(fArray[index].SubCategory, fArray[index+1].SubCategory) > 0 )
						{
							File fTemp = fArray[index];
							fArray[index] = fArray[index+1];
							fArray[index+1] = fTemp;
							fSwapped = true;
						}
						else if (string.Compare(fArray[index].Category, fArray[index+1].Category) == 0
							&& string.Compare(fArray[index].SubCategory, fArray[index+1].SubCategory) == 0
							&& string.Compare(fArray[index].sAttribute1, fArray[index+1].sAttribute1) > 0  )
						{
							File fTemp = fArray[index];
							fArray[index] = fArray[index+1];
							fArray[index+1] = fTemp;
							fSwapped = true;
						}
					}
				}
				
				for (int index = 0; index < iCount; index++)
				{
					frmPrint.AddFile(fArray[index]);
				}
			}
			PrintFormIsOpen = true;
			frmPrint.Show();
		}
	}
}
