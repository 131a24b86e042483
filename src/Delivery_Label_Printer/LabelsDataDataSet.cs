/*
 * Loads the label database's brands, and the types of one brand, into the two tables of this
 * DataSet. Both adapters run their query through one shared static Fill, which opens a connection,
 * binds @Brand and fills the given table.
 */
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace Delivery_Label_Printer
{
	/// <summary>
	/// The brands and the types of the label database, for the brand and type drop-downs.
	/// </summary>
	public class LabelsDataDataSet : DataSet
	{
		public DataTable Brands;
		public DataTable Types;

		public LabelsDataDataSet()
		{
			this.DataSetName = "LabelsDataDataSet";
			this.Brands = this.Tables.Add("Brands");
			this.Brands.Columns.Add("Brand", typeof(string));
			this.Types = this.Tables.Add("Types");
			this.Types.Columns.Add("Type", typeof(string));
			this.Types.Columns.Add("LabelGuid", typeof(Guid));
		}
	}
}

namespace Delivery_Label_Printer.LabelsDataDataSetTableAdapters
{
	public class BrandsTableAdapter
	{
		public bool ClearBeforeFill;

		/// <summary>
		/// Each brand once, sorted.
		/// </summary>
		public int Fill(DataTable dataTable)
		{
			// The brand query has no @Brand, so null is passed and the parameter goes unused.
			return TypesTableAdapter.Fill(dataTable, "SELECT DISTINCT Brand FROM Labels ORDER BY Brand", null, ClearBeforeFill);
		}
	}

	public class TypesTableAdapter
	{
		public bool ClearBeforeFill;

		/// <summary>
		/// The types of one brand, sorted.
		/// </summary>
		public int Fill(DataTable dataTable, string brand)
		{
			return Fill(dataTable, "SELECT Type, LabelGuid FROM Labels WHERE Brand = @Brand ORDER BY Type", brand, ClearBeforeFill);
		}

		internal static int Fill(DataTable dataTable, string sql, string brand, bool clearBeforeFill)
		{
			// The tables have no primary key, so without clearing, Fill appends, and a repeated
			// fill duplicates rows.
			if (clearBeforeFill)
				dataTable.Clear();
			using (SqliteConnection connection = Label.OpenConnection())
			using (SqliteDataAdapter adapter = new SqliteDataAdapter(sql, connection))
			{
				adapter.SelectCommand.Parameters.AddWithValue("@Brand", brand);
				// Returns the number of rows added.
				return adapter.Fill(dataTable);
			}
		}
	}
}
