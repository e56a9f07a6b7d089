/*
 * Shows a dialog that edits the catalogue's field settings as a five-column table with one row per
 * field. The constructor stores the catalogue, builds the controls, then lets LoadFields fill the
 * table. OK reads each row's controls back into the same Field objects, calls Save on the
 * catalogue's field collection and sets DialogResult to OK. Controls are found again by names made
 * from a one-letter prefix plus the field name, so LoadFields and btnOK_Click must use the same
 * prefixes.
 */
using System;
using System.Windows.Forms;

namespace Cataloguer
{
	/// <summary>
	/// The catalogue's properties. Its Fields section lists the catalogue's fields, each with its
	/// friendly name, whether it is used, whether a text field is multi-line and whether it is printed
	/// in reports and labels. OK saves them and closes with DialogResult.OK; Cancel changes nothing.
	/// </summary>
	public class frmCatalogProperties : System.Windows.Forms.Form
	{
		public Catalog Catalog;
		/// <summary>
		/// Sorted by fld_id in LoadFields; btnOK_Click writes into these same objects.
		/// </summary>
		private Field[] FieldList;
		private System.Windows.Forms.TabControl tcSections;
		private System.Windows.Forms.TabPage tpFields;
		private System.Windows.Forms.TableLayoutPanel tlpFields;
		private System.Windows.Forms.Panel pButtons;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public frmCatalogProperties(Catalog Catalog)
		{
			this.Catalog = Catalog;
			InitializeComponent();
			// Needs tlpFields from InitializeComponent and Catalog set above, so it must come
			// last.
			LoadFields();
		}

		/// <summary> The name of the section (tab) the window shows </summary>
		public string ActiveSection
		{
			get { return tcSections.SelectedTab.Text; }
			set
			{
				// If no page matches, the selected tab stays as it was; if several match, the last
				// one wins.
				foreach (TabPage Page in tcSections.TabPages)
				{
					if (Page.Text == value)
						tcSections.SelectedTab = Page;
				}
			}
		}

		private void InitializeComponent()
		{
			this.tcSections = new System.Windows.Forms.TabControl();
			this.tpFields = new System.Windows.Forms.TabPage();
			this.tlpFields = new System.Windows.Forms.TableLayoutPanel();
			this.pButtons = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tcSections.SuspendLayout();
			this.tpFields.SuspendLayout();
			this.pButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcSections
			// 
			this.tcSections.Controls.Add(this.tpFields);
			this.tcSections.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcSections.Name = "tcSections";
			// 
			// tpFields
			// 
			this.tpFields.AutoScroll = true;
			this.tpFields.Controls.Add(this.tlpFields);
			this.tpFields.Name = "tpFields";
			this.tpFields.Text = "Fields";
			// 
			// tlpFields
			// 
			this.tlpFields.AutoSize = true;
			this.tlpFields.ColumnCount = 5;
			this.tlpFields.Location = new System.Drawing.Point(4, 4);
			this.tlpFields.Name = "tlpFields";
			// 
			// pButtons
			// 
			this.pButtons.Controls.AddRange(new System.Windows.Forms.Control[] { this.btnOK, this.btnCancel });
			this.pButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pButtons.Name = "pButtons";
			this.pButtons.Size = new System.Drawing.Size(520, 36);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(356, 6);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(437, 6);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.Text = "Cancel";
			// 
			// frmCatalogProperties
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(520, 520);
			this.Controls.AddRange(new System.Windows.Forms.Control[] { this.tcSections, this.pButtons });
			this.Name = "frmCatalogProperties";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Catalogue Properties";
			this.tcSections.ResumeLayout(false);
			this.tpFields.ResumeLayout(false);
			this.pButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// One row a field, in the catalogue's order: its column, friendly name and three flags.
		/// </summary>
		private void LoadFields()
		{
			FieldList = new Field[Catalog.Fields.Count];
			Catalog.Fields.Values.CopyTo(FieldList, 0);
			int[] Ids = new int[FieldList.Length];
			for (int i = 0; i < FieldList.Length; i++)
				Ids[i] = FieldList[i].fld_id;
			// Sorts FieldList by the parallel Ids array, so ids 3, 1, 2 give fields in the order
			// 1, 2, 3.
			Array.Sort(Ids, FieldList);

			System.Drawing.Font HeadingFont = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
			// Each row, headings included, adds exactly five controls, which keeps cells in the
			// right columns of the five-column table.
			foreach (string Heading in new string[] { "Field", "Friendly name", "Used", "Multi-line", "In reports" })
				AddLabel(Heading, HeadingFont);
			foreach (Field Field in FieldList)
			{
				AddLabel(Field.FieldName + " (" + Field.FieldType + ")", Font);
				TextBox FriendlyName = new TextBox();
				FriendlyName.Name = "t_" + Field.FieldName;
				FriendlyName.Text = Field.FriendlyName;
				FriendlyName.Width = 160;
				tlpFields.Controls.Add(FriendlyName);
				AddCheckBox("u_" + Field.FieldName, Field.Used, true);
				// The data panel applies Multi-line to the text fields below the title only.
				AddCheckBox("m_" + Field.FieldName, Field.MultiLine, Field.FieldType == "text" && Field.FieldName != "sAttribute1");
				AddCheckBox("r_" + Field.FieldName, Field.Report, true);
			}
		}

		private void AddLabel(string Text, System.Drawing.Font Font)
		{
			Label Label = new Label();
			Label.Anchor = AnchorStyles.Left;
			Label.AutoSize = true;
			Label.Font = Font;
			Label.Text = Text;
			tlpFields.Controls.Add(Label);
		}

		private void AddCheckBox(string Name, bool Checked, bool Enabled)
		{
			CheckBox CheckBox = new CheckBox();
			CheckBox.AutoSize = true;
			CheckBox.Checked = Checked;
			CheckBox.Enabled = Enabled;
			CheckBox.Name = Name;
			tlpFields.Controls.Add(CheckBox);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			foreach (Field Field in FieldList)
			{
				Field.FriendlyName = tlpFields.Controls["t_" + Field.FieldName].Text;
				Field.Used = ((CheckBox)tlpFields.Controls["u_" + Field.FieldName]).Checked;
				// A disabled Multi-line box is still read, so it keeps the value it was loaded
				// with.
				Field.MultiLine = ((CheckBox)tlpFields.Controls["m_" + Field.FieldName]).Checked;
				Field.Report = ((CheckBox)tlpFields.Controls["r_" + Field.FieldName]).Checked;
			}
			Catalog.Fields.Save();
			this.DialogResult = DialogResult.OK;
		}
	}
}
