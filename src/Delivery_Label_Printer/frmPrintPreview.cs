/*
 * Shows an on-screen preview of the labels from a PrintLabels report and lets the user zoom, move
 * between pages, and change printer or font before printing. The constructor binds the preview
 * control to the report's document and keeps both the report and the parent form: the report
 * supplies TotalPages and the font in use, and the parent supplies the font and print dialogs and
 * the print call itself. CurrentPage is zero-based and is kept in step with the control's
 * StartPage by changeToPage. The Paint handler clamps CurrentPage and refreshes the page label and
 * navigation buttons after each render. Zoom text is parsed on every change and tidied into "N%"
 * on Enter or when the box loses focus, and the window state is restored from and written back to
 * the user settings.
 */
namespace Delivery_Label_Printer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Delivery_Label_Printer.Properties;

    public class frmPrintPreview : Form
    {
        /// <summary>
        /// Zero-based index of the page shown; the label adds one for display.
        /// </summary>
        private int CurrentPage;
        private IContainer components;
        /// <summary>
        /// Owning form whose font dialog, print dialog and print method this preview reuses.
        /// </summary>
        private frmLabelPrinter LabelPrinterForm;
        private PrintLabels LabelsPrinter;
        private PrintPreviewControl printPreview;
        private ToolStrip toolStrip1;
        private ToolStripComboBox tscbZoom;
        private ToolStripButton tsbFirstPage;
        private ToolStripButton tsbFont;
        private ToolStripButton tsbLastPage;
        private ToolStripButton tsbNextPage;
        private ToolStripLabel tsbPageLabel;
        private ToolStripButton tsbPreviousPage;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbSettings;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripLabel tslTruncatedWarning;

        public frmPrintPreview(PrintLabels report, frmLabelPrinter parent)
        {
            this.InitializeComponent();
            this.printPreview.Document = report.Document;
            this.printPreview.Document.PrintPage += new PrintPageEventHandler(this.Document_PrintPage);
            // Setting Text fires TextChanged, so zoom() runs here before LabelsPrinter is
            // assigned; zoom() only touches the preview control.
            this.tscbZoom.Text = (this.printPreview.Zoom * 100.0).ToString() + "%";
            this.LabelsPrinter = report;
            this.LabelPrinterForm = parent;
        }

        public void changeToPage(int pageNumber)
        {
            // Negative numbers, numbers above TotalPages and the page already shown are ignored,
            // but the button states below are still refreshed.
            if ((((pageNumber >= 0) && (pageNumber <= this.LabelsPrinter.TotalPages)) && (this.CurrentPage != pageNumber)))
            {
                this.CurrentPage = pageNumber;
                this.printPreview.StartPage = pageNumber;
            }
            this.tsbPreviousPage.Enabled = this.CurrentPage > 0;
            this.tsbNextPage.Enabled = this.CurrentPage < (this.LabelsPrinter.TotalPages - 1);
        }

        private void cleanUp()
        {
            double num;
            // Normalises the zoom text, e.g. "150.0%" or "150" becomes "150%"; unparsable text is
            // left as typed.
            if (double.TryParse(this.tscbZoom.Text.Replace("%", ""), out num))
            {
                this.tscbZoom.Text = num + "%";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Stays attached to the report's document, so it runs for each page that document renders.
        /// </summary>
        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            if (!this.LabelsPrinter.TruncatedAddressData)
            {
                this.tslTruncatedWarning.Text = "Demo: Address data obscured and document watermarked.";
                this.tslTruncatedWarning.Visible = true;
            }
            else
            {
                this.tslTruncatedWarning.Visible = this.LabelsPrinter.TruncatedAddressData;
            }
        }

        private void frmPrintPreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Kept in Settings.Default so the next preview opens in the same maximised, minimised
            // or normal state.
            Settings.Default.PrintPreviewWindowsState = base.WindowState;
        }

        private void frmPrintPreview_Load(object sender, EventArgs e)
        {
            base.WindowState = Settings.Default.PrintPreviewWindowsState;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frmPrintPreview));
            this.printPreview = new PrintPreviewControl();
            this.toolStrip1 = new ToolStrip();
            this.tscbZoom = new ToolStripComboBox();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsbPrint = new ToolStripButton();
            this.tsbSettings = new ToolStripButton();
            this.tsbFont = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsbFirstPage = new ToolStripButton();
            this.tsbPreviousPage = new ToolStripButton();
            this.tsbPageLabel = new ToolStripLabel();
            this.tsbNextPage = new ToolStripButton();
            this.tsbLastPage = new ToolStripButton();
            this.tslTruncatedWarning = new ToolStripLabel();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.printPreview.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.printPreview.AutoZoom = false;
            this.printPreview.Location = new Point(0, 28);
            this.printPreview.Name = "printPreview";
            this.printPreview.Size = new Size(837, 417);
            this.printPreview.TabIndex = 0;
            this.printPreview.UseAntiAlias = true;
            this.printPreview.Zoom = 1.0;
            this.printPreview.Paint += new PaintEventHandler(this.printPreview_Paint);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tscbZoom, this.toolStripSeparator1, this.tsbPrint, this.tsbSettings, this.tsbFont, this.toolStripSeparator2, this.tsbFirstPage, this.tsbPreviousPage, this.tsbPageLabel, this.tsbNextPage, this.tsbLastPage, this.tslTruncatedWarning });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(837, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.tscbZoom.Items.AddRange(new object[] { "25%", "50%", "75%", "100%", "150%", "200%", "300%", "400%" });
            this.tscbZoom.Name = "tscbZoom";
            this.tscbZoom.Size = new Size(121, 25);
            this.tscbZoom.Leave += new EventHandler(this.tscbZoom_Leave);
            this.tscbZoom.TextChanged += new EventHandler(this.tscbZoom_TextChanged);
            this.tscbZoom.Click += new EventHandler(this.tscbZoom_Click);
            this.tscbZoom.KeyPress += new KeyPressEventHandler(this.tscbZoom_KeyPress);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            this.tsbPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbPrint.Image = Resources.Print_24x24;
            this.tsbPrint.ImageTransparentColor = Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new Size(23, 22);
            this.tsbPrint.Text = "Print";
            this.tsbPrint.Click += new EventHandler(this.tsbPrint_Click);
            this.tsbSettings.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbSettings.Image = (Image) manager.GetObject("tsbSettings.Image");
            this.tsbSettings.ImageTransparentColor = Color.Magenta;
            this.tsbSettings.Name = "tsbSettings";
            this.tsbSettings.Size = new Size(62, 22);
            this.tsbSettings.Text = "Settings...";
            this.tsbSettings.ToolTipText = "Printer Settings";
            this.tsbSettings.Click += new EventHandler(this.tsbSettings_Click);
            this.tsbFont.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.tsbFont.Image = (Image) manager.GetObject("tsbFont.Image");
            this.tsbFont.ImageTransparentColor = Color.Magenta;
            this.tsbFont.Name = "tsbFont";
            this.tsbFont.Size = new Size(44, 22);
            this.tsbFont.Text = "Font...";
            this.tsbFont.ToolTipText = "Printer Font";
            this.tsbFont.Click += new EventHandler(this.tsbFont_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            this.tsbFirstPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbFirstPage.ImageTransparentColor = Color.Magenta;
            this.tsbFirstPage.Name = "tsbFirstPage";
            this.tsbFirstPage.Size = new Size(23, 22);
            this.tsbFirstPage.Text = "First Page";
            this.tsbFirstPage.Click += new EventHandler(this.tsbFirstPage_Click);
            this.tsbPreviousPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbPreviousPage.Image = Resources.Previous_24x24;
            this.tsbPreviousPage.ImageTransparentColor = Color.Magenta;
            this.tsbPreviousPage.Name = "tsbPreviousPage";
            this.tsbPreviousPage.Size = new Size(23, 22);
            this.tsbPreviousPage.Text = "Previous Page";
            this.tsbPreviousPage.Click += new EventHandler(this.tsbPreviousPage_Click);
            this.tsbPageLabel.Name = "tsbPageLabel";
            this.tsbPageLabel.Size = new Size(68, 22);
            this.tsbPageLabel.Text = "Page: 1 of 1";
            this.tsbNextPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbNextPage.Image = Resources.Next_24x24;
            this.tsbNextPage.ImageTransparentColor = Color.Magenta;
            this.tsbNextPage.Name = "tsbNextPage";
            this.tsbNextPage.Size = new Size(23, 22);
            this.tsbNextPage.Text = "Next Page";
            this.tsbNextPage.Click += new EventHandler(this.tsbNextPage_Click);
            this.tsbLastPage.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tsbLastPage.ImageTransparentColor = Color.Magenta;
            this.tsbLastPage.Name = "tsbLastPage";
            this.tsbLastPage.Size = new Size(23, 22);
            this.tsbLastPage.Text = "Last Page";
            this.tsbLastPage.Click += new EventHandler(this.tsbLastPage_Click);
            this.tslTruncatedWarning.Alignment = ToolStripItemAlignment.Right;
            this.tslTruncatedWarning.BackColor = SystemColors.Info;
            this.tslTruncatedWarning.Image = Resources.WarningHS;
            this.tslTruncatedWarning.ImageTransparentColor = Color.Black;
            this.tslTruncatedWarning.Name = "tslTruncatedWarning";
            this.tslTruncatedWarning.Size = new Size(396, 22);
            this.tslTruncatedWarning.Text = "One or more addresses where larger than the printable area of the label";
            this.tslTruncatedWarning.TextAlign = ContentAlignment.MiddleRight;
            this.tslTruncatedWarning.Visible = false;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(837, 445);
            base.Controls.Add(this.toolStrip1);
            base.Controls.Add(this.printPreview);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "frmPrintPreview";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Print Preview";
            base.Load += new EventHandler(this.frmPrintPreview_Load);
            base.FormClosing += new FormClosingEventHandler(this.frmPrintPreview_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void printPreview_Paint(object sender, PaintEventArgs e)
        {
            // A new page range can leave fewer pages than the one shown: go to the last one.
            if ((this.LabelsPrinter.TotalPages > 0) && (this.CurrentPage >= this.LabelsPrinter.TotalPages))
                this.changeToPage(this.LabelsPrinter.TotalPages - 1);
            // Before any page count is known, TotalPages is 0 and the label reads "Page: 1 of 1";
            // the total never shows lower than the current page.
            this.tsbPageLabel.Text = "Page: " + (this.CurrentPage + 1) + " of " + ((this.LabelsPrinter.TotalPages > this.CurrentPage) ? this.LabelsPrinter.TotalPages : (this.CurrentPage + 1));
            this.tsbPreviousPage.Enabled = (this.CurrentPage > 0) && (this.CurrentPage < this.LabelsPrinter.TotalPages);
            // Next is enabled only before the last page, e.g. with 3 pages it turns off on index
            // 2.
            this.tsbNextPage.Enabled = this.CurrentPage < (this.LabelsPrinter.TotalPages - 1);
        }

        private void tsbFirstPage_Click(object sender, EventArgs e)
        {
            this.changeToPage(0);
        }

        private void tsbFont_Click(object sender, EventArgs e)
        {
            if (this.LabelPrinterForm.fontDialog.ShowDialog() == DialogResult.OK)
            {
                // The new font changes the layout, so the preview is re-rendered; a changed page
                // count is then clamped by the Paint handler.
                this.LabelsPrinter.useFont = this.LabelPrinterForm.fontDialog.Font;
                this.printPreview.InvalidatePreview();
            }
        }

        private void tsbLastPage_Click(object sender, EventArgs e)
        {
            this.changeToPage(this.LabelsPrinter.TotalPages - 1);
        }

        private void tsbNextPage_Click(object sender, EventArgs e)
        {
            this.changeToPage(this.CurrentPage + 1);
        }

        private void tsbPreviousPage_Click(object sender, EventArgs e)
        {
            this.changeToPage(this.CurrentPage - 1);
        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            this.LabelPrinterForm.PrintLabels();
        }

        private void tsbSettings_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.LabelPrinterForm.printDialog.ShowDialog() == DialogResult.OK)
                {
                    // Any exception from the dialog or the assignment is reported in a message box
                    // instead of closing the preview.
                    this.LabelsPrinter.Document.PrinterSettings = this.LabelPrinterForm.printDialog.PrinterSettings;
                    this.printPreview.InvalidatePreview();
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(this, exception.Message, "Delivery Label Printer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void tscbZoom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\r') || (e.KeyChar == '\n'))
            {
                // Enter applies the typed zoom at once and then tidies the text into the "N%"
                // form.
                this.zoom();
                this.cleanUp();
            }
        }

        private void tscbZoom_Leave(object sender, EventArgs e)
        {
            // Zoom is already applied by TextChanged, so leaving the box only tidies the text.
            this.cleanUp();
        }

        private void tscbZoom_TextChanged(object sender, EventArgs e)
        {
            this.zoom();
        }

        private void tscbZoom_Click(object sender, EventArgs e)
        {
            this.zoom();
        }

        /// <summary>
        /// "150%" or "150" gives Zoom 1.5. Unparsable text, zero or less keeps the current zoom.
        /// </summary>
        private void zoom()
        {
            double zoom = this.printPreview.Zoom;
            if (double.TryParse(this.tscbZoom.Text.Replace("%", ""), out zoom) && zoom > 0.0)
            {
                // The control takes a scale factor, where 1.0 is 100%; parsing follows the current
                // culture's number format.
                this.printPreview.Zoom = zoom / 100.0;
            }
        }
    }
}
