/*
 * Prints recipient address labels as a grid on sheets through the events of a PrintDocument.
 * Construction hooks the BeginPrint and PrintPage handlers, applies the label's margins and sets
 * the printer's MaximumPage from TotalPages. Each PrintPage call draws a watermark, then fills
 * label cells from the recipients table, starting where the page number and print range point.
 * Where an address is too tall for its cell, fields are dropped until it fits. The currentPage
 * counter carries position between PrintPage calls, and BeginPrint resets it for each job.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
namespace Delivery_Label_Printer
{
	public class PrintLabels
	{
		public Recipients Data;
		public Label PrintLabel;
		public PrintDocument Document;
		public Font useFont;
		/// <summary>
		/// Cleared at the start of every page, so it only tells whether some label on the most
		/// recently printed page had fields dropped to fit.
		/// </summary>
		public Boolean TruncatedAddressData;
		
		/// <summary>
		/// Stays -1 until a label is known; TotalPages reports that as 0.
		/// </summary>
		private int _totalPages = -1;
		/// <summary>
		/// Zero-based page count within the current job, advanced by PrintPage whenever it asks for
		/// another page.
		/// </summary>
		private int currentPage;
		
		public PrintLabels(Recipients data, Guid printLabel, PrintDocument document)
		{
			// Null settings keep whatever the document already has, and a null font selects
			// Courier New 8pt at print time.
			init(data, printLabel, document, null, null, null);
		}
		
		public PrintLabels(Recipients data, Guid printLabel, PrintDocument document, PageSettings pageSettings, PrinterSettings printerSettings, Font useFont)
		{
			init(data, printLabel, document, pageSettings, printerSettings, useFont);
		}
		
		protected void init(Recipients data, Guid printLabel, PrintDocument document, PageSettings pageSettings, PrinterSettings printerSettings, Font useFont)
		{
			Data = data;
			this.useFont = useFont;
			
			Document = document;
			Document.BeginPrint += new PrintEventHandler(document_BeginPrint);
			Document.PrintPage += new PrintPageEventHandler(document_PrintPage);
			
			// When no label comes back here, margins are left alone and TotalPages stays 0.
			PrintLabel = Label.GetLabel(printLabel);
			if (pageSettings != null)
				Document.DefaultPageSettings = pageSettings;
			if (printerSettings != null)
				Document.PrinterSettings = printerSettings;
			if (PrintLabel != null)
			{
				// Margins are held in hundredths of an inch, so the label's values are converted
				// first.
				Document.DefaultPageSettings.Margins.Top = Label.ConvertTo100thInch(PrintLabel.TopMargin);
				Document.DefaultPageSettings.Margins.Left = Label.ConvertTo100thInch(PrintLabel.LeftMargin);
				// Makes the drawing origin the margin corner, so label cells are placed relative
				// to the sheet's first label.
				Document.OriginAtMargins = true;
			}
			// Computed after the settings are applied, so a SomePages range passed in is counted.
			Document.PrinterSettings.MaximumPage = TotalPages;
		}
		
		private void document_BeginPrint(Object sender, PrintEventArgs e)
		{
			currentPage = 0;
		}
		
		/// <summary>
		/// For example, 50 rows on a 3×7 label gives ceil(50/21) = 3 pages; a SomePages range of 2
		/// to 4 gives 4 − 2 + 1 = 3.
		/// </summary>
		public int TotalPages
		{
			get
			{
				if (PrintLabel != null)
					_totalPages = (Document.PrinterSettings.ToPage > 0 && Document.PrinterSettings.PrintRange == PrintRange.SomePages ?
						Document.PrinterSettings.ToPage - Document.PrinterSettings.FromPage + 1 :
						(int) Math.Ceiling((double) Data.RecipeientsTable.Rows.Count / (PrintLabel.Rows * PrintLabel.Columns)));
				return (_totalPages < 0 ? 0 : _totalPages);
			}
		}
		
		protected void document_PrintPage(Object sender, PrintPageEventArgs e)
		{
			printDemoWaterMark(e);
			// The local copy stands in for the field so a default font can be made per page
			// without storing it.
			Font useFont = this.useFont;
			if (useFont == null)
				useFont = new Font("Courier New", 8f);
			int row = 0, col = 0;
			// A page range starts at the first label of FromPage and goes on from there; e.g. 3 rows
			// × 7 columns and FromPage 2 give index 21 on its first page and 42 on its second.
			int labelIndex = (currentPage + (e.PageSettings.PrinterSettings.PrintRange == PrintRange.SomePages ? e.PageSettings.PrinterSettings.FromPage - 1 : 0)) * (PrintLabel.Rows * PrintLabel.Columns);
			// With a page range the run stops after ToPage's last cell, for example 2 × 21 = 42,
			// and is then capped at the row count.
			int endOfData = (Document.PrinterSettings.PrintRange == PrintRange.SomePages ? e.PageSettings.PrinterSettings.ToPage * (PrintLabel.Rows * PrintLabel.Columns) : Data.RecipeientsTable.Rows.Count);
			if (endOfData > Data.RecipeientsTable.Rows.Count)
				endOfData = Data.RecipeientsTable.Rows.Count;
			TruncatedAddressData = false;
			
			for(;(labelIndex < endOfData);labelIndex++)
			{
				Recipients.RecipeientsTableRow dataRow = (Recipients.RecipeientsTableRow) Data.RecipeientsTable.Rows[labelIndex];
				string data = string.Empty;
				//Insert address into data
				RectangleF labelArea = new RectangleF(Label.ConvertTo100thInch((PrintLabel.HorizontalPitch * (col) + 0.25f)),
					Label.ConvertTo100thInch((PrintLabel.VerticalPitch * row) + 0.25f),
					Label.ConvertTo100thInch(PrintLabel.Width - 0.25f),
					Label.ConvertTo100thInch(PrintLabel.Height - 0.25f));
				// This box is twice the label height so the measured text is not capped at the
				// label height and overflow shows up against labelArea.
				RectangleF measureArea = new RectangleF(Label.ConvertTo100thInch((PrintLabel.HorizontalPitch * (col) + 0.25f)),
					Label.ConvertTo100thInch((PrintLabel.VerticalPitch * row) + 0.25f),
					Label.ConvertTo100thInch(PrintLabel.Width - 0.25f),
					Label.ConvertTo100thInch(PrintLabel.Height - 0.25f) * 2);
				// Each fallback below drops one more field: county, then country, then name, then
				// every address line after the first. The last attempt is drawn even if it still
				// overflows.
				data = GenerateAddress(dataRow.Name, dataRow.Address, dataRow.County, dataRow.Country, dataRow.PostCode);
				if (e.Graphics.MeasureString(data, useFont, measureArea.Size).Height >= labelArea.Height)
				{
					TruncatedAddressData = true;
					data = GenerateAddress(dataRow.Name, dataRow.Address, string.Empty, dataRow.Country, dataRow.PostCode);
					if (e.Graphics.MeasureString(data, useFont, measureArea.Size).Height >= labelArea.Height)
					{
						data = GenerateAddress(dataRow.Name, dataRow.Address, string.Empty, string.Empty, dataRow.PostCode);
						if (e.Graphics.MeasureString(data, useFont, measureArea.Size).Height >= labelArea.Height)
						{
							data = GenerateAddress(string.Empty, dataRow.Address, string.Empty, string.Empty, dataRow.PostCode);
							if (e.Graphics.MeasureString(data, useFont, measureArea.Size).Height >= labelArea.Height)
							{
								string[] addressLines = dataRow.Address.Split(new char[] { '\n' });
								if (addressLines.Length > 0)
								{
									data = GenerateAddress(string.Empty, addressLines[0], string.Empty, string.Empty, dataRow.PostCode);
								}
							}
						}
					}
				}
				// DrawString wraps and clips the text to the label cell.
				e.Graphics.DrawString(data, useFont, Brushes.Black, labelArea);
				col++;
				// Cells fill left to right, then move down a row.
				if (col >= PrintLabel.Columns) 
				{
					col = 0;
					row++;
				}
				// A full page stops this call; another page is requested only if labels remain
				// after the one just drawn.
				if (row >= PrintLabel.Rows)
				{
					col = 0;
					row = 0;
					if (labelIndex >= endOfData - 1)
						break;
					currentPage ++;
					e.HasMorePages = true;
					break;
				}
			}
			// Only reached when the data ran out, leaving position 0 for a later print.
			if (labelIndex >= endOfData)
			{
				currentPage = 0;
			}
			// Disposes only the default font made above, never the caller's font.
			if (this.useFont == null)
				useFont.Dispose();
		}
		
		/// <summary>
		/// Joins the non-empty trimmed fields with CRLF. Letters and digits in Address and County
		/// become "x". A postcode over three characters keeps all but its last three, which become
		/// "XXX": for "AB12 3CD", that is "AB12 XXX". Shorter postcodes are left out.
		/// </summary>
		private string GenerateAddress(string Name, string Address, string County, string Country, string PostCode)
		{
			string address = "";
			if (Name.Trim() != string.Empty)
				address += (address != string.Empty ? "\r\n" : "") + Name.Trim();
			if (Address.Trim() != string.Empty)
				address += (address != string.Empty ? "\r\n" : "") + System.Text.RegularExpressions.Regex.Replace(Address.Trim(), "[a-zA-Z0-9]", "x", System.Text.RegularExpressions.RegexOptions.Multiline);
			if (County.Trim() != string.Empty)
				address += (address != string.Empty ? "\r\n" : "") + System.Text.RegularExpressions.Regex.Replace(County.Trim(), "[a-zA-Z0-9]", "x", System.Text.RegularExpressions.RegexOptions.Multiline);
			if (Country.Trim() != string.Empty)
				address += (address != string.Empty ? "\r\n" : "") + Country.Trim();
			if (PostCode.Trim() != string.Empty && PostCode.Trim().Length > 3)
				address += (address != string.Empty ? "\r\n" : "") + PostCode.Trim().Substring(0, PostCode.Trim().Length - 3) + "XXX";
			// Collapses blank or whitespace-only lines, such as empty lines inside Address, into a
			// single line break.
			System.Text.RegularExpressions.Regex regEx = new System.Text.RegularExpressions.Regex(@"\r?\n\s*\r?\n");
			address = regEx.Replace(address, "\r\n");
			return address;
		}
		
		/// <summary>
		/// Drawn before the labels so they print over it: ten light grey copies, 150 units apart
		/// down the page from the origin.
		/// </summary>
		private void printDemoWaterMark(PrintPageEventArgs e)
		{
			Font font = new Font("Microsoft Sans Serif", 72f, FontStyle.Bold);
			string waterMarkText = "Demo Version";
			e.Graphics.DrawString(waterMarkText, font, Brushes.LightGray, 0, 0);
			e.Graphics.DrawString(waterMarkText, font, Brushes.LightGray, 0, 150);
			e.Graphics.DrawString(waterMarkText, font, Brushes.LightGray, 0, 300);
			e.Graphics.DrawString(waterMarkText, font, Brushes.LightGray, 0, 450);
			e.Graphics.DrawString(waterMarkText, font, Brushes.LightGray, 0, 600);
			e.Graphics.DrawString(waterMarkText, font, Brushes.LightGray, 0, 750);
			e.Graphics.DrawString(waterMarkText, font, Brushes.LightGray, 0, 900);
			e.Graphics.DrawString(waterMarkText, font, Brushes.LightGray, 0, 1050);
			e.Graphics.DrawString(waterMarkText, font, Brushes.LightGray, 0, 1200);
			e.Graphics.DrawString(waterMarkText, font, Brushes.LightGray, 0, 1350);
			font.Dispose();
		}
	}
}
