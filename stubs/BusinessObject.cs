// Stands in for the outside framework's business layer, which can't be had here: a business object
// that reads one table through the SQLite connection that the start hands it and writes it back.
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MicroFour.StrataFrame.Data;

namespace MicroFour.StrataFrame.Data
{
	/// <summary>
	/// How a business object makes sure that nobody changed a row before it updates or deletes it.
	/// </summary>
	public enum ConcurrencyTypeOptions
	{
		None,
		VerifyUsingHashValue
	}
}

namespace MicroFour.StrataFrame.Business
{
	/// <summary>
	/// Holds the rows of one table with a current record, and writes the changes back to it.
	/// </summary>
	public class BusinessObject : Component
	{
		/// <summary>
		/// The open database that every business object reads and writes.
		/// </summary>
		public static SqliteConnection Connection;

		private readonly string tableName;
		private readonly string primaryKeyField;

		public BusinessObject(IContainer container, string tableName, string primaryKeyField)
		{
			container.Add(this);
			this.tableName = tableName;
			this.primaryKeyField = primaryKeyField;
		}

		/// <summary>
		/// Raised when another record becomes current, or the current one changes under the bound controls.
		/// </summary>
		public event EventHandler Navigated;

		public ConcurrencyTypeOptions UpdateConcurrencyType { get; set; }
		public ConcurrencyTypeOptions DeleteConcurrencyType { get; set; }
		public string RowVersionOrTimestampColumn { get; set; }
		public ContainerControl ParentContainer { get; set; }
		public ISynchronizeInvoke SynchronizingObject { get; set; }
		public DataTable CurrentDataTable { get; } = new DataTable();
		public int CurrentRowIndex { get; private set; }

		/// <summary>
		/// The current record, or null when there is none.
		/// </summary>
		public DataRow CurrentRow => CurrentRowIndex < CurrentDataTable.Rows.Count ? CurrentDataTable.Rows[CurrentRowIndex] : null;

		/// <summary>
		/// Replaces the rows held with those that the given query returns, and makes the first current.
		/// </summary>
		public void FillDataTable(string sql)
		{
			CurrentDataTable.Clear();
			new SqliteDataAdapter(sql, Connection).Fill(CurrentDataTable);
			Navigate(0);
		}

		/// <summary>
		/// Makes the record at the given index current, kept within the first and the last.
		/// </summary>
		public void Navigate(int index)
		{
			CurrentRowIndex = Math.Max(0, Math.Min(index, CurrentDataTable.Rows.Count - 1));
			Navigated?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Adds an empty record and makes it current.
		/// </summary>
		public void Add()
		{
			CurrentDataTable.Rows.Add(CurrentDataTable.NewRow());
			Navigate(CurrentDataTable.Rows.Count - 1);
		}

		/// <summary>
		/// Deletes the current record from the table at once, checked by DeleteConcurrencyType.
		/// </summary>
		public void DeleteCurrentRow()
		{
			DataRow row = CurrentRow;
			if (row == null)
			{
				return;
			}
			if (row.RowState != DataRowState.Added)
			{
				Verify(row, DeleteConcurrencyType);
				Execute(row, $"DELETE FROM {tableName} WHERE {primaryKeyField} = @original");
			}
			CurrentDataTable.Rows.Remove(row);
			Navigate(CurrentRowIndex);
		}

		/// <summary>
		/// Inserts each added record and updates each changed one, checked by UpdateConcurrencyType.
		/// </summary>
		public void Save()
		{
			foreach (DataRow row in CurrentDataTable.Rows)
			{
				if (row.RowState == DataRowState.Added)
				{
					// An empty key is left out, so that the database assigns it.
					var fields = Fields.Where(field => field != primaryKeyField || !row.IsNull(field)).ToList();
					object key = Execute(row, $"INSERT INTO {tableName} ({string.Join(", ", fields)}) VALUES (@{string.Join(", @", fields)}); SELECT last_insert_rowid()");
					if (row.IsNull(primaryKeyField))
					{
						row[primaryKeyField] = key;
					}
				}
				else if (row.RowState == DataRowState.Modified)
				{
					Verify(row, UpdateConcurrencyType);
					Execute(row, $"UPDATE {tableName} SET {string.Join(", ", Fields.Select(field => field + " = @" + field))} WHERE {primaryKeyField} = @original");
				}
				row.AcceptChanges();
			}
			Navigate(CurrentRowIndex);
		}

		/// <summary>
		/// Throws away every change that isn't saved.
		/// </summary>
		public void Undo()
		{
			CurrentDataTable.RejectChanges();
			Navigate(CurrentRowIndex);
		}

		private string[] Fields => CurrentDataTable.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToArray();

		/// <summary>
		/// Runs a statement with the row's values as parameters, and its key as read as @original.
		/// </summary>
		private object Execute(DataRow row, string sql)
		{
			using (var command = new SqliteCommand(sql, Connection))
			{
				foreach (string field in Fields)
				{
					command.Parameters.AddWithValue("@" + field, row[field]);
				}
				command.Parameters.AddWithValue("@original", row[primaryKeyField, row.HasVersion(DataRowVersion.Original) ? DataRowVersion.Original : DataRowVersion.Current]);
				return command.ExecuteScalar();
			}
		}

		/// <summary>
		/// With VerifyUsingHashValue, throws a DBConcurrencyException unless a hash of the row as it was
		/// read matches a hash of the row as the table holds it now.
		/// </summary>
		private void Verify(DataRow row, ConcurrencyTypeOptions concurrencyType)
		{
			if (concurrencyType != ConcurrencyTypeOptions.VerifyUsingHashValue)
			{
				return;
			}
			object key = row[primaryKeyField, DataRowVersion.Original];
			using (var command = new SqliteCommand($"SELECT * FROM {tableName} WHERE {primaryKeyField} = @original", Connection))
			{
				command.Parameters.AddWithValue("@original", key);
				using (SqliteDataReader reader = command.ExecuteReader())
				{
					if (reader.Read() && Hash(field => reader[field]) == Hash(field => row[field, DataRowVersion.Original]))
					{
						return;
					}
				}
			}
			throw new DBConcurrencyException($"Another user changed {tableName} record {key} since it was read; it was not written.");
		}

		private int Hash(Func<string, object> value)
		{
			return string.Join("\u001f", Fields.Select(field => Convert.ToString(value(field), CultureInfo.InvariantCulture))).GetHashCode();
		}
	}
}
