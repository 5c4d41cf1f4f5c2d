/*
 * Checks that each provider factory hands out objects of its own provider, set up from the
 * factory's connection string and CommandTimeout. The SQL Server factory is only inspected, while
 * the SQL CE factory is run against a PersonDatabase file in two ways: through a shared
 * DatabaseConnection with a transaction, and through a data adapter whose update parameters are
 * bound to row columns. The last test passes type enums of another provider and expects
 * ArgumentException.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using Xunit;
using ZALNOMEX.AppFramework.Data;

namespace ZALNOMEX.AppFramework.Tests
{
	/// <summary>The provider factories.</summary>
	public class FactoryTests
	{
		[Fact]
		public void SqlFactoryMakesConfiguredSqlClientObjects()
		{
			// Nothing here opens the connection, so no server has to exist at this address; the
			// test only inspects the objects made.
			SqlDatabaseAccessObjectFactory factory = new SqlDatabaseAccessObjectFactory("Data Source=localhost;Initial Catalog=People");
			factory.CommandTimeout = 45;
			SqlConnection connection = (SqlConnection)factory.CreateConnection();
			// Wrapping the raw connection lets CreateCommand take a DatabaseConnection; the
			// command then holds this same SqlConnection and, with no transaction begun, a null
			// Transaction.
			DatabaseConnection shared = new DatabaseConnection(connection);

			SqlCommand command = (SqlCommand)factory.CreateCommand(shared, CommandType.StoredProcedure);
			// This overload takes a name, SqlDbType, size and value.
			SqlParameter sized = (SqlParameter)factory.CreateCommandParameter("@Name", SqlDbType.NVarChar, 20, "Anna");
			// This overload takes a name, source column, DbType and row version but no value, so
			// Value stays null.
			SqlParameter source = (SqlParameter)factory.CreateCommandParameter("@Id", "Id", DbType.Int32, DataRowVersion.Original);

			Assert.Equal("Data Source=localhost;Initial Catalog=People", connection.ConnectionString);
			Assert.Same(connection, command.Connection);
			Assert.Null(command.Transaction);
			Assert.Equal(CommandType.StoredProcedure, command.CommandType);
			Assert.Equal(45, command.CommandTimeout);
			// Comparing two arrays checks them element by element, so one assert covers four
			// properties at once.
			Assert.Equal(new object[] { "@Name", SqlDbType.NVarChar, 20, "Anna" }, new object[] { sized.ParameterName, sized.SqlDbType, sized.Size, sized.Value });
			Assert.Equal(new object[] { DbType.Int32, "Id", DataRowVersion.Original, null }, new object[] { source.DbType, source.SourceColumn, source.SourceVersion, source.Value });
			Assert.IsType<SqlDataAdapter>(factory.CreateDataAdapter());
		}

		[Fact]
		public void SqlCeFactoryRunsCommandsOnARealConnection()
		{
			using (PersonDatabase database = new PersonDatabase())
			{
				database.Factory.CommandTimeout = 45;
				using (DatabaseConnection shared = new DatabaseConnection(database.Factory.CreateConnection()))
				{
					// The transaction is begun before the command is made, and CreateCommand picks
					// up shared.Transaction.
					shared.Open();
					shared.BeginTransaction();
					IDbCommand insert = database.Factory.CreateCommand(shared, CommandType.Text);
					insert.CommandText = "INSERT INTO Person (Id, Name, Born) VALUES (@Id, @Name, @Born)";
					// Three more overloads: a SqlDbType with a value, a DbType with a size and a
					// value, and a SqlDbType with a DateTime value.
					insert.Parameters.Add(database.Factory.CreateCommandParameter("@Id", SqlDbType.Int, 6));
					insert.Parameters.Add(database.Factory.CreateCommandParameter("@Name", DbType.String, 50, "Dora"));
					insert.Parameters.Add(database.Factory.CreateCommandParameter("@Born", SqlDbType.DateTime, new DateTime(2001, 2, 3)));

					Assert.IsType<SqlCeCommand>(insert);
					Assert.Same(shared.Transaction, insert.Transaction);
					// SQL CE has no command timeout, so the factory's is not applied.
					Assert.Equal(0, insert.CommandTimeout);
					// One row is inserted, and it is committed before Close so that Scalar, which
					// uses a new connection, can see it.
					Assert.Equal(1, insert.ExecuteNonQuery());
					shared.CommitTransaction();
					shared.Close();
				}

				// The file is SQLite, so concatenation uses || and substr keeps the first ten
				// characters of Born, the date part.
				Assert.Equal("Dora 2001-02-03", database.Scalar("SELECT Name || ' ' || substr(Born, 1, 10) FROM Person WHERE Id = 6"));
				Assert.IsType<SqlCeDataAdapter>(database.Factory.CreateDataAdapter());
				// The overload that takes a string uses that string, not the factory's own
				// connection string.
				Assert.Equal("Data Source=x.sdf", database.Factory.CreateConnection("Data Source=x.sdf").ConnectionString);
			}
		}

		[Fact]
		public void SqlCeFactoryParametersTakeTheirValueFromTheRowOnUpdate()
		{
			using (PersonDatabase database = new PersonDatabase())
			using (IDbConnection connection = database.Factory.CreateConnection())
			{
				// Fill runs the SELECT ordered by Id, so table.Rows[1] is Bob, who has Id 2.
				SqlCeDataAdapter adapter = (SqlCeDataAdapter)database.Factory.CreateDataAdapter();
				adapter.SelectCommand = (SqlCeCommand)database.Factory.CreateCommand(connection, CommandType.Text);
				adapter.SelectCommand.CommandText = "SELECT Id, Name FROM Person ORDER BY Id";
				adapter.UpdateCommand = (SqlCeCommand)database.Factory.CreateCommand(connection, CommandType.Text);
				adapter.UpdateCommand.CommandText = "UPDATE Person SET Id = @Id, Name = @Name WHERE Id = @OldId";
				adapter.UpdateCommand.Parameters.Add(database.Factory.CreateCommandParameter("@Id", "Id", SqlDbType.Int));
				adapter.UpdateCommand.Parameters.Add(database.Factory.CreateCommandParameter("@Name", "Name", DbType.String, 50));
				// @OldId reads the Original version of Id (2), so the WHERE finds the stored row,
				// while @Id carries the new value 20.
				adapter.UpdateCommand.Parameters.Add(database.Factory.CreateCommandParameter("@OldId", "Id", SqlDbType.Int, DataRowVersion.Original));
				DataTable table = new DataTable();
				adapter.Fill(table);

				// Changing the key and the name marks one row Modified, so Update sends one UPDATE
				// and returns 1.
				table.Rows[1]["Id"] = 20;
				table.Rows[1]["Name"] = "Robert";

				Assert.Equal(1, adapter.Update(table));
				Assert.Equal("Robert", database.Scalar("SELECT Name FROM Person WHERE Id = 20"));
				// SQLite returns COUNT(*) as a long, hence 0L: no row keeps the old Id 2.
				Assert.Equal(0L, database.Scalar("SELECT COUNT(*) FROM Person WHERE Id = 2"));
			}
		}

		[Fact]
		public void FactoriesRefuseTypesOfOtherProviders()
		{
			SqlDatabaseAccessObjectFactory sql = new SqlDatabaseAccessObjectFactory();
			SqlCeDatabaseAccessObjectFactory sqlCe = new SqlCeDatabaseAccessObjectFactory();

			// OleDbType is not the SQL factories' own type enum, so both overloads refuse it.
			Assert.Throws<ArgumentException>(() => sql.CreateCommandParameter("@Id", OleDbType.Integer, 1));
			Assert.Throws<ArgumentException>(() => sql.CreateCommandParameter("@Id", "Id", OleDbType.Integer));
			Assert.Throws<ArgumentException>(() => sqlCe.CreateCommandParameter("@Id", OleDbType.Integer, 1));
			// ConnectionState is not a type enum at all, and it is refused as well.
			Assert.Throws<ArgumentException>(() => sqlCe.CreateCommandParameter("@Id", "Id", ConnectionState.Open));
			// Mono's OLE DB provider makes only the data adapter.
			Assert.IsType<OleDbDataAdapter>(new OleDbDatabaseAccessObjectFactory().CreateDataAdapter());
		}
	}
}
