/*
 * PersonReader is a StronglyTypedDataReader subclass. Its constructor makes a connection and
 * command from a factory, sets the SELECT and calls OpenReader, and its typed properties read by
 * ordinals that SetColumnOrdinals looks up by name. The tests check values row by row, and check
 * that the connection ends up closed when reading finishes with Close, with enumeration, or with
 * Dispose before the last row. A recording factory shows that a command which fails also leaves
 * its connection closed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Xunit;
using ZALNOMEX.AppFramework.Data;

namespace ZALNOMEX.AppFramework.Tests
{
	/// <summary>A typed reader over the Person table, as a generator would write one.</summary>
	public class PersonReader : StronglyTypedDataReader
	{
		/// <summary>
		/// The SELECT lists Born, Name, Id, so the ordinals differ from the property order; looking
		/// them up by name handles this.
		/// </summary>
		private int m_IdOrdinal;
		private int m_NameOrdinal;
		private int m_BornOrdinal;

		public PersonReader(DatabaseAccessObjectFactory factory, string whereClause)
		{
			this.Connection = factory.CreateConnection();
			this.CommandSelect = factory.CreateCommand(this.Connection, CommandType.Text);
			// whereClause goes before ORDER BY; an empty string selects all five rows.
			this.CommandSelect.CommandText = "SELECT Born, Name, Id FROM Person " + whereClause + " ORDER BY Id";
			this.OpenReader();
		}

		protected override void SetColumnOrdinals()
		{
			m_IdOrdinal = this.GetOrdinal("Id");
			m_NameOrdinal = this.GetOrdinal("Name");
			m_BornOrdinal = this.GetOrdinal("Born");
		}

		public int Id
		{
			get { return this.GetInt32(m_IdOrdinal); }
		}

		public string Name
		{
			get { return this.GetString(m_NameOrdinal); }
		}

		public DateTime? Born
		{
			// A NULL Born reads as null, as for Andrew.
			get { return this.IsDBNull(m_BornOrdinal) ? (DateTime?)null : this.GetDateTime(m_BornOrdinal); }
		}

		/// <summary>
		/// Exposes the protected Connection so tests can check its state.
		/// </summary>
		public IDbConnection OpenedConnection
		{
			get { return this.Connection; }
		}
	}

	/// <summary>A StronglyTypedDataReader subclass over a query's rows.</summary>
	public sealed class StronglyTypedDataReaderTests : IDisposable
	{
		private PersonDatabase m_Database = new PersonDatabase();

		public void Dispose()
		{
			m_Database.Dispose();
		}

		[Fact]
		public void ReaderReadsTypedFieldsAndClosesItsConnection()
		{
			PersonReader reader = new PersonReader(m_Database.Factory, "WHERE Id IN (2, 3)");
			// The constructor leaves the connection open.
			Assert.Equal(ConnectionState.Open, reader.OpenedConnection.State);

			Assert.True(reader.Read());
			Assert.Equal(new object[] { 2, "Bob", new DateTime(1975, 5, 6) }, new object[] { reader.Id, reader.Name, reader.Born });
			Assert.True(reader.Read());
			Assert.Equal(new object[] { 3, "Andrew", null }, new object[] { reader.Id, reader.Name, reader.Born });
			Assert.False(reader.Read());
			reader.Close();

			Assert.True(reader.IsClosed);
			Assert.Equal(ConnectionState.Closed, reader.OpenedConnection.State);
			reader.Dispose();
		}

		[Fact]
		public void EnumeratingReadsEveryRowThenClosesTheReader()
		{
			PersonReader reader = new PersonReader(m_Database.Factory, "WHERE Id > 3");
			List<string> names = new List<string>();

			foreach (IDataRecord record in reader)
			{
				// record[2] is Id, because the SELECT puts Born and Name first.
				names.Add(record["Name"] + " " + record[2]);
			}

			Assert.Equal(new[] { "Alice 4", "Carl 5" }, names);
			Assert.True(reader.IsClosed);
			Assert.Equal(ConnectionState.Closed, reader.OpenedConnection.State);
		}

		[Fact]
		public void DisposeBeforeTheLastRowClosesTheConnection()
		{
			PersonReader reader = new PersonReader(m_Database.Factory, string.Empty);
			Assert.True(reader.Read());
			Assert.Equal(3, reader.FieldCount);

			reader.Dispose();

			Assert.Equal(ConnectionState.Closed, reader.OpenedConnection.State);
		}

		/// <summary>A factory that keeps the last connection it made.</summary>
		private class RecordingFactory : SqlCeDatabaseAccessObjectFactory
		{
			/// <summary>
			/// Holds the connection the reader's constructor made, so its state can be checked
			/// after the constructor throws and no reader exists.
			/// </summary>
			public IDbConnection Made;

			public RecordingFactory(string connectString) : base(connectString)
			{
			}

			public override IDbConnection CreateConnection()
			{
				this.Made = base.CreateConnection();
				return this.Made;
			}
		}

		[Fact]
		public void ACommandThatFailsLeavesItsConnectionClosed()
		{
			RecordingFactory factory = new RecordingFactory(m_Database.Factory.ConnectionString);

			// The unknown column makes the command fail inside OpenReader, which is called from
			// the constructor.
			Assert.ThrowsAny<Exception>(() => new PersonReader(factory, "WHERE NoSuchColumn = 1"));

			Assert.Equal(ConnectionState.Closed, factory.Made.State);
		}
	}
}
