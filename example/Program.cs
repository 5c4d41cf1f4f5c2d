/*
 * Creates the contacts database file beside the program on first run and fills it with five
 * contacts in one transaction. It then loads the contacts in Berlin or Paris into the collection's
 * table and shows them on a form. The load opens the connection, builds a Query into a data
 * adapter's select command and fills ContactCollection's table. The connection is closed before
 * the form runs, so the form works only on the loaded rows, and nothing in Main writes edits back
 * to the file.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ZALNOMEX.AppFramework;
using ZALNOMEX.AppFramework.Data;
using ZALNOMEX.AppFramework.QueryObjects;
using ZALNOMEX.AppFramework.Reflection;
using ZALNOMEX.AppFramework.Winforms;

namespace ZALNOMEX.AppFramework.Example
{
	/// <summary>The columns of the Contact table.</summary>
	[DatabaseTable("Contact")]
	public enum ContactColumn
	{
		/// <summary>
		/// The query in Main names its filter and sort columns through these members, not through
		/// strings.
		/// </summary>
		[DatabaseColumn("Id", DbType.Int32)] Id,
		[DatabaseColumn("Name", DbType.String, 50)] Name,
		[DatabaseColumn("City", DbType.String, 50)] City
	}

	/// <summary>One contact, over one row of the Contact table.</summary>
	public class Contact : BusinessObject
	{
		public Contact(BusinessObjectCollection parentCollection, DataRow row) : base(parentCollection, row)
		{
		}

		[DataRowColumn("Name")]
		public string Name
		{
			// DBNull is checked first because casting it to string would throw; a null column
			// reads as null.
			get { return this.Row.IsNull("Name") ? null : (string)this.Row["Name"]; }
			// The row is written before MakeDirty, so the ItemChanged that MakeDirty raises finds
			// the new value.
			set { this.Row["Name"] = value; this.MakeDirty(); }
		}

		[DataRowColumn("City")]
		public string City
		{
			get { return this.Row.IsNull("City") ? null : (string)this.Row["City"]; }
			set { this.Row["City"] = value; this.MakeDirty(); }
		}
	}

	/// <summary>The list of contacts, with the Contact table's schema.</summary>
	[CollectionContains(typeof(Contact))]
	public class ContactCollection : BusinessObjectCollection
	{
		/// <summary>
		/// The base schema is built first; Fill then matches the selected columns to these by name.
		/// </summary>
		protected override void CreateDataTableSchema()
		{
			base.CreateDataTableSchema();
			this.Table.Columns.Add("Id", typeof(long));
			this.Table.Columns.Add("Name", typeof(string));
			this.Table.Columns.Add("City", typeof(string));
		}
	}

	/// <summary>Shows the contacts in Berlin and Paris, by name, with a ListNavigator.</summary>
	public class Program
	{
		#region Private Members
		/// <summary>
		/// Each row of the first dimension is one contact, name then city: three in Berlin, one in
		/// Paris and one in Oslo.
		/// </summary>
		private static readonly string[,] s_Contacts = new string[,]
			{
				{ "Anna", "Berlin" }, { "Bob", "Oslo" }, { "Carl", "Berlin" }, { "Dora", "Paris" }, { "Emil", "Berlin" }
			};
		#endregion

		[STAThread]
		public static void Main()
		{
			string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "contacts.sdf");
			// Checked before the connection is opened, so the table is made only when the file did
			// not exist at start.
			bool isNew = !File.Exists(path);
			SqlCeDatabaseAccessObjectFactory factory = new SqlCeDatabaseAccessObjectFactory("Data Source=" + path);
			ContactCollection contacts = new ContactCollection();

			using (DatabaseConnection connection = new DatabaseConnection(factory.CreateConnection()))
			{
				connection.Open();
				if (isNew)
				{
					// CreateTable needs the connection opened just above.
					CreateTable(factory, connection);
				}

				Query query = new Query(new SqlCeQueryBuilder());
				// With the sort on the next line, the five seeded contacts load as Anna, Carl,
				// Dora and Emil; Bob in Oslo is left out.
				query.And(Criteria.In(ContactColumn.City, "Berlin", "Paris"));
				query.Sort.Add(SortBy.Ascending(ContactColumn.Name));
				IDbDataAdapter adapter = factory.CreateDataAdapter();
				adapter.SelectCommand = factory.CreateCommand(connection, CommandType.Text);
				// SelectCommand must be set before BuildCommand writes the SQL and its parameters
				// into it.
				query.BuildCommand(adapter.SelectCommand);
				((DbDataAdapter)adapter).Fill(contacts.Table);
				// The using block would dispose the connection anyway; the explicit Close keeps
				// Open and Close paired.
				connection.Close();
			}

			Application.Run(CreateForm(contacts));
		}

		/// <summary>Creates the Contact table with a few rows, in one transaction.</summary>
		private static void CreateTable(DatabaseAccessObjectFactory factory, DatabaseConnection connection)
		{
			connection.BeginTransaction();
			IDbCommand command = factory.CreateCommand(connection, CommandType.Text);
			command.CommandText = "CREATE TABLE Contact (Id INTEGER PRIMARY KEY, Name NVARCHAR(50), City NVARCHAR(50))";
			command.ExecuteNonQuery();

			// GetLength(0) is the number of contacts, five.
			for (int i = 0; i < s_Contacts.GetLength(0); i++)
			{
				// A new command for each row keeps earlier rows' parameters from piling up on one
				// command.
				command = factory.CreateCommand(connection, CommandType.Text);
				command.CommandText = "INSERT INTO Contact (Name, City) VALUES (@Name, @City)";
				// Size 50 matches the NVARCHAR(50) columns made above.
				command.Parameters.Add(factory.CreateCommandParameter("@Name", SqlDbType.NVarChar, 50, s_Contacts[i, 0]));
				command.Parameters.Add(factory.CreateCommandParameter("@City", SqlDbType.NVarChar, 50, s_Contacts[i, 1]));
				command.ExecuteNonQuery();
			}
			connection.CommitTransaction();
		}

		/// <summary>A form with a text box for each field and a ListNavigator, all bound to the list.</summary>
		private static Form CreateForm(ContactCollection contacts)
		{
			Form form = new Form();
			form.Text = "Contacts";
			form.ClientSize = new Size(580, 110);

			string[] fields = new string[] { "Name", "City" };
			for (int i = 0; i < fields.Length; i++)
			{
				Label label = new Label();
				label.Text = fields[i];
				// Rows sit 28 pixels apart: Name's box at y 12, City's at y 40.
				label.Location = new Point(12, 15 + i * 28);
				label.Size = new Size(60, 20);
				TextBox textBox = new TextBox();
				textBox.Location = new Point(80, 12 + i * 28);
				textBox.Size = new Size(200, 20);
				// Binds Text to the property of that name on the current Contact, so each entry of
				// fields must match a Contact property.
				textBox.DataBindings.Add("Text", contacts, fields[i]);
				form.Controls.Add(label);
				form.Controls.Add(textBox);
			}

#pragma warning disable 618 // ListNavigator is kept for lists that are not BindingSources.
			ListNavigator navigator = new ListNavigator();
#pragma warning restore 618
			navigator.AllowDelete = true;
			// The navigator takes the same collection instance that the text boxes bind to.
			navigator.List = contacts;
			form.Controls.Add(navigator);
			return form;
		}
	}
}
