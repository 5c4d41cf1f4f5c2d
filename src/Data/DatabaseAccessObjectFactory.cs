/*
 * Abstract factory that provider-specific subclasses extend to create ADO.NET connections,
 * commands, data adapters and parameters through the provider-neutral System.Data interfaces.
 * Subclasses supply the parameterless creators and the two full CreateCommandParameter overloads,
 * and the virtual helpers here build on them. A command from CreateCommand(cmdType) already
 * carries the shared CommandTimeout and command type, and the connection-taking overloads then
 * attach a connection, plus a transaction when given a DatabaseConnection. The shorter parameter
 * overloads all funnel into the abstract ones, filling in PARAM_MAX_SIZE_DEFAULT and
 * DataRowVersion.Current where a caller leaves them out.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace ZALNOMEX.AppFramework.Data
{
	/// <summary>
	/// This is the base class interface that defines the basic commands and objects to create for database access objects.
	/// </summary>
	public abstract class DatabaseAccessObjectFactory
	{
		protected DatabaseAccessObjectFactory(string connectString)
		{
			// Nothing in this class reads the stored string: CreateConnection(string) uses only
			// its argument, so callers pass ConnectionString themselves when they want it.
			m_ConnectionString=connectString;
		}
		protected DatabaseAccessObjectFactory()
		{
		}

		public string ConnectionString
		{
			get	{ return m_ConnectionString; }
			set	{ m_ConnectionString=value;	}
		}

		string m_ConnectionString = string.Empty;
		/// <summary>
		/// Subclasses set this to false when their commands must not receive a timeout, and
		/// CreateCommand(cmdType) then skips the assignment entirely.
		/// </summary>
		protected bool m_SupportsCommandTimeout = true;
		public int CommandTimeout
		{
			get { return m_CommandTimeout; }
			set { m_CommandTimeout = value; }
		}
		/// <summary>
		/// Copied onto each command made through CreateCommand(cmdType), and
		/// IDbCommand.CommandTimeout counts seconds; a later change affects only commands created
		/// afterwards.
		/// </summary>
		private int m_CommandTimeout = 30;

		//Methods
		public virtual IDbConnection CreateConnection(string connectString)
		{
			// Built from the subclass's parameterless creator, so each provider implements only
			// one connection factory method.
			IDbConnection connection = CreateConnection();
			connection.ConnectionString = connectString;
			return connection;
		}

		public abstract IDbConnection CreateConnection();
		public abstract IDbDataAdapter CreateDataAdapter();
		
		public virtual IDbCommand CreateCommand(CommandType cmdType)
		{
			IDbCommand command = CreateCommand();
			if (m_SupportsCommandTimeout)
			{	
				// A provider that throws NotSupportedException for the timeout still gets its
				// command back, keeping its own default timeout.
				try
				{
					command.CommandTimeout = m_CommandTimeout;
				}
				catch (NotSupportedException)
				{
				}
			}
			command.CommandType = cmdType;
			return command;
		}
		public abstract IDbCommand CreateCommand();

		public virtual IDbCommand CreateCommand(DatabaseConnection dbConnection, CommandType cmdType)
		{
			// Going through CreateCommand(cmdType) sets timeout and type first; copying the
			// transaction lets the command run inside whatever transaction the DatabaseConnection
			// holds.
			IDbCommand command = CreateCommand(cmdType);
			command.Connection = dbConnection.Connection;
			command.Transaction = dbConnection.Transaction;
			return command;
		}
		public virtual IDbCommand CreateCommand(IDbConnection connection, CommandType cmdType)
		{
			IDbCommand command = CreateCommand(cmdType);
			command.Connection = connection;
			return command;
		}
		/// <summary>
		/// Passed when a caller gives no size; how -1 is interpreted is left to the subclass
		/// overloads that receive it.
		/// </summary>
		protected const int PARAM_MAX_SIZE_DEFAULT = -1;

		public virtual IDataParameter CreateCommandParameter(string parameterNameNew, Enum dataType, object value)
		{
			return this.CreateCommandParameter(parameterNameNew, dataType, PARAM_MAX_SIZE_DEFAULT, value);
		}
		public IDataParameter CreateCommandParameter(string parameterNameNew, string sourceColumnName, Enum dataType)
		{
			return this.CreateCommandParameter(parameterNameNew, sourceColumnName, dataType, PARAM_MAX_SIZE_DEFAULT, DataRowVersion.Current);
		}
		public IDataParameter CreateCommandParameter(string parameterNameNew, string sourceColumnName, Enum dataType, int paramMaxSize)
		{
			return this.CreateCommandParameter(parameterNameNew, sourceColumnName, dataType, paramMaxSize, DataRowVersion.Current);
		}
		public virtual IDataParameter CreateCommandParameter(string parameterNameNew, string sourceColumnName, Enum dataType, DataRowVersion sourceRowVersion)
		{
			return this.CreateCommandParameter(parameterNameNew, sourceColumnName, dataType, PARAM_MAX_SIZE_DEFAULT, sourceRowVersion);
		}
		/// <summary>
		/// dataType is typed as Enum, so any provider's own type enumeration can be passed to these
		/// two overloads.
		/// </summary>
		public abstract IDataParameter CreateCommandParameter(string parameterNameNew, Enum dataType, int paramMaxSize, object value);
		public abstract IDataParameter CreateCommandParameter(string parameterNameNew, string sourceColumnName, Enum dataType, int paramMaxSize, DataRowVersion sourceRowVersion);
	}
}
