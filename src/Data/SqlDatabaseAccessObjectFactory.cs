using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace ZALNOMEX.AppFramework.Data
{
	#region Class: SqlDatabaseAccessObjectFactory

	/// <summary>Creates SqlDatabaseAccessObjects to access an MS SQL Server database.</summary>
	public class SqlDatabaseAccessObjectFactory : DatabaseAccessObjectFactory
	{
		#region Public Methods

		/// <summary>Constructor.  </summary>
		public SqlDatabaseAccessObjectFactory() : base()
		{
		}

		/// <summary>Constructor with an SQL connection string.</summary>
		/// <param name="connectString">SQL connection string.</param>
		public SqlDatabaseAccessObjectFactory(string connectString) : base(connectString)
		{
		}
		
		/// <summary>Creates a SqlConnection object.</summary>
		public override IDbConnection CreateConnection()
		{
			// Each connection uses the factory's current ConnectionString.
			return(new SqlConnection(base.ConnectionString));
		}

		/// <summary>Creates a SqlDataAdapter.</summary>
		public override IDbDataAdapter CreateDataAdapter()
		{
			return(new SqlDataAdapter());
		}

		/// <summary>Creates a SqlCommand object.</summary>
		public override IDbCommand CreateCommand()
		{
			IDbCommand command = new SqlCommand();
			// Every command gets the factory-wide timeout. A caller that needs a different one
			// must set it afterwards.
			command.CommandTimeout = base.CommandTimeout;
			return(command);
		}

		/// <summary>Creates a SqlParameter.</summary>
		public override IDataParameter CreateCommandParameter( string parameterNameNew, System.Enum dataType, int paramMaxSize, object value)
		{
			// Get the parameter name, size, type.
			SqlParameter parameter = new SqlParameter();
			parameter.ParameterName = parameterNameNew;			

			// A size of zero or less leaves the provider default in place.
			if ( paramMaxSize > 0 )
				parameter.Size  = paramMaxSize;
			
			// A SqlDbType is applied directly, and a DbType is also accepted. Any other enum type,
			// including an OleDbType, throws ArgumentException.
			if( dataType is SqlDbType )
				parameter.SqlDbType = (SqlDbType) dataType;
			else if( dataType is DbType )
				parameter.DbType = (DbType) dataType;
			else
				throw new System.ArgumentException( "dataType is of an unknown Type: " + dataType.GetType().Name, "dataType" );

			// Set the value
			parameter.Value = value  ;
			return(parameter);
		}

		/// <summary>Creates a SqlParameter.</summary>
		public override IDataParameter CreateCommandParameter( string parameterNameNew, string sourceColumnName, System.Enum dataType, int paramMaxSize, DataRowVersion sourceRowVersion)
		{
			// Get the parameter name, size, type.
			SqlParameter parameter = new SqlParameter();
			parameter.ParameterName = parameterNameNew;			

			if ( paramMaxSize > 0 )
				parameter.Size  = paramMaxSize;
			
			if( dataType is SqlDbType )
				parameter.SqlDbType = (SqlDbType) dataType;
			else if( dataType is DbType )
				parameter.DbType = (DbType) dataType;
			else
				throw new System.ArgumentException( "dataType is of an unknown Type: " + dataType.GetType().Name, "dataType" );


			// Column info
			parameter.SourceColumn = sourceColumnName;
			// SourceColumn and SourceVersion let a data adapter fill the parameter from a row
			// during Update. No Value is set here.
			parameter.SourceVersion = sourceRowVersion;

			return(parameter);
		}
		#endregion
	}

	#endregion
}
