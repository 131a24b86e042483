/*
 * A dialog that edits stored label-sheet layouts, picked by brand and type. Brands and types come
 * from a data set filled by table adapters. Picking a type loads its Label into the combos and
 * eight dimension boxes, and Ok or Apply write the fields back through Label.Save. All typed text
 * passes through ParseInput, which turns in, ', mm, m or ft values into centimetres. After each
 * edit, ValidForm and hasChanged decide whether Ok and Apply are enabled, and every handler reads
 * SelectedLabel as the label being edited.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data.SqlClient;

namespace Delivery_Label_Printer
{
	/// <summary>
	/// Summary description for LabelSetting.
	/// </summary>
	public class LabelSetting : System.Windows.Forms.Form
	{
		/// <summary>
		/// The label being edited; LoadLabel replaces it, and the change handlers compare the
		/// controls against it.
		/// </summary>
		public Label SelectedLabel;
		/// <summary>
		/// Set by Apply and Delete and read by Cancel, so a session that saved or deleted anything
		/// still reports OK.
		/// </summary>
		protected bool LabelsChanged;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comBrands;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comTypes;
		private System.Windows.Forms.Button btnNewLabel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox txtLabelWidth;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtLabelHeight;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtRows;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtVerticalPitch;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtLeftMargin;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtTopMargin;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtColumns;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtHorizontalPitch;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.BindingSource bindingSourceBrands;
		private System.Windows.Forms.BindingSource bindingSourceTypes;
		/// <summary>
		/// The combos are bound to this data set: comBrands shows the Brand column and comTypes
		/// shows Type with LabelGuid as its value, which the selection handlers cast to Guid.
		/// </summary>
		private LabelsDataDataSet labelsDataDataSet;
		private Delivery_Label_Printer.LabelsDataDataSetTableAdapters.BrandsTableAdapter brandsTableAdapter;
		private Delivery_Label_Printer.LabelsDataDataSetTableAdapters.TypesTableAdapter typesTableAdapter;
		private System.Windows.Forms.Button btnDelete;

		/// <summary>
		/// Guid.Empty skips the lookup and leaves SelectedLabel null, which the Load handler then
		/// handles.
		/// </summary>
		public LabelSetting(Guid LabelUUID)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Given Uuid is right?
			if (LabelUUID != Guid.Empty)
			{
				// Yes - try get label.
				SelectedLabel = Label.GetLabel(LabelUUID);
			}
		}

		protected void LoadLabel(Label label)
		{
			// Found the label?
			if (label != null)
			{
				// Yes - load the fields...
				this.SelectedLabel = label;
				
				// SelectedLabel is assigned first because setting combo or box text raises
				// TextChanged, and those handlers compare the controls against SelectedLabel. The
				// types list is refilled only when the brand really differs, since it depends on
				// the brand text.
				if (label.Brand != this.comBrands.Text)
				{
					this.comBrands.Text = label.Brand;
					this.updateTypesCombo();
				}

				if (label.Name != this.comTypes.Text)
					this.comTypes.Text = label.Name;

				// Lengths are written with a " cm" suffix so reading them back through ParseInput
				// takes the centimetre path with no scaling; rows and columns are written bare.
				this.txtTopMargin.Text = this.SelectedLabel.TopMargin.ToString() + " cm";
				this.txtLeftMargin.Text = this.SelectedLabel.LeftMargin.ToString() + " cm";
				this.txtVerticalPitch.Text = this.SelectedLabel.VerticalPitch.ToString() + " cm";
				this.txtHorizontalPitch.Text = this.SelectedLabel.HorizontalPitch.ToString() + " cm";
				this.txtLabelHeight.Text = this.SelectedLabel.Height.ToString() + " cm";
				this.txtLabelWidth.Text = this.SelectedLabel.Width.ToString() + " cm";
				this.txtRows.Text = this.SelectedLabel.Rows.ToString();
				this.txtColumns.Text = this.SelectedLabel.Columns.ToString();

				// Each text assignment above may have enabled Ok and Apply through
				// DimensionChange; the fields now match the label, so they are switched off again.
				this.setButtons(false);
			}
		}

		/// <summary>
		/// Returns false, saving nothing, when the form is invalid or no label is loaded.
		/// </summary>
		protected bool UpdateLabel()
		{
			// Form valid?
			if (this.ValidForm() == true)
			{
				// Yes - got a label?
				if (this.SelectedLabel != null)
				{
					Label label = this.SelectedLabel;

					label.Brand = this.comBrands.Text;
					label.Name = this.comTypes.Text;
					// Each box is converted to centimetres by ParseInput before parsing, so "1 in"
					// is stored as 2.54.
					label.TopMargin = float.Parse(ParseInput(this.txtTopMargin.Text));
					label.LeftMargin = float.Parse(ParseInput(this.txtLeftMargin.Text));
					label.VerticalPitch = float.Parse(ParseInput(this.txtVerticalPitch.Text));
					label.HorizontalPitch = float.Parse(ParseInput(this.txtHorizontalPitch.Text));
					label.Height = float.Parse(ParseInput(this.txtLabelHeight.Text));
					label.Width = float.Parse(ParseInput(this.txtLabelWidth.Text));
					// Rows and columns carry no unit, so ParseInput parses them as they are;
					// int.Parse cannot fail here because ValidForm has already parsed the same
					// text.
					label.Rows = int.Parse(ParseInput(this.txtRows.Text));
					label.Columns = int.Parse(ParseInput(this.txtColumns.Text));

					label.Save();

					// Return that we have updated the label.
					return true;
				}
			}

			// Return that we have not updated the label.
			return false;
		}

		protected bool ValidForm()
		{
            // dimension only takes the margin and pitch results. Those fields need only parse, so
            // zero or negative values pass. Width and height must be above zero, and rows and
            // columns at least one.
            float dimension = float.NaN;
            float height = float.NaN;
            float width = float.NaN;
            int rows = 0;
            int columns = 0;

            // Unit suffixes are converted by ParseInput before each test, so "2 cm" in Rows
            // becomes "2" and passes. ParseInput turns unreadable text into "0", so garbage in
            // width fails the above-zero test, not the parse.
            return ((((((comBrands.Text.Length > 0) && (comTypes.Text.Length > 0)) &&
                float.TryParse(ParseInput(txtTopMargin.Text), out dimension)) && 
                float.TryParse(ParseInput(txtLeftMargin.Text), out dimension)) &&
                float.TryParse(ParseInput(txtVerticalPitch.Text), out dimension)) && 
                float.TryParse(ParseInput(txtHorizontalPitch.Text), out dimension) && 
                float.TryParse(ParseInput(txtLabelWidth.Text), out width) && 
                float.TryParse(ParseInput(txtLabelHeight.Text), out height) && 
                ((int.TryParse(ParseInput(txtRows.Text), out rows) && 
                int.TryParse(ParseInput(txtColumns.Text),out columns)) && 
                ((rows > 0) && (columns > 0)) && 
                ((((width != float.NaN) && (width > 0f)) && 
                (height != float.NaN)) && (height > 0f))));
		}

		/// <summary>
		/// With this constructor the form loads the first brand's label, or a new one when there is
		/// none.
		/// </summary>
		public LabelSetting()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A Cancel after Apply or Delete still returns OK.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Do we have any labels
			DialogResult = (this.LabelsChanged == true ?  DialogResult.OK : DialogResult.Cancel );
			
			// Exit the window.
			Close();
		}

		private static string ParseInput(string Value)
		{
			// Anchored at the start: digits, dots, commas or minus, optional spaces, then a unit.
			// Matching is case-sensitive, so "CM" does not match, and mm is tried before m, so
			// "25mm" reads as millimetres.
			Regex re = new Regex(@"^[0-9\.\-\,]*\s*(cm|in|'|mm|m|ft)");
			Match m = re.Match(Value);

			// Found input?
			double test = double.NaN;

			// Found whats expected?
			if (m.Success == true)
			{
				// Got matches?
				if (double.TryParse(m.Groups[0].Value.Replace(m.Groups[1].Value,""), out test))
				{
					// Group 0 is the whole match and group 1 the unit, which is removed before
					// parsing. Example: "25 mm" gives "25 ", then 25, then 2.5. The cm unit has no
					// case and passes unchanged.
					switch (m.Groups[1].Value.ToLower())
					{
						case "in":
						case "'":
							test = test * 2.54; // Convert inches to centimetres
							break;

						case "mm":
							test = test / 10; // Convert millimetres to centimetres
							break;

						case "m":
							test = test * 100; // Convert metres to centimetres
							break;

						case "ft":
							test = test * 30.48; // Convert foot to centimetres
							break;
					}
				}
			}
			else
			{
				// Found value as is - assume centimeters.
				double.TryParse(Value, out test);
			}

			// Both branches call TryParse, which writes 0 on failure, so unreadable text returns
			// "0" rather than NaN. The string uses the current culture, as do the Parse calls that
			// read it.
			return test.ToString();

			//
			// Float Parsing function, that removes 'cm' and other distance ind.
			// Converts whatever ind to CM
			//
		}

		private void btnNewLabel_Click(object sender, System.EventArgs e)
		{
			// Only the brand is copied; LoadLabel sees the same brand text, so the types list is
			// not refilled.
			Label label = new Label();

			// Set to same brand.
			label.Brand = this.comBrands.Text;
			
			// Then refresh the fields.
			LoadLabel(label);
			
			// Move the focus to the brand.
			this.comBrands.Focus();
		}

		private void LabelSetting_Load(object sender, System.EventArgs e)
		{
			// Brands must be filled before the types combo and the label fields, which depend on
			// the brand text. Filling selects the first brand's label, so the given one is kept.
			// With no label at all a new one is edited, as New Label gives.
			Label label = this.SelectedLabel;
			// Refilling the brands can raise the brand selection handler, which loads that brand's
			// first label over the one from the constructor; the saved local restores it.
			this.brandsTableAdapter.Fill(this.labelsDataDataSet.Brands);
			this.updateTypesCombo();
			this.LoadLabel( label );
			if (this.SelectedLabel == null)
				this.LoadLabel( new Label() );
		}

		private void comBrands_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The types list must be refilled for the new brand before its selected value can name
			// a label.
			this.updateTypesCombo();

			// Have the a types item selected
			if (this.comTypes.SelectedValue != null)
			{
				// Load the label then.
				LoadLabel( Label.GetLabel( (Guid)this.comTypes.SelectedValue) );
			}
		}

		private void comTypes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Have the a types item selected
			if (this.comTypes.SelectedValue != null)
			{
				// Load the label then.
				LoadLabel( Label.GetLabel( (Guid)this.comTypes.SelectedValue) );
			}
		}

		private void updateTypesCombo()
		{
			// ClearBeforeFill is set on the adapter, so the previous brand's types are replaced.
			// An empty brand skips the fill and keeps the old list.
			try
			{
				// Is there any brands to select from?
				if (comBrands.Text != string.Empty)
					typesTableAdapter.Fill( labelsDataDataSet.Types, comBrands.Text);
			}
			catch (System.Exception ex)
			{
				// Errors are shown to the user and not rethrown, so the form stays open.
				MessageBox.Show(this, ex.Message, "Delivery Label Printer", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// The result is not checked, so OK is returned whether or not the label was saved.
			this.UpdateLabel();
			this.DialogResult = DialogResult.OK;
			this.setButtons(false);

			
			// Exit the window.
			Close();
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			// Update the label, but keep window on.
			this.UpdateLabel();
			// Recorded so a later Cancel still returns OK.
			this.LabelsChanged = true;
			this.setButtons(false);
		}

		private void setButtons(bool enabled)
		{
			// Ok and Apply follow the argument, but Delete is set separately and depends only on
			// whether the loaded label has a non-empty LabelGuid.
			btnApply.Enabled = enabled;
			btnOk.Enabled = enabled;
			if (this.SelectedLabel != null && this.SelectedLabel.LabelGuid != Guid.Empty)
				this.btnDelete.Enabled = true;
			else
				this.btnDelete.Enabled = false;
		}

		/// <summary>
		/// Shared TextChanged handler for all eight dimension boxes.
		/// </summary>
		private void DimensionChange(object sender, System.EventArgs e)
		{
			this.setButtons(this.ValidForm() && this.hasChanged());
		}

		/// <summary>
		/// An invalid form counts as changed; DimensionChange pairs this with ValidForm, so there
		/// the buttons stay off. Past that check it reads SelectedLabel, so a label must be loaded
		/// whenever the form is valid.
		/// </summary>
		private bool hasChanged()
		{
			// Do we have valid values
			if (!this.ValidForm())
				return true;

			// Label name, brand and or dimensions have changed?
			if ( this.comTypes.Text != this.SelectedLabel.Name ||
				this.comBrands.Text != this.SelectedLabel.Brand ||
				float.Parse(ParseInput(this.txtTopMargin.Text)) != this.SelectedLabel.TopMargin || 
				float.Parse(ParseInput(this.txtLeftMargin.Text)) != this.SelectedLabel.LeftMargin ||
				float.Parse(ParseInput(this.txtVerticalPitch.Text)) != this.SelectedLabel.VerticalPitch ||
				float.Parse(ParseInput(this.txtHorizontalPitch.Text)) != this.SelectedLabel.HorizontalPitch ||
				float.Parse(ParseInput(this.txtLabelWidth.Text)) != this.SelectedLabel.Width ||
				float.Parse(ParseInput(this.txtLabelHeight.Text)) != this.SelectedLabel.Height || 
				int.Parse(ParseInput(this.txtRows.Text)) != this.SelectedLabel.Rows ||
                int.Parse(ParseInput(this.txtColumns.Text)) != this.SelectedLabel.Columns)
				return true;

			return false;
		}

		private void comBrands_TextChanged(object sender, System.EventArgs e)
		{
			// Both combos must be non-empty before Ok or Apply can be enabled.
			this.setButtons(this.hasChanged() && comBrands.Text != string.Empty && comTypes.Text != string.Empty);
		}

		private void comTypes_TextChanged(object sender, System.EventArgs e)
		{
			this.setButtons(this.hasChanged() && comBrands.Text != string.Empty && comTypes.Text != string.Empty);
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			// Ask if really want to delete?
			if (MessageBox.Show(this,"Are you sure you want to delete '" + comBrands.Text + " " + comTypes.Text + "'?", "Delete Label", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				// Yes - do delete.
				this.SelectedLabel.Delete();
				// Kept before the refill because filling the brands table clears and rebinds the
				// combo.
				string lastbrand = this.comBrands.Text;

				// The deleted label may have been the last of its brand, so the brand list is
				// rebuilt. The old brand is reselected if it still exists, otherwise the first
				// brand.
				this.brandsTableAdapter.Fill(this.labelsDataDataSet.Brands);
				// Lets try select the old brand.
				if (this.comBrands.FindStringExact(lastbrand) >= 0)
				{
					// Ok - select the old brand.
					this.comBrands.Text = lastbrand;
				}
				else if (this.comBrands.Items.Count > 0)
				{
					// Select the first one.
					this.comBrands.SelectedIndex = 0;
				}
				this.LabelsChanged = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the container's components are released here; the controls are released by the
			// base Form.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelSetting));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.comBrands = new System.Windows.Forms.ComboBox();
			this.bindingSourceBrands = new System.Windows.Forms.BindingSource(this.components);
			this.labelsDataDataSet = new LabelsDataDataSet();
			this.label2 = new System.Windows.Forms.Label();
			this.comTypes = new System.Windows.Forms.ComboBox();
			this.bindingSourceTypes = new System.Windows.Forms.BindingSource(this.components);
			this.btnNewLabel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtColumns = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtHorizontalPitch = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtLabelWidth = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtLabelHeight = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtRows = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtVerticalPitch = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtLeftMargin = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtTopMargin = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.brandsTableAdapter = new Delivery_Label_Printer.LabelsDataDataSetTableAdapters.BrandsTableAdapter();
			this.typesTableAdapter = new Delivery_Label_Printer.LabelsDataDataSetTableAdapters.TypesTableAdapter();
			this.btnDelete = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceBrands)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.labelsDataDataSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceTypes)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(51, 33);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(350, 168);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 15;
			this.pictureBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(18, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Brand";
			// 
			// comBrands
			// 
			this.comBrands.DataSource = this.bindingSourceBrands;
			this.comBrands.DisplayMember = "Brand";
			this.comBrands.DropDownWidth = 250;
			this.comBrands.FormattingEnabled = true;
			this.comBrands.Location = new System.Drawing.Point(59, 6);
			this.comBrands.Name = "comBrands";
			this.comBrands.Size = new System.Drawing.Size(115, 21);
			this.comBrands.TabIndex = 1;
			this.comBrands.SelectedIndexChanged += new System.EventHandler(this.comBrands_SelectedIndexChanged);
			this.comBrands.TextChanged += new System.EventHandler(this.comBrands_TextChanged);
			// 
			// bindingSourceBrands
			// 
			this.bindingSourceBrands.DataMember = "Brands";
			this.bindingSourceBrands.DataSource = this.labelsDataDataSet;
			// 
			// labelsDataDataSet
			// 
			this.labelsDataDataSet.DataSetName = "LabelsDataDataSet";
			this.labelsDataDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(180, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(31, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "T&ype";
			// 
			// comTypes
			// 
			this.comTypes.DataSource = this.bindingSourceTypes;
			this.comTypes.DisplayMember = "Type";
			this.comTypes.DropDownWidth = 250;
			this.comTypes.FormattingEnabled = true;
			this.comTypes.Location = new System.Drawing.Point(217, 6);
			this.comTypes.Name = "comTypes";
			this.comTypes.Size = new System.Drawing.Size(114, 21);
			this.comTypes.TabIndex = 3;
			this.comTypes.ValueMember = "LabelGuid";
			this.comTypes.SelectedIndexChanged += new System.EventHandler(this.comTypes_SelectedIndexChanged);
			this.comTypes.TextChanged += new System.EventHandler(this.comTypes_TextChanged);
			// 
			// bindingSourceTypes
			// 
			this.bindingSourceTypes.DataMember = "Types";
			this.bindingSourceTypes.DataSource = this.labelsDataDataSet;
			// 
			// btnNewLabel
			// 
			this.btnNewLabel.Location = new System.Drawing.Point(337, 6);
			this.btnNewLabel.Name = "btnNewLabel";
			this.btnNewLabel.Size = new System.Drawing.Size(103, 21);
			this.btnNewLabel.TabIndex = 4;
			this.btnNewLabel.Text = "&New Label";
			this.btnNewLabel.UseVisualStyleBackColor = true;
			this.btnNewLabel.Click += new System.EventHandler(this.btnNewLabel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.txtColumns);
			this.groupBox1.Controls.Add(this.label10);
			this.groupBox1.Controls.Add(this.txtHorizontalPitch);
			this.groupBox1.Controls.Add(this.label9);
			this.groupBox1.Controls.Add(this.txtLabelWidth);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.txtLabelHeight);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.txtRows);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.txtVerticalPitch);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.txtLeftMargin);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.txtTopMargin);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Location = new System.Drawing.Point(51, 206);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(350, 143);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Dimensions";
			// 
			// txtColumns
			// 
			this.txtColumns.Location = new System.Drawing.Point(270, 113);
			this.txtColumns.Name = "txtColumns";
			this.txtColumns.Size = new System.Drawing.Size(58, 20);
			this.txtColumns.TabIndex = 15;
			this.txtColumns.Text = "0.0 cm";
			this.txtColumns.TextChanged += new System.EventHandler(this.DimensionChange);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(188, 116);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(47, 13);
			this.label10.TabIndex = 14;
			this.label10.Text = "&Columns";
			// 
			// txtHorizontalPitch
			// 
			this.txtHorizontalPitch.Location = new System.Drawing.Point(109, 113);
			this.txtHorizontalPitch.Name = "txtHorizontalPitch";
			this.txtHorizontalPitch.Size = new System.Drawing.Size(58, 20);
			this.txtHorizontalPitch.TabIndex = 13;
			this.txtHorizontalPitch.Text = "0.0 cm";
			this.txtHorizontalPitch.TextChanged += new System.EventHandler(this.DimensionChange);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(188, 90);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(34, 13);
			this.label9.TabIndex = 10;
			this.label9.Text = "&Rows";
			// 
			// txtLabelWidth
			// 
			this.txtLabelWidth.Location = new System.Drawing.Point(270, 45);
			this.txtLabelWidth.Name = "txtLabelWidth";
			this.txtLabelWidth.Size = new System.Drawing.Size(58, 20);
			this.txtLabelWidth.TabIndex = 7;
			this.txtLabelWidth.Text = "0.0 cm";
			this.txtLabelWidth.TextChanged += new System.EventHandler(this.DimensionChange);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(23, 116);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(81, 13);
			this.label8.TabIndex = 12;
			this.label8.Text = "Hori&zontal Pitch";
			// 
			// txtLabelHeight
			// 
			this.txtLabelHeight.Location = new System.Drawing.Point(270, 19);
			this.txtLabelHeight.Name = "txtLabelHeight";
			this.txtLabelHeight.Size = new System.Drawing.Size(58, 20);
			this.txtLabelHeight.TabIndex = 3;
			this.txtLabelHeight.Text = "0.0 cm";
			this.txtLabelHeight.TextChanged += new System.EventHandler(this.DimensionChange);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(23, 90);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(69, 13);
			this.label7.TabIndex = 8;
			this.label7.Text = "&Vertical Pitch";
			// 
			// txtRows
			// 
			this.txtRows.Location = new System.Drawing.Point(270, 87);
			this.txtRows.Name = "txtRows";
			this.txtRows.Size = new System.Drawing.Size(58, 20);
			this.txtRows.TabIndex = 11;
			this.txtRows.Text = "0.0 cm";
			this.txtRows.TextChanged += new System.EventHandler(this.DimensionChange);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(188, 48);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(61, 13);
			this.label6.TabIndex = 6;
			this.label6.Text = "Label &width";
			// 
			// txtVerticalPitch
			// 
			this.txtVerticalPitch.Location = new System.Drawing.Point(109, 87);
			this.txtVerticalPitch.Name = "txtVerticalPitch";
			this.txtVerticalPitch.Size = new System.Drawing.Size(58, 20);
			this.txtVerticalPitch.TabIndex = 9;
			this.txtVerticalPitch.Text = "0.0 cm";
			this.txtVerticalPitch.TextChanged += new System.EventHandler(this.DimensionChange);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(188, 22);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "Label &height";
			// 
			// txtLeftMargin
			// 
			this.txtLeftMargin.Location = new System.Drawing.Point(108, 45);
			this.txtLeftMargin.Name = "txtLeftMargin";
			this.txtLeftMargin.Size = new System.Drawing.Size(58, 20);
			this.txtLeftMargin.TabIndex = 5;
			this.txtLeftMargin.Text = "0.0 cm";
			this.txtLeftMargin.TextChanged += new System.EventHandler(this.DimensionChange);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(23, 48);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "&Left Margin";
			// 
			// txtTopMargin
			// 
			this.txtTopMargin.Location = new System.Drawing.Point(108, 19);
			this.txtTopMargin.Name = "txtTopMargin";
			this.txtTopMargin.Size = new System.Drawing.Size(58, 20);
			this.txtTopMargin.TabIndex = 1;
			this.txtTopMargin.Text = "0.0 cm";
			this.txtTopMargin.TextChanged += new System.EventHandler(this.DimensionChange);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(22, 22);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(61, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "&Top Margin";
			// 
			// btnOk
			// 
			this.btnOk.Enabled = false;
			this.btnOk.Location = new System.Drawing.Point(170, 355);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(63, 21);
			this.btnOk.TabIndex = 6;
			this.btnOk.Text = "&Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(239, 355);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(63, 21);
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Ca&ncel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.Location = new System.Drawing.Point(308, 355);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(63, 21);
			this.btnApply.TabIndex = 8;
			this.btnApply.Text = "&Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// brandsTableAdapter
			// 
			this.brandsTableAdapter.ClearBeforeFill = true;
			// 
			// typesTableAdapter
			// 
			this.typesTableAdapter.ClearBeforeFill = true;
			// 
			// btnDelete
			// 
			this.btnDelete.Enabled = false;
			this.btnDelete.Location = new System.Drawing.Point(377, 355);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(63, 21);
			this.btnDelete.TabIndex = 16;
			this.btnDelete.Text = "&Delete";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// LabelSetting
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(452, 382);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnNewLabel);
			this.Controls.Add(this.comTypes);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.comBrands);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LabelSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "LabelSetting";
			this.Load += new System.EventHandler(this.LabelSetting_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceBrands)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.labelsDataDataSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceTypes)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
