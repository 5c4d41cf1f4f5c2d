/*
 * Tests how DatabaseConnection nests Open and Close and nested transactions for the callers that
 * share it. PersonDataAccess stands for such a caller: it opens and closes the connection it is
 * handed around each insert. Each test starts from the five-row Person table, and Count reads the
 * table through the database object rather than the shared connection. A rollback at any depth
 * undoes the whole transaction. A transaction begun before Open starts on Open, and Close with a
 * transaction still open throws, closes the connection and drops the inserts.
 */
using System;
using System.Data;
using Xunit;
using ZALNOMEX.AppFramework.Data;

namespace ZALNOMEX.AppFramework.Tests
{
	/// <summary>A data access object as a caller writes one: it inserts people through the
	/// connection and transaction it is handed.</summary>
	public class PersonDataAccess : DataAccessObject
	{
		private DatabaseAccessObjectFactory m_Factory;

		public PersonDataAccess(DatabaseAccessObjectFactory factory)
		{
			m_Factory = factory;
		}

		/// <summary>
		/// Open and Close here are nested in the test's own Open, so the connection stays open
		/// between inserts.
		/// </summary>
		public void Insert(int id, string name)
		{
			this.DbConnection.Open();
			IDbCommand command = m_Factory.CreateCommand(this.DbConnection, CommandType.Text);
			command.CommandText = "INSERT INTO Person (Id, Name) VALUES (@Id, @Name)";
			command.Parameters.Add(m_Factory.CreateCommandParameter("@Id", DbType.Int32, id));
			command.Parameters.Add(m_Factory.CreateCommandParameter("@Name", DbType.String, name));
			command.ExecuteNonQuery();
			this.DbConnection.Close();
		}
	}

	/// <summary>The shared connection, its nesting and its transactions.</summary>
	public sealed class DatabaseConnectionTests : IDisposable
	{
		private PersonDatabase m_Database = new PersonDatabase();
		private DatabaseConnection m_Connection;
		private PersonDataAccess m_People;

		public DatabaseConnectionTests()
		{
			m_Connection = new DatabaseConnection(m_Database.Factory.CreateConnection());
			m_People = new PersonDataAccess(m_Database.Factory);
			// Hands the shared connection to the data access object, so its DbConnection is the
			// one the test opens.
			Assert.True(m_People.UseConnectionAndTransaction(m_Connection));
		}

		public void Dispose()
		{
			m_Database.Dispose();
		}

		private long Count()
		{
			return (long)m_Database.Scalar("SELECT COUNT(*) FROM Person");
		}

		[Fact]
		public void NestedCallersShareOneConnectionAndTransaction()
		{
			m_Connection.Open();
			m_Connection.BeginTransaction();
			m_People.Insert(6, "Dora");
			m_Connection.BeginTransaction();
			m_People.Insert(7, "Emil");
			m_Connection.CommitTransaction();
			Assert.Equal(ConnectionState.Open, m_Connection.Connection.State);
			// The inner commit only steps out one level; the transaction stays until the outer
			// commit.
			Assert.NotNull(m_Connection.Transaction);
			m_Connection.CommitTransaction();
			m_Connection.Close();

			Assert.Equal(ConnectionState.Closed, m_Connection.Connection.State);
			Assert.Null(m_Connection.Transaction);
			Assert.Equal(7L, Count());
		}

		[Fact]
		public void AnInnerRollbackRollsTheWholeTransactionBack()
		{
			m_Connection.Open();
			for (int level = 0; level < 3; level++)
			{
				m_Connection.BeginTransaction();
				m_People.Insert(6 + level, "Dora");
			}
			m_Connection.RollbackTransaction();
			m_Connection.RollbackTransaction();
			m_Connection.CommitTransaction();
			// Three begins, two rollbacks and a final commit leave the count at 5, since the inner
			// rollbacks undo all three inserts.
			Assert.Equal(5L, Count());

			m_Connection.BeginTransaction();
			m_People.Insert(9, "Emil");
			m_Connection.CommitTransaction();
			m_Connection.Close();

			Assert.Equal(6L, Count());
		}

		[Fact]
		public void TransactionBegunBeforeOpenStartsOnOpen()
		{
			m_Connection.BeginTransaction();
			// Without an open connection, the transaction only starts when Open is called.
			Assert.Null(m_Connection.Transaction);

			m_Connection.Open();
			Assert.NotNull(m_Connection.Transaction);
			m_People.Insert(6, "Dora");
			m_Connection.RollbackTransaction();
			m_Connection.Close();

			Assert.Equal(5L, Count());
		}

		[Fact]
		public void ClosingWithATransactionOpenThrowsAndDropsIt()
		{
			m_Connection.Open();
			m_Connection.BeginTransaction();
			m_People.Insert(6, "Dora");

			// The throw still closes the connection, and Dora's row is gone.
			Assert.Throws<ApplicationException>(() => m_Connection.Close());

			Assert.Equal(ConnectionState.Closed, m_Connection.Connection.State);
			Assert.Equal(5L, Count());
		}

		[Fact]
		public void DisposeClosesTheConnection()
		{
			m_Connection.Open();
			m_Connection.Open();

			// Dispose closes the connection even though it was opened twice.
			m_Connection.Dispose();

			Assert.Equal(ConnectionState.Closed, m_Connection.Connection.State);
			// A connection built from an isolation level alone can be disposed without being
			// opened.
			new DatabaseConnection(IsolationLevel.Serializable).Dispose();
		}
	}
}
