using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using Xunit;
using ZALNOMEX.AppFramework.Data;
using ZALNOMEX.AppFramework.Reflection;

// WinForms under Mono wants its controls made on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZALNOMEX.AppFramework.Tests
{
	/// <summary>The columns of the Person table, as a caller describes them for queries.</summary>
	[DatabaseTable("Person")]
	public enum PersonColumn
	{
		[DatabaseColumn("Id", DbType.Int32)] Id,
		[DatabaseColumn("Name", DbType.String, 50)] Name,
		[DatabaseColumn("Born", DbType.DateTime)] Born,
		[DatabaseColumn("Manager Id", DbType.Int32)] ManagerId
	}

	/// <summary>A business object over one row of the Person table.</summary>
	public class Person : BusinessObject
	{
		public Person(BusinessObjectCollection parentCollection, DataRow row) : base(parentCollection, row)
		{
		}

		[DataRowColumn("Id")]
		public int Id
		{
			get { return (int)this.Row["Id"]; }
			set { this.Row["Id"] = value; this.MakeDirty(); }
		}

		[DataRowColumn("Name")]
		public string Name
		{
			get { return this.Row.IsNull("Name") ? null : (string)this.Row["Name"]; }
			set { this.Row["Name"] = value; this.MakeDirty(); }
		}

		[DataRowColumn("Born")]
		public DateTime Born
		{
			get { return this.Row.IsNull("Born") ? DateTime.MinValue : (DateTime)this.Row["Born"]; }
			set { this.Row["Born"] = value; this.MakeDirty(); }
		}

		[Bindable(false)]
		public string Initial
		{
			get { return this.Name.Substring(0, 1); }
		}
	}

	/// <summary>The list of Person objects, with the Person table's schema.</summary>
	[CollectionContains(typeof(Person))]
	public class PersonCollection : BusinessObjectCollection
	{
		protected override void CreateDataTableSchema()
		{
			base.CreateDataTableSchema();
			this.Table.Columns.Add("Id", typeof(int));
			this.Table.Columns.Add("Name", typeof(string));
			this.Table.Columns.Add("Born", typeof(DateTime));
		}

		public Person Add(int id, string name)
		{
			DataRow row = this.Table.NewRow();
			row["Id"] = id;
			row["Name"] = (object)name ?? DBNull.Value;
			this.Table.Rows.Add(row);
			return (Person)this[this.Count - 1];
		}
	}

	/// <summary>A SQLite file, opened through the SQL CE factory, holding a Person table with
	/// five rows; deleted on Dispose.</summary>
	public sealed class PersonDatabase : IDisposable
	{
		public readonly string FilePath = Path.GetTempFileName();
		public readonly SqlCeDatabaseAccessObjectFactory Factory;

		public PersonDatabase()
		{
			this.Factory = new SqlCeDatabaseAccessObjectFactory("Data Source=" + this.FilePath);
			this.Execute("CREATE TABLE Person (Id INTEGER, Name NVARCHAR(50), Born DATETIME, \"Manager Id\" INTEGER)");
			this.Execute("INSERT INTO Person VALUES (1, 'Anna', '1980-01-02 00:00:00', NULL)");
			this.Execute("INSERT INTO Person VALUES (2, 'Bob', '1975-05-06 00:00:00', 1)");
			this.Execute("INSERT INTO Person VALUES (3, 'Andrew', NULL, 1)");
			this.Execute("INSERT INTO Person VALUES (4, 'Alice', '1990-03-04 00:00:00', 2)");
			this.Execute("INSERT INTO Person VALUES (5, 'Carl', '1985-07-08 00:00:00', 2)");
		}

		public void Execute(string sql)
		{
			this.Scalar(sql);
		}

		public object Scalar(string sql)
		{
			using (IDbConnection connection = this.Factory.CreateConnection())
			{
				IDbCommand command = this.Factory.CreateCommand(connection, CommandType.Text);
				command.CommandText = sql;
				connection.Open();
				return command.ExecuteScalar();
			}
		}

		public void Dispose()
		{
			File.Delete(this.FilePath);
		}
	}
}
