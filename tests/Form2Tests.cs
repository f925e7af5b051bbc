/*
 * Runs the customer form against a new temporary SQLite file. Open points the shared
 * business-object connection at that file through Program.OpenDatabase, seeds rows, then shows the
 * form. Helpers find the textboxes and tool strip buttons by name and click them, so each test
 * takes the same path a user would. Scalar opens its own connection for each call, so tests can
 * read back what was saved or change rows behind the form, as another user would.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace ConcurrencyBugSample.Tests
{
	public class Form2Tests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own file and its keys
		/// start at 1.
		/// </summary>
		private readonly string path = Path.GetTempFileName();
		private Form2 form;

		/// <summary>
		/// Shows Form2 through the start's own database opening, on a new file of customers named Smith.
		/// </summary>
		private void Open(params string[] firstNames)
		{
			Program.OpenDatabase(path);
			foreach (string firstName in firstNames)
			{
				// SQLite assigns cust_pk in insert order, so the first name passed gets key 1.
				Scalar("INSERT INTO Customers (cust_FirstName, cust_LastName) VALUES (@0, 'Smith')", firstName);
			}
			form = new Form2();
			form.Show();
		}

		private object Scalar(string sql, params object[] values)
		{
			using (var connection = new SqliteConnection("Data Source=" + path))
			using (var command = new SqliteCommand(sql, connection))
			{
				connection.Open();
				for (int i = 0; i < values.Length; i++)
				{
					command.Parameters.AddWithValue("@" + i, values[i]);
				}
				return command.ExecuteScalar();
			}
		}

		/// <summary>
		/// Single throws when no control, or more than one, has the name.
		/// </summary>
		private TextBox Textbox(string name) => (TextBox)form.Controls.Find(name, true).Single();

		private string[] Shown() => new[] { "textbox1", "textbox2", "textbox3" }.Select(name => Textbox(name).Text).ToArray();

		private void Click(string button) => ((ToolStrip)form.Controls.Find("MaintenanceFormToolStrip1", true).Single()).Items.Cast<ToolStripItem>().Single(item => item.Text == button).PerformClick();

		[Fact]
		public void OpensOnTheFirstCustomer()
		{
			Open("Ada", "Alan");
			Assert.Equal(new[] { "1", "Ada", "Smith" }, Shown());
		}

		[Fact]
		public void ToolStripBrowsesTheCustomers()
		{
			Open("Ada", "Alan", "Grace");
			Click("Next");
			Assert.Equal(new[] { "2", "Alan", "Smith" }, Shown());
			Click("Last");
			// Navigate clamps the index to the last row, so Next after Last stays on Grace.
			Click("Next");
			Assert.Equal("Grace", Textbox("textbox2").Text);
			Click("Previous");
			Assert.Equal("Alan", Textbox("textbox2").Text);
			Click("First");
			Assert.Equal("Ada", Textbox("textbox2").Text);
		}

		[Fact]
		public void TypedEditIsSaved()
		{
			Open("Ada");
			Textbox("textbox2").Text = "Augusta";
			Click("Save");
			Assert.Equal("Augusta", Scalar("SELECT cust_FirstName FROM Customers WHERE cust_pk = 1"));
		}

		[Fact]
		public void NewCustomerIsSavedWithTheKeyTheDatabaseGives()
		{
			Open("Ada");
			Click("New");
			Textbox("textbox2").Text = "Grace";
			Click("Save");
			// The key 2 is the one last_insert_rowid gave back; the empty last name is DBNull
			// shown as text.
			Assert.Equal(new[] { "2", "Grace", "" }, Shown());
			Assert.Equal("Grace", Scalar("SELECT cust_FirstName FROM Customers WHERE cust_pk = 2"));
		}

		[Fact]
		public void DeleteRemovesTheCurrentCustomer()
		{
			Open("Ada", "Alan");
			// After the first row goes, index 0 holds Alan.
			Click("Delete");
			Assert.Equal("Alan", Scalar("SELECT group_concat(cust_FirstName) FROM Customers"));
			Assert.Equal("Alan", Textbox("textbox2").Text);
		}

		[Fact]
		public void UndoBringsBackWhatWasRead()
		{
			Open("Ada");
			Textbox("textbox2").Text = "Augusta";
			Click("New");
			// RejectChanges drops the added row and restores Ada, so only one row is left.
			Click("Undo");
			Assert.Equal(new[] { "1", "Ada", "Smith" }, Shown());
			Click("Last");
			Assert.Equal("Ada", Textbox("textbox2").Text);
		}

		[Fact]
		public void CustomerChangedOrDeletedByAnotherUserIsNeitherUpdatedNorDeleted()
		{
			Open("Ada");
			// This changes the row outside the form, so the hash of the row as read no longer
			// matches, and Save and DeleteCurrentRow throw.
			Scalar("UPDATE Customers SET cust_LastName = 'Byron'");
			Textbox("textbox2").Text = "Augusta";
			Assert.Throws<DBConcurrencyException>(() => form.PrimaryBusinessObject.Save());
			Assert.Throws<DBConcurrencyException>(() => form.PrimaryBusinessObject.DeleteCurrentRow());
			Assert.Equal("Ada Byron", Scalar("SELECT group_concat(cust_FirstName || ' ' || cust_LastName) FROM Customers"));
			Assert.Equal("Augusta", Textbox("textbox2").Text);
			Scalar("DELETE FROM Customers");
			// With the row gone, the verifying read finds nothing, which also throws.
			Assert.Throws<DBConcurrencyException>(() => form.PrimaryBusinessObject.Save());
		}
	}
}
