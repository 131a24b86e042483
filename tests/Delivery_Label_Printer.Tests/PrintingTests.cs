/*
 * Fills the main window's grid with a given number of recipients and lays them out through
 * PrintLabels, either previewed in memory or sent to the printer. It then checks page counts, page
 * ranges, address truncation, the saving of recipients, and the preview window's paging and zoom.
 * Page counts follow from the starter label's 21 labels per sheet.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Delivery_Label_Printer.Tests
{
	/// <summary>
	/// Needs the stand-in printer (stubs/printer.sh). The main window starts on the starter
	/// label, a 3 x 7 sheet.
	/// </summary>
	public class PrintingTests : UiTest
	{
		private static frmLabelPrinter Open(int recipients)
		{
			frmLabelPrinter form = new frmLabelPrinter();
			form.Show();
			DataGridView grid = Find<DataGridView>(form, "dataGridRecipients");
			// Clearing first means the grid holds exactly the recipients added here, whatever the
			// form loaded.
			grid.Rows.Clear();
			for (int i = 0; i < recipients; i++)
				grid.Rows.Add("Name " + i, "1 High Street\nTown", "Kent", "UK", "CT1 2AB");
			return form;
		}

		private static PrintLabels Preview(frmLabelPrinter form, out int pages)
		{
			PrintLabels labels = (PrintLabels)Call(form, "CreatePrintLabels");
			// A PreviewPrintController makes Print render the pages in memory instead of sending
			// them to a printer, and its page info gives the number of pages produced.
			PreviewPrintController controller = new PreviewPrintController();
			labels.Document.PrintController = controller;
			labels.Document.Print();
			pages = controller.GetPreviewPageInfo().Length;
			return labels;
		}

		[Fact]
		public void PreviewLaysFiftyRecipientsOnThreeSheets()
		{
			int pages;
			PrintLabels labels = Preview(Open(50), out pages);
			// 50 recipients at 21 per sheet fill sheets of 21, 21 and 8, which makes three pages.
			Assert.Equal(3, pages);
			Assert.Equal(3, labels.TotalPages);
			Assert.False(labels.TruncatedAddressData);
		}

		[Fact]
		public void PrintLabelsPrintsToThePrinter()
		{
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
			int before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf").Length : 0;
			Open(2).PrintLabels();
			// Polls for up to 300 x 100 ms, that is 30 seconds, until the print job shows up as a
			// new .pdf file in the PDF folder under the user profile.
			for (int i = 0; i < 300 && (!Directory.Exists(folder) || Directory.GetFiles(folder, "*.pdf").Length == before); i++)
				Thread.Sleep(100);
			Assert.Equal(before + 1, Directory.GetFiles(folder, "*.pdf").Length);
		}

		[Fact]
		public void APageRangePrintsEachOfItsPagesOnce()
		{
			frmLabelPrinter form = Open(50);
			form.printDialog.PrinterSettings.PrintRange = PrintRange.SomePages;
			form.printDialog.PrinterSettings.FromPage = 2;
			form.printDialog.PrinterSettings.ToPage = 3;
			int pages;
			Preview(form, out pages);
			// Pages 2 to 3 of the three-page run give two pages, with none of them repeated.
			Assert.Equal(2, pages);
		}

		[Fact]
		public void AnAddressTooLongForItsLabelIsShortened()
		{
			frmLabelPrinter form = Open(1);
			// This second recipient has twelve address lines, which is enough for PrintLabels to
			// report that address data was cut short.
			Find<DataGridView>(form, "dataGridRecipients").Rows.Add("Name", string.Join("\n", Enumerable.Repeat("A long line of the address", 12)), "Kent", "UK", "CT1 2AB");
			int pages;
			Assert.True(Preview(form, out pages).TruncatedAddressData);
		}

		[Fact]
		public void TheRecipientsComeBackWhenTheWindowOpensAgain()
		{
			frmLabelPrinter form = Open(0);
			Find<DataGridView>(form, "dataGridRecipients").Rows.Add("Jane Smith", "1 High Street", null, "UK", "CT1 2AB");
			// Closing the form is expected to store the recipients, and the new window's Load
			// restores them; the null county cell is left out of the comparison.
			form.Close();
			DataGridView grid = Find<DataGridView>(new frmLabelPrinter(), "dataGridRecipients");
			grid.FindForm().Show();
			Assert.Equal(2, grid.Rows.Count);
			Assert.Equal(new object[] { "Jane Smith", "1 High Street", "UK" }, new object[] { grid.Rows[0].Cells[0].Value, grid.Rows[0].Cells[1].Value, grid.Rows[0].Cells[3].Value });
		}

		[Fact]
		public void PreviewWithNoLabelSaysSoAndShowsNothing()
		{
			frmLabelPrinter form = Open(2);
			// The starter label is deleted after the window has loaded, and fillLabels is then
			// called to refresh the combo boxes, which leaves no label selected.
			Label.GetLabel(LabelGuid("A4")).Delete();
			Call(form, "fillLabels", Find<ComboBox>(form, "comBrands").Text, Find<ComboBox>(form, "comTypes").Text);
			Assert.Null(Find<ComboBox>(form, "comTypes").SelectedValue);
			Assert.Single(AnswerMessageBox(DialogResult.OK, () => Click(Find<Button>(form, "btnPreview"))));
			// Only the main window is still open, so no preview window was created.
			Assert.Single(Application.OpenForms.Cast<Form>());
		}

		private static frmPrintPreview OpenPreview(frmLabelPrinter form)
		{
			frmPrintPreview preview = new frmPrintPreview((PrintLabels)Call(form, "CreatePrintLabels"), form);
			preview.Show();
			return preview;
		}

		[Fact]
		public void LastPageFirstPageAndAShorterPageRangeMoveThePreview()
		{
			frmLabelPrinter form = Open(50);
			frmPrintPreview preview = OpenPreview(form);
			ToolStrip toolStrip = Find<ToolStrip>(preview, "toolStrip1");
			PrintPreviewControl control = Find<PrintPreviewControl>(preview, "printPreview");
			toolStrip.Items["tsbLastPage"].PerformClick();
			// StartPage is zero-based, so the last of three pages is 2.
			Assert.Equal(2, control.StartPage);
			toolStrip.Items["tsbFirstPage"].PerformClick();
			Assert.Equal(0, control.StartPage);

			toolStrip.Items["tsbLastPage"].PerformClick();
			form.printDialog.PrinterSettings.PrintRange = PrintRange.SomePages;
			form.printDialog.PrinterSettings.FromPage = 1;
			form.printDialog.PrinterSettings.ToPage = 2;
			// Mono's preview control raises no Paint event, so its handler is called here.
			Call(preview, "printPreview_Paint", control, null);
			// Painting recounts the pages for the range 1 to 2, so the view moves back to the new
			// last page, index 1, which is shown as page 2 of 2.
			Assert.Equal(1, control.StartPage);
			Assert.True(toolStrip.Items["tsbPreviousPage"].Enabled);
			Assert.Equal("Page: 2 of 2", toolStrip.Items["tsbPageLabel"].Text);
		}

		[Fact]
		public void AZoomOfZeroKeepsTheZoomAsItWas()
		{
			frmPrintPreview preview = OpenPreview(Open(2));
			Find<ToolStrip>(preview, "toolStrip1").Items["tscbZoom"].Text = "0";
			// A zoom of 0 is ignored, and the zoom stays at 1.0.
			Assert.Equal(1.0, Find<PrintPreviewControl>(preview, "printPreview").Zoom);
		}
	}
}
