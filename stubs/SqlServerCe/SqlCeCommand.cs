// Stand-in for SQL Server Compact's provider (System.Data.SqlServerCe): it hands the database
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	/// <summary>A SQL statement run on a SqlCeConnection, with the values of its parameters.</summary>
	public class SqlCeCommand : DbCommand
	{
		#region Private Members
		private SqliteCommand m_Command = new SqliteCommand();
		private SqlCeConnection m_Connection;
		private DbTransaction m_Transaction;
		private SqlCeParameterCollection m_Parameters = new SqlCeParameterCollection();
		private CommandType m_CommandType = CommandType.Text;
		private int m_CommandTimeout;
		private UpdateRowSource m_UpdatedRowSource = UpdateRowSource.Both;
		private bool m_DesignTimeVisible = true;
		#endregion

		#region Public Methods
		/// <summary>Constructor.</summary>
		public SqlCeCommand()
		{
		}

		/// <summary>Stops a running statement.</summary>
		public override void Cancel()
		{
			m_Command.Cancel();
		}

		/// <summary>Runs the statement and returns the number of rows it changed.</summary>
		public override int ExecuteNonQuery()
		{
			return this.PrepareInnerCommand().ExecuteNonQuery();
		}

		/// <summary>Runs the statement and returns the first column of its first row.</summary>
		public override object ExecuteScalar()
		{
			return this.PrepareInnerCommand().ExecuteScalar();
		}

		/// <summary>Does nothing: statements are prepared when they run.</summary>
		public override void Prepare()
		{
		}
		#endregion

		#region Public Properties
		/// <summary>Gets or sets the SQL text.</summary>
		public override string CommandText
		{
			get { return m_Command.CommandText; }
			set { m_Command.CommandText = value; }
		}

		/// <summary>Gets or sets the timeout; it is kept but not applied.</summary>
		public override int CommandTimeout
		{
			get { return m_CommandTimeout; }
			set { m_CommandTimeout = value; }
		}

		/// <summary>Gets or sets the command type; only Text is run.</summary>
		public override CommandType CommandType
		{
			get { return m_CommandType; }
			set { m_CommandType = value; }
		}

		/// <summary>Gets or sets how a data adapter's Update applies the results to the row.</summary>
		public override UpdateRowSource UpdatedRowSource
		{
			get { return m_UpdatedRowSource; }
			set { m_UpdatedRowSource = value; }
		}

		/// <summary>Gets or sets whether the command shows in a designer.</summary>
		public override bool DesignTimeVisible
		{
			get { return m_DesignTimeVisible; }
			set { m_DesignTimeVisible = value; }
		}
		#endregion

		#region Protected Members
		/// <summary>Gets or sets the connection.</summary>
		protected override DbConnection DbConnection
		{
			get { return m_Connection; }
			set { m_Connection = (SqlCeConnection)value; }
		}

		/// <summary>Gets the parameters.</summary>
		protected override DbParameterCollection DbParameterCollection
		{
			get { return m_Parameters; }
		}

		/// <summary>Gets or sets the transaction.</summary>
		protected override DbTransaction DbTransaction
		{
			get { return m_Transaction; }
			set { m_Transaction = value; }
		}

		/// <summary>Creates a parameter.</summary>
		protected override DbParameter CreateDbParameter()
		{
			return new SqlCeParameter();
		}

		/// <summary>Runs the statement and returns a reader over its rows.</summary>
		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return this.PrepareInnerCommand().ExecuteReader(behavior);
		}
		#endregion

		#region Private Methods
		/// <summary>Hands the connection, the transaction and the parameters' values on to the
		/// SQLite command.</summary>
		private SqliteCommand PrepareInnerCommand()
		{
			if (m_Connection == null)
			{
				throw new InvalidOperationException("Connection property has not been initialized.");
			}

			m_Command.Connection = m_Connection.Inner;
			m_Command.Transaction = (SqliteTransaction)m_Transaction;
			m_Command.Parameters.Clear();

			foreach (SqlCeParameter parameter in m_Parameters)
			{
				SqliteParameter sqliteParameter = new SqliteParameter(parameter.ParameterName, parameter.DbType);
				sqliteParameter.Value = (parameter.Value == null) ? DBNull.Value : parameter.Value;
				m_Command.Parameters.Add(sqliteParameter);
			}

			return m_Command;
		}
		#endregion
	}
}
