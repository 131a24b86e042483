/*
 * Reads, writes and deletes label sheet layouts in a SQLite table through Mono.Data.Sqlite, one
 * row per label keyed by its Guid. Each method opens its own connection through OpenConnection.
 * The first time OpenConnection finds the Labels table missing, it creates the table and a starter
 * row. A Label with an empty Guid counts as unsaved: Save inserts it and gives it a Guid, and
 * Delete returns it to that state. ConvertTo100thInch turns the centimetre lengths into hundredths
 * of an inch.
 */
using System;
using Mono.Data.Sqlite;
using Delivery_Label_Printer.Properties;

namespace Delivery_Label_Printer
{
	/// <summary>
	/// A label sheet layout, stored in the label database. Lengths are in centimetres.
	/// </summary>
	public class Label
	{
		/// <summary>
		/// Guid.Empty marks a label with no row yet; Save tests for it to choose between INSERT and
		/// UPDATE.
		/// </summary>
		public Guid LabelGuid = Guid.Empty;
		public string Brand = string.Empty;
		/// <summary>
		/// Stored in and read from the Type column; the table has no Name column.
		/// </summary>
		public string Name = string.Empty;
		public float TopMargin;
		public float LeftMargin;
		public float VerticalPitch;
		public float HorizontalPitch;
		public float Height;
		public float Width;
		public int Rows;
		public int Columns;

		/// <summary>
		/// Divides by 2.54 to get inches, multiplies by 100 and rounds to the nearest whole number:
		/// 6.35 cm gives 250, and 3.81 cm gives 150.
		/// </summary>
		public static int ConvertTo100thInch(float centimetres)
		{
			return (int) Math.Round(centimetres / 2.54f * 100f);
		}

		/// <summary>
		/// Returns null when no label has that Guid.
		/// </summary>
		public static Label GetLabel(Guid labelGuid)
		{
			using (SqliteConnection connection = OpenConnection())
			using (SqliteCommand command = new SqliteCommand("SELECT Brand, Type, TopMargin, LeftMargin, VerticalPitch, HorizontalPitch, Height, Width, Rows, Columns FROM Labels WHERE LabelGuid = @LabelGuid", connection))
			{
				command.Parameters.AddWithValue("@LabelGuid", labelGuid);
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					// Only the first matching row is read; LabelGuid is the table's primary key,
					// so there is at most one.
					if (!reader.Read())
						return null;
					Label label = new Label();
					label.LabelGuid = labelGuid;
					label.Brand = reader.GetString(0);
					label.Name = reader.GetString(1);
					// Convert.ToSingle takes whatever numeric type the reader returns for the
					// column, so a length stored as a whole number still loads as a float.
					label.TopMargin = Convert.ToSingle(reader.GetValue(2));
					label.LeftMargin = Convert.ToSingle(reader.GetValue(3));
					label.VerticalPitch = Convert.ToSingle(reader.GetValue(4));
					label.HorizontalPitch = Convert.ToSingle(reader.GetValue(5));
					label.Height = Convert.ToSingle(reader.GetValue(6));
					label.Width = Convert.ToSingle(reader.GetValue(7));
					label.Rows = Convert.ToInt32(reader.GetValue(8));
					label.Columns = Convert.ToInt32(reader.GetValue(9));
					return label;
				}
			}
		}

		/// <summary>
		/// A label not yet saved gets a new Guid and is added; otherwise it is updated.
		/// </summary>
		public void Save()
		{
			// An UPDATE whose Guid matches no row changes nothing and adds nothing.
			string sql = "UPDATE Labels SET Brand = @Brand, Type = @Type, TopMargin = @TopMargin, LeftMargin = @LeftMargin, VerticalPitch = @VerticalPitch, HorizontalPitch = @HorizontalPitch, Height = @Height, Width = @Width, Rows = @Rows, Columns = @Columns WHERE LabelGuid = @LabelGuid";
			if (LabelGuid == Guid.Empty)
			{
				// The Guid is assigned before the parameters are bound, so the inserted row and
				// this object carry the same new key.
				LabelGuid = Guid.NewGuid();
				sql = "INSERT INTO Labels (LabelGuid, Brand, Type, TopMargin, LeftMargin, VerticalPitch, HorizontalPitch, Height, Width, Rows, Columns) VALUES (@LabelGuid, @Brand, @Type, @TopMargin, @LeftMargin, @VerticalPitch, @HorizontalPitch, @Height, @Width, @Rows, @Columns)";
			}
			using (SqliteConnection connection = OpenConnection())
			using (SqliteCommand command = new SqliteCommand(sql, connection))
			{
				command.Parameters.AddWithValue("@LabelGuid", LabelGuid);
				command.Parameters.AddWithValue("@Brand", Brand);
				// Name is bound to @Type, the same column GetLabel reads Name from.
				command.Parameters.AddWithValue("@Type", Name);
				command.Parameters.AddWithValue("@TopMargin", TopMargin);
				command.Parameters.AddWithValue("@LeftMargin", LeftMargin);
				command.Parameters.AddWithValue("@VerticalPitch", VerticalPitch);
				command.Parameters.AddWithValue("@HorizontalPitch", HorizontalPitch);
				command.Parameters.AddWithValue("@Height", Height);
				command.Parameters.AddWithValue("@Width", Width);
				command.Parameters.AddWithValue("@Rows", Rows);
				command.Parameters.AddWithValue("@Columns", Columns);
				command.ExecuteNonQuery();
			}
		}

		public void Delete()
		{
			using (SqliteConnection connection = OpenConnection())
			using (SqliteCommand command = new SqliteCommand("DELETE FROM Labels WHERE LabelGuid = @LabelGuid", connection))
			{
				command.Parameters.AddWithValue("@LabelGuid", LabelGuid);
				command.ExecuteNonQuery();
			}
			// Saved again, a deleted label is added anew.
			LabelGuid = Guid.Empty;
		}

		/// <summary>
		/// Opens the label database named by the LabelDataConnectionString setting. A database
		/// without the Labels table gets it, with one starter label: an A4 sheet of 3 x 7.
		/// </summary>
		internal static SqliteConnection OpenConnection()
		{
			// The caller owns the open connection and must dispose of it; every method here wraps
			// it in using.
			SqliteConnection connection = new SqliteConnection(Settings.Default.LabelDataConnectionString);
			connection.Open();
			using (SqliteCommand command = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = 'Labels'", connection))
			{
				// The table is created before the starter label's Save because Save opens its own
				// connection through this method. With the table already there, that nested call
				// finds it and skips this branch instead of creating it again.
				if (Convert.ToInt32(command.ExecuteScalar()) == 0)
				{
					command.CommandText = "CREATE TABLE Labels (LabelGuid guid PRIMARY KEY, Brand text, Type text, TopMargin real, LeftMargin real, VerticalPitch real, HorizontalPitch real, Height real, Width real, Rows integer, Columns integer)";
					command.ExecuteNonQuery();
					Label label = new Label();
					label.Brand = "A4";
					label.Name = "21 labels, 3 x 7";
					// The horizontal pitch is 0.25 cm more than the width, while the vertical
					// pitch equals the height.
					label.TopMargin = 1.51f;
					label.LeftMargin = 0.72f;
					label.VerticalPitch = 3.81f;
					label.HorizontalPitch = 6.6f;
					label.Height = 3.81f;
					label.Width = 6.35f;
					label.Rows = 7;
					label.Columns = 3;
					label.Save();
				}
			}
			return connection;
		}
	}
}
