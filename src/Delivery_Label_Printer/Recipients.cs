/*
 * Holds recipient addresses in a one-table DataSet whose five text columns are Name, Address,
 * County, Country and PostCode, in that order. The table's two overrides make each row it creates
 * a RecipeientsTableRow, whose properties read the columns as strings.
 */
using System;
using System.Data;

namespace Delivery_Label_Printer
{
	/// <summary>
	/// The recipients to print labels for.
	/// </summary>
	public class Recipients : DataSet
	{
		public RecipeientsTableDataTable RecipeientsTable;

		public Recipients()
		{
			this.DataSetName = "Recipients";
			this.RecipeientsTable = new RecipeientsTableDataTable();
			this.Tables.Add(this.RecipeientsTable);
		}

		public class RecipeientsTableDataTable : DataTable
		{
			public RecipeientsTableDataTable() : base("RecipeientsTable")
			{
				// Column order matters, because rows are added by position from the grid's cells 0
				// to 4.
				foreach (string column in new string[] { "Name", "Address", "County", "Country", "PostCode" })
					this.Columns.Add(column, typeof(string));
			}

			protected override Type GetRowType()
			{
				return typeof(RecipeientsTableRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				// Without this override, rows would be plain DataRow objects, and casting them to
				// RecipeientsTableRow would fail.
				return new RecipeientsTableRow(builder);
			}
		}

		/// <summary>
		/// An empty cell reads as "".
		/// </summary>
		public class RecipeientsTableRow : DataRow
		{
			internal RecipeientsTableRow(DataRowBuilder builder) : base(builder)
			{
			}

			/// <summary>
			/// A null cell is stored as DBNull, which the as-cast turns into null and the ?? then
			/// into "".
			/// </summary>
			public string Name { get { return this["Name"] as string ?? string.Empty; } }
			public string Address { get { return this["Address"] as string ?? string.Empty; } }
			public string County { get { return this["County"] as string ?? string.Empty; } }
			public string Country { get { return this["Country"] as string ?? string.Empty; } }
			public string PostCode { get { return this["PostCode"] as string ?? string.Empty; } }
		}
	}
}
