/*
 * Runs the main window. Recipients are typed into an unbound grid, and a label is picked from two
 * linked drop-downs filled from the label data set. Preview or Print builds a PrintLabels from the
 * grid rows, the chosen label's Guid, the print dialog's settings and the chosen font. Loading
 * restores the window state, font, recipients and chosen brand and type from the application
 * settings, then starts the version check; closing writes them back.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Delivery_Label_Printer.net.dratezo;
using Delivery_Label_Printer.Properties;
using Licensing;

namespace Delivery_Label_Printer
{
	/// <summary>
	/// The main window: the recipients, the label to print them on, preview and print.
	/// </summary>
	public class frmLabelPrinter : System.Windows.Forms.Form
	{
		/// <summary>
		/// Of these two dialogs, only the font is written to the settings on closing; the print
		/// dialog's choices last for the session.
		/// </summary>
		public System.Windows.Forms.FontDialog fontDialog;
		public System.Windows.Forms.PrintDialog printDialog;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelLabel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comBrands;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comTypes;
		private System.Windows.Forms.Button btnLabels;
		private System.Windows.Forms.Button btnFont;
		private System.Windows.Forms.Button btnPrinterSettings;
		private System.Windows.Forms.Button btnPreview;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.DataGridView dataGridRecipients;
		private System.Windows.Forms.DataGridViewTextBoxColumn colName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCounty;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCountry;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPostCode;
		private System.Windows.Forms.BindingSource bindingSourceBrands;
		private System.Windows.Forms.BindingSource bindingSourceTypes;
		private LabelsDataDataSet labelsDataDataSet;
		private Delivery_Label_Printer.LabelsDataDataSetTableAdapters.BrandsTableAdapter brandsTableAdapter;
		private Delivery_Label_Printer.LabelsDataDataSetTableAdapters.TypesTableAdapter typesTableAdapter;

		public frmLabelPrinter()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Prints the recipients on the chosen label with the print dialog's settings.
		/// </summary>
		public void PrintLabels()
		{
			// labelChosen must pass first, because CreatePrintLabels unboxes SelectedValue as a
			// Guid and would throw on anything else.
			if (labelChosen())
				CreatePrintLabels().Document.Print();
		}

		private PrintLabels CreatePrintLabels()
		{
			// SelectedValue is the row's LabelGuid because comTypes' ValueMember is LabelGuid.
			// Each call builds a fresh PrintDocument from the current grid, so preview and print
			// never share one.
			return new PrintLabels(this.readRecipients(), (Guid)this.comTypes.SelectedValue, new PrintDocument(), this.printDialog.PrinterSettings.DefaultPageSettings, this.printDialog.PrinterSettings, this.fontDialog.Font);
		}

		/// <summary>
		/// The recipients typed into the grid. The grid is not bound to the table, since Mono's
		/// DataGridView loses rows typed into a bound table.
		/// </summary>
		private Recipients readRecipients()
		{
			Recipients recipients = new Recipients();
			foreach (DataGridViewRow row in this.dataGridRecipients.Rows)
			{
				// IsNewRow skips the grid's empty entry row. Cells go in by position, so the
				// grid's column order must match the Recipients column order.
				if (!row.IsNewRow)
					recipients.RecipeientsTable.Rows.Add(row.Cells[0].Value, row.Cells[1].Value, row.Cells[2].Value, row.Cells[3].Value, row.Cells[4].Value);
			}
			return recipients;
		}

		/// <summary>
		/// Says so when no label is chosen.
		/// </summary>
		private bool labelChosen()
		{
			if (this.comTypes.SelectedValue is Guid)
				return true;
			MessageBox.Show(this, "Please choose a label first.", "Delivery Label Printer", MessageBoxButtons.OK, MessageBoxIcon.Information);
			return false;
		}

		/// <summary>
		/// Refills the drop-downs, keeping the chosen brand and type where they still exist.
		/// </summary>
		private void fillLabels(string brand, string type)
		{
			this.brandsTableAdapter.Fill(this.labelsDataDataSet.Brands);
			// The brand is set before the types are refilled so the types list matches it. The
			// type is set only after that refill so its text can be found in the list.
			if (brand != string.Empty)
				this.comBrands.Text = brand;
			this.updateTypesCombo();
			if (type != string.Empty)
				this.comTypes.Text = type;
		}

		/// <summary>
		/// The types follow the brands: with no brand the types list is emptied.
		/// </summary>
		private void updateTypesCombo()
		{
			// The brand text is passed to the types adapter; ClearBeforeFill makes each fill
			// replace the list rather than add to it.
			if (this.comBrands.Text != string.Empty)
				this.typesTableAdapter.Fill(this.labelsDataDataSet.Types, this.comBrands.Text);
			else
				this.labelsDataDataSet.Types.Clear();
		}

		private void frmLabelPrinter_Load(object sender, EventArgs e)
		{
			this.WindowState = Settings.Default.LabelPrinterWindowState;
			this.fontDialog.Font = Settings.Default.FontDialogFont;
			if (Settings.Default.RecipientsTable != string.Empty)
			{
				Recipients recipients = new Recipients();
				// IgnoreSchema loads only into the columns Recipients already defines; each row's
				// ItemArray then fills the grid's columns in the same order.
				recipients.ReadXml(new StringReader(Settings.Default.RecipientsTable), System.Data.XmlReadMode.IgnoreSchema);
				foreach (System.Data.DataRow row in recipients.RecipeientsTable.Rows)
					this.dataGridRecipients.Rows.Add(row.ItemArray);
			}
			this.fillLabels(Settings.Default.SelectedBrand, Settings.Default.SelectedType);
			SoftwareLicense.CheckVersion(new CheckVersionCompletedEventHandler(this.checkVersion_Completed));
		}

		/// <summary>
		/// An error or a cancelled call says nothing, so the program runs offline.
		/// </summary>
		private void checkVersion_Completed(object sender, CheckVersionCompletedEventArgs e)
		{
			// Error and Cancelled are tested first because Result throws when either is set.
			if (e.Error == null && !e.Cancelled && !e.Result)
				MessageBox.Show(this, "A newer version of Delivery Label Printer is out. Please download it.", "New Version", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		private void frmLabelPrinter_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Commits the cell being edited so its text is included in the saved recipients.
			this.dataGridRecipients.EndEdit();
			StringWriter writer = new StringWriter();
			this.readRecipients().WriteXml(writer);
			Settings.Default.RecipientsTable = writer.ToString();
			// Brand and type are saved as display text, which fillLabels matches against the
			// refilled lists.
			Settings.Default.SelectedBrand = this.comBrands.Text;
			Settings.Default.SelectedType = this.comTypes.Text;
			Settings.Default.FontDialogFont = this.fontDialog.Font;
			Settings.Default.LabelPrinterWindowState = this.WindowState;
			Settings.Default.Save();
		}

		private void comBrands_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.updateTypesCombo();
		}

		private void btnLabels_Click(object sender, EventArgs e)
		{
			// Guid.Empty is passed when no label is chosen. After OK, both lists are refilled,
			// keeping the current brand and type text.
			LabelSetting labelSetting = new LabelSetting(this.comTypes.SelectedValue is Guid ? (Guid)this.comTypes.SelectedValue : Guid.Empty);
			if (labelSetting.ShowDialog(this) == DialogResult.OK)
				this.fillLabels(this.comBrands.Text, this.comTypes.Text);
		}

		private void btnFont_Click(object sender, EventArgs e)
		{
			this.fontDialog.ShowDialog(this);
		}

		private void btnPrinterSettings_Click(object sender, EventArgs e)
		{
			this.printDialog.ShowDialog(this);
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			if (labelChosen())
				new frmPrintPreview(CreatePrintLabels(), this).ShowDialog(this);
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			this.PrintLabels();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.fontDialog = new System.Windows.Forms.FontDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.panelLabel = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.comBrands = new System.Windows.Forms.ComboBox();
			this.bindingSourceBrands = new System.Windows.Forms.BindingSource(this.components);
			this.labelsDataDataSet = new LabelsDataDataSet();
			this.label2 = new System.Windows.Forms.Label();
			this.comTypes = new System.Windows.Forms.ComboBox();
			this.bindingSourceTypes = new System.Windows.Forms.BindingSource(this.components);
			this.btnLabels = new System.Windows.Forms.Button();
			this.btnFont = new System.Windows.Forms.Button();
			this.btnPrinterSettings = new System.Windows.Forms.Button();
			this.btnPreview = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.dataGridRecipients = new System.Windows.Forms.DataGridView();
			this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCounty = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCountry = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPostCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.brandsTableAdapter = new Delivery_Label_Printer.LabelsDataDataSetTableAdapters.BrandsTableAdapter();
			this.typesTableAdapter = new Delivery_Label_Printer.LabelsDataDataSetTableAdapters.TypesTableAdapter();
			this.panelLabel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceBrands)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceTypes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridRecipients)).BeginInit();
			this.SuspendLayout();
			// 
			// printDialog
			// 
			this.printDialog.AllowSomePages = true;
			// 
			// panelLabel
			// 
			this.panelLabel.Controls.Add(this.label1);
			this.panelLabel.Controls.Add(this.comBrands);
			this.panelLabel.Controls.Add(this.label2);
			this.panelLabel.Controls.Add(this.comTypes);
			this.panelLabel.Controls.Add(this.btnLabels);
			this.panelLabel.Controls.Add(this.btnFont);
			this.panelLabel.Controls.Add(this.btnPrinterSettings);
			this.panelLabel.Controls.Add(this.btnPreview);
			this.panelLabel.Controls.Add(this.btnPrint);
			this.panelLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelLabel.Name = "panelLabel";
			this.panelLabel.Size = new System.Drawing.Size(784, 33);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 9);
			this.label1.Name = "label1";
			this.label1.Text = "&Brand";
			// 
			// comBrands
			// 
			this.comBrands.DataSource = this.bindingSourceBrands;
			this.comBrands.DisplayMember = "Brand";
			this.comBrands.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comBrands.Location = new System.Drawing.Point(50, 6);
			this.comBrands.Name = "comBrands";
			this.comBrands.Size = new System.Drawing.Size(115, 21);
			this.comBrands.TabIndex = 1;
			this.comBrands.SelectedIndexChanged += new System.EventHandler(this.comBrands_SelectedIndexChanged);
			// 
			// bindingSourceBrands
			// 
			this.bindingSourceBrands.DataMember = "Brands";
			this.bindingSourceBrands.DataSource = this.labelsDataDataSet;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(172, 9);
			this.label2.Name = "label2";
			this.label2.Text = "T&ype";
			// 
			// comTypes
			// 
			this.comTypes.DataSource = this.bindingSourceTypes;
			this.comTypes.DisplayMember = "Type";
			this.comTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comTypes.Location = new System.Drawing.Point(209, 6);
			this.comTypes.Name = "comTypes";
			this.comTypes.Size = new System.Drawing.Size(150, 21);
			this.comTypes.TabIndex = 3;
			this.comTypes.ValueMember = "LabelGuid";
			// 
			// bindingSourceTypes
			// 
			this.bindingSourceTypes.DataMember = "Types";
			this.bindingSourceTypes.DataSource = this.labelsDataDataSet;
			// 
			// btnLabels
			// 
			this.btnLabels.Location = new System.Drawing.Point(365, 5);
			this.btnLabels.Name = "btnLabels";
			this.btnLabels.Size = new System.Drawing.Size(75, 23);
			this.btnLabels.TabIndex = 4;
			this.btnLabels.Text = "&Labels...";
			this.btnLabels.Click += new System.EventHandler(this.btnLabels_Click);
			// 
			// btnFont
			// 
			this.btnFont.Location = new System.Drawing.Point(446, 5);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(75, 23);
			this.btnFont.TabIndex = 5;
			this.btnFont.Text = "&Font...";
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// btnPrinterSettings
			// 
			this.btnPrinterSettings.Location = new System.Drawing.Point(527, 5);
			this.btnPrinterSettings.Name = "btnPrinterSettings";
			this.btnPrinterSettings.Size = new System.Drawing.Size(105, 23);
			this.btnPrinterSettings.TabIndex = 6;
			this.btnPrinterSettings.Text = "Printer &settings...";
			this.btnPrinterSettings.Click += new System.EventHandler(this.btnPrinterSettings_Click);
			// 
			// btnPreview
			// 
			this.btnPreview.Location = new System.Drawing.Point(638, 5);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(65, 23);
			this.btnPreview.TabIndex = 7;
			this.btnPreview.Text = "Pre&view";
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(709, 5);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(65, 23);
			this.btnPrint.TabIndex = 8;
			this.btnPrint.Text = "&Print";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// dataGridRecipients
			// 
			this.dataGridRecipients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colName, this.colAddress, this.colCounty, this.colCountry, this.colPostCode });
			this.dataGridRecipients.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridRecipients.Name = "dataGridRecipients";
			this.dataGridRecipients.TabIndex = 9;
			// 
			// colName
			// 
			this.colName.HeaderText = "Name";
			this.colName.Name = "colName";
			this.colName.Width = 150;
			// 
			// colAddress
			// 
			this.colAddress.HeaderText = "Address";
			this.colAddress.Name = "colAddress";
			this.colAddress.Width = 250;
			// 
			// colCounty
			// 
			this.colCounty.HeaderText = "County";
			this.colCounty.Name = "colCounty";
			// 
			// colCountry
			// 
			this.colCountry.HeaderText = "Country";
			this.colCountry.Name = "colCountry";
			// 
			// colPostCode
			// 
			this.colPostCode.HeaderText = "Post Code";
			this.colPostCode.Name = "colPostCode";
			// 
			// brandsTableAdapter
			// 
			this.brandsTableAdapter.ClearBeforeFill = true;
			// 
			// typesTableAdapter
			// 
			this.typesTableAdapter.ClearBeforeFill = true;
			// 
			// frmLabelPrinter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 441);
			this.Controls.Add(this.dataGridRecipients);
			this.Controls.Add(this.panelLabel);
			this.Name = "frmLabelPrinter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Delivery Label Printer";
			this.Load += new System.EventHandler(this.frmLabelPrinter_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmLabelPrinter_FormClosing);
			this.panelLabel.ResumeLayout(false);
			this.panelLabel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceBrands)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceTypes)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridRecipients)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
