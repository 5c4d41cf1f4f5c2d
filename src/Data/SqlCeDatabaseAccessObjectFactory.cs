using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.SqlTypes;
using System.Data.Common;

namespace ZALNOMEX.AppFramework.Data
{
	/// <summary>
	/// Provides methods to query a database table and return results 
	/// in either a DataSet or through a DataReader.  This class provides 
	/// methods for SQL CE database access, which does not provide support for command timeout.
	/// </summary>
	public class SqlCeDatabaseAccessObjectFactory : DatabaseAccessObjectFactory
	{
		/// <summary>
		/// Creates a new instance of this class for SQL Server CE.
		/// </summary>
		public SqlCeDatabaseAccessObjectFactory()
		{
			// Setting this flag stops callers from applying a command timeout, which this provider
			// does not support.
			m_SupportsCommandTimeout = false; //The SQL CE database provider does not support command timeout.
		}

		/// <summary>
		/// Creates a new instance of this class for SQL Server CE.
		/// </summary>
		public SqlCeDatabaseAccessObjectFactory(string connectString) : base(connectString)
		{
			m_SupportsCommandTimeout = false; //The SQL CE database provider does not support command timeout.
		}
		
		/// <summary>
		/// Creates a new Connection Interface for the SQL Server CE .NET provider.
		/// </summary>
		/// <returns>Returns a new Connection Interface (IDbConnection).</returns>
		public override IDbConnection CreateConnection()
		{
			// Each call returns a new connection that is not yet open. The caller owns it and must
			// dispose it.
			return new SqlCeConnection(this.ConnectionString);
		}

		/// <summary>
		/// Creates a new Data Adapter Interface for the SQL Server CE .NET provider.
		/// </summary>
		/// <returns>Returns a new Data Adapter Interface (IDbDataAdapter).</returns>
		public override IDbDataAdapter CreateDataAdapter()
		{
			return new SqlCeDataAdapter();
		}

		/// <summary>
		/// Creates a new Command Interface for the SQL Server CE .NET provider.
		/// </summary>
		/// <returns>Returns a new Command Interface (IDbCommand).</returns>
		public override IDbCommand CreateCommand()
		{
			return new SqlCeCommand();
		}

		/// <summary>
		/// Creates a new Command Parameter Interface for the SQL Server CE .NET provider.
		/// </summary>
		/// <param name="parameterNameNew">The name of the parameter (ie. "@Column1").</param>
		/// <param name="dataType"></param>
		/// <param name="paramMaxSize">If 0, uses the default size of the underlying SqlDbType object.</param>
		/// <param name="value">The value of the parameter.</param>
		/// <returns>Returns a new Command Parameter Interface (IDataParameter).</returns>
		public override IDataParameter CreateCommandParameter(string parameterNameNew, Enum dataType, int paramMaxSize, Object value)
		{
			SqlCeParameter param = new SqlCeParameter();
			param.ParameterName = parameterNameNew;
			// A size of zero or less leaves the provider's default size unchanged.
			if(paramMaxSize > 0) //If there is a parameter size, set it
			{
				param.Size = paramMaxSize;
			}
			// Accepts either SqlDbType or DbType. Any other enum throws ArgumentException. A null
			// dataType fails on the GetType call in the message rather than with the intended
			// exception.
			if(dataType is SqlDbType)
			{
				param.SqlDbType = (SqlDbType)dataType;
			}
			else if(dataType is System.Data.DbType)
			{
				param.DbType = (DbType)dataType;
			}
			else
			{
				throw new ArgumentException(@"dataType is of an unknown Type: " + dataType.GetType().Name, @"dataType");
			}
			param.Value = value;
			return param;
		}

		/// <summary>
		/// Creates a new Command Parameter Interface for the SQL Server CE .NET provider
		/// </summary>
		/// <param name="parameterNameNew">The name of the parameter (ie. "@Column1").</param>
		/// <param name="sourceColumnName">The name of the source column the parameter will be representing.</param>
		/// <param name="dataType"></param>
		/// <param name="paramMaxSize">If 0, uses the default size of the underlying SqlDbType object.</param>
		/// <param name="sourceRowVersion">The DataRow version of the parameter.</param>
		/// <returns>Returns a new Command Parameter Interface (IDataParameter).</returns>
		public override IDataParameter CreateCommandParameter(string parameterNameNew, string sourceColumnName, Enum dataType, int paramMaxSize, DataRowVersion sourceRowVersion)
		{
			// This overload is for data adapter commands. It takes its value from the source
			// column of the given row version instead of holding a value of its own.
			SqlCeParameter param = new SqlCeParameter();
			param.ParameterName = parameterNameNew;
			if(paramMaxSize > 0) //If there is a parameter size, set it
			{
				param.Size = paramMaxSize;
			}
			if(dataType is SqlDbType)
			{
				param.SqlDbType = (SqlDbType)dataType;
			}
			else if(dataType is System.Data.DbType)
			{
				param.DbType = (DbType)dataType;
			}
			else
			{
				throw new ArgumentException(@"dataType is of an unknown Type: " + dataType.GetType().Name, @"dataType");
			}
			param.SourceColumn = sourceColumnName;
			param.SourceVersion = sourceRowVersion;
			return param;
		}

	} //End class
} //End namespace
