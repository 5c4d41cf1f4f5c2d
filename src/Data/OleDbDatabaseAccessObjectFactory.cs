using System;
using System.Data;
using System.Data.OleDb;

namespace ZALNOMEX.AppFramework.Data
{
	#region Class: OleDbDatabaseAccessObjectFactory

	/// <summary>Creates OleDbDatabaseAccessObjects to access a database via the OLE DB interface.</summary>
	public class OleDbDatabaseAccessObjectFactory : DatabaseAccessObjectFactory
	{
		#region Public Methods

		/// <summary>Default constructor.  </summary>
		public OleDbDatabaseAccessObjectFactory() : base()
		{
		}

		/// <summary>Constructor with an OLE DB connection string.</summary>
		/// <param name="connectString">OLE DB connection string.</param>
		public OleDbDatabaseAccessObjectFactory(string connectString) : base(connectString)
		{
		}
		
		/// <summary>Creates an OleDbConnection object.</summary>
		public override IDbConnection CreateConnection()
		{
			// Each connection uses the factory's ConnectionString as it is at the time of the
			// call, so a later change to that string affects only connections created afterwards.
			return(new OleDbConnection(this.ConnectionString));
		}

		/// <summary>Creates an OleDbDataAdapter.</summary>
		public override IDbDataAdapter CreateDataAdapter()
		{
			return(new OleDbDataAdapter());
		}

		/// <summary>Creates an OleDbCommand object.</summary>
		public override IDbCommand CreateCommand()
		{
			IDbCommand command = new OleDbCommand();
			// Every command gets the factory-wide timeout. A caller that needs a different timeout
			// must set it after this method returns.
			command.CommandTimeout = base.CommandTimeout;
			return(command);
		}

		/// <summary>Creates an OleDbParameter.</summary>
		public override IDataParameter CreateCommandParameter( string parameterNameNew, System.Enum dataType, int paramMaxSize, object value)
		{
			// Get the parameter name, size, type.
			OleDbParameter parameter = new OleDbParameter();
			parameter.ParameterName = parameterNameNew;			

			// A size of zero or less leaves Size at the provider default, so variable-length types
			// take their size from the value.
			if ( paramMaxSize > 0 )
				parameter.Size  = paramMaxSize;
			
			// An OleDbType is applied directly, and a DbType is left for the provider to map. Any
			// other enum type is rejected with ArgumentException, so a SqlDbType passed here
			// fails.
			if( dataType is OleDbType )
				parameter.OleDbType = (OleDbType) dataType;
			else if( dataType is DbType )
				parameter.DbType = (DbType) dataType;
			else
				throw new System.ArgumentException( "dataType is of an unknown Type: " + dataType.GetType().Name, "dataType" );

			// Set the value
			parameter.Value = value  ;
			return(parameter);
		}

		/// <summary>Creates an OleDbParameter.</summary>
		public override IDataParameter CreateCommandParameter( string parameterNameNew, string sourceColumnName, System.Enum dataType, int paramMaxSize, DataRowVersion sourceRowVersion)
		{
			// Get the parameter name, size, type.
			OleDbParameter parameter = new OleDbParameter();
			parameter.ParameterName = parameterNameNew;			

			// As in the other overload, only a positive size is applied.
			if ( paramMaxSize > 0 )
				parameter.Size  = paramMaxSize;
			
			if( dataType is OleDbType )
				parameter.OleDbType = (OleDbType) dataType;
			else if( dataType is DbType )
				parameter.DbType = (DbType) dataType;
			else
				throw new System.ArgumentException( "dataType is of an unknown Type: " + dataType.GetType().Name, "dataType" );


			// Column info
			parameter.SourceColumn = sourceColumnName;
			// SourceColumn and SourceVersion let a data adapter fill the parameter from a DataRow
			// during Update. No Value is set here.
			parameter.SourceVersion = sourceRowVersion;

			return(parameter);
		}
		#endregion
	}

	#endregion
}
