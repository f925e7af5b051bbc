using System;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using MicroFour.StrataFrame.Business;

namespace ConcurrencyBugSample
{
	public static class Program
	{
		/// <summary>
		/// Opens Customers.db in the working folder and shows the Customers form on it.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			OpenDatabase("Customers.db");
			Application.Run(new Form2());
		}

		/// <summary>
		/// Opens the SQLite file that stands in for SQL Server, creates the Customers table when it
		/// is missing and hands the connection to the business objects.
		/// </summary>
		public static void OpenDatabase(string path)
		{
			BusinessObject.Connection = new SqliteConnection("Data Source=" + path);
			BusinessObject.Connection.Open();
			using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS Customers (cust_pk INTEGER PRIMARY KEY, cust_FirstName TEXT, cust_LastName TEXT)", BusinessObject.Connection))
			{
				command.ExecuteNonQuery();
			}
		}
	}
}
