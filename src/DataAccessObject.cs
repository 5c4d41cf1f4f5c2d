using System;
using System.ComponentModel;
using ZALNOMEX.AppFramework.Data;

namespace ZALNOMEX.AppFramework
{
	#region Class: DataAccessObject
	/// <summary>DataAccessObject can be used to provide data access to one or 
	/// more database tables.</summary>
	/// <remarks>DataAccessObject provides a base class.  Create classes that
	/// inherit from DataAccessObject that define custom queries that wrap data 
	/// access dataTable devices such as stored procedures, or provide data manipulation 
	/// language commands such as SELECT, INSERT, UPDATE, and DELETE statements to 
	/// populate a dataTable object.  The classes that derive from DataAccessObject 
	/// implement methods that access the database and return a dataTable with the 
	/// results.</remarks>
	public class DataAccessObject : System.ComponentModel.Component
	{
		/// <summary>
		/// Holds a connection supplied from outside. This class neither creates nor disposes it.
		/// </summary>
		private DatabaseConnection m_DatabaseConnection;

		/// <summary>Object constructor.</summary>
		public DataAccessObject()
		{
		}

		#region Public Properties
		
		/// <summary>The Database Connection the DataAccessObject uses for any transactions.</summary>
		[Browsable( false ),
		DefaultValue(null)] 
		public DatabaseConnection DbConnection
		{
			get 
			{ 
				return m_DatabaseConnection; 
			}
			set 
			{ 
				m_DatabaseConnection = value; 
			}
		}
		#endregion

		/// <summary>Uses an existing database connection in the current Data Access Object.</summary>
		/// <param name="dbConnection">A DatabaseConnection object to be used in transactional scenarios.</param>
		/// <returns><b>true</b> if successful, <b>false</b> if not.</returns>
		public bool UseConnectionAndTransaction(DatabaseConnection dbConnection)
		{
			// When Transactional scenarios arise
			m_DatabaseConnection = dbConnection;
			// Always returns true. The connection is stored without any check, so null is accepted
			// and replaces the current one.
			return(true);
		}
	}
	#endregion
}
