using System;
using System.Data;

namespace ZALNOMEX.AppFramework.Data
{
	/// <summary>
	/// Wraps a connection that is shared by nested callers; Open/Close and Begin/Commit/Rollback
	/// calls must pair, and only the outermost pair touches the database.
	/// </summary>
	public class DatabaseConnection: IDisposable
	{
		private IDbConnection m_Connection;
		private IDbTransaction m_Transaction;
		private IsolationLevel m_IsolationLevel = IsolationLevel.ReadCommitted;
		private int m_OpenCount = 0;
		private bool m_BeginTransactionOnOpen = false;
		private int m_TransactionCount = 0;
		private int m_CommitCount = 0;
		private int m_RollbackCount = 0;
		private bool m_IsDisposed = false;

		public DatabaseConnection()
		{}

		public DatabaseConnection(IsolationLevel isolationLevel)
		{
			m_IsolationLevel = isolationLevel;
		}

        public DatabaseConnection(IDbConnection connection)
        {
            m_Connection = connection;
        }

		public IDbConnection Connection
		{
			get{return m_Connection;}
			set{m_Connection = value;}
		}

		public IDbTransaction Transaction
		{
			get{return m_Transaction;}
			set{m_Transaction = value;}
		}

		///<summary>
		/// This method is not intended to be called directly.
		/// It is called by the "Dispose()" method.
		///</summary>
		///<param name="disposing">If set to true, it will close the connection.</param>
		protected void Dispose(bool disposing)
		{
			if(!m_IsDisposed)
			{
				if(disposing)
				{
					if(m_Connection != null && m_Connection.State == ConnectionState.Open)
					{
						m_Connection.Close();
					}
				}

				//This is called regardless of whether or our disposing or not
				if(m_Connection != null)
				{
					m_Connection.Dispose();
				}

				m_IsDisposed = true;
			}
		}

		///<summary>
		/// Calls "Dispose(true)" to close the connection.
		///</summary>
		public virtual void Dispose()
		{
			Dispose(true);

			//This object will be cleaned up by the Dispose method.
			// Therefore, you should call GC.SupressFinalize to
			// take this object off the finalization queue
			// and prevent finalization code for this object
			// from executing a second time.
			GC.SuppressFinalize(this);
		}

		private void EndTransaction()
		{
			// Only the outermost commit or rollback ends the database transaction; any rollback at
			// an inner level makes the whole transaction roll back.
			if(m_TransactionCount == 0)
			{	
				if(m_RollbackCount == 0)
				{
					m_CommitCount--;
					m_Transaction.Commit();
				}
				else
				{
					m_RollbackCount = 0;

					//Do not let a Rollback exception be thrown.
					try { m_Transaction.Rollback(); }
					catch(Exception) { }
				}
	
				m_Transaction = null;
			}
		}

		public void BeginTransaction(IsolationLevel isolationLevel)
		{
			// Calls to BeginTransaction with an isolation level affect only the first one made.
			if(m_Transaction == null)
			{
				m_IsolationLevel = isolationLevel;
			}
	
			BeginTransaction();
		}

		public void BeginTransaction()
		{
			if(m_Connection != null && m_Connection.State == ConnectionState.Open)
			{
				if(m_Transaction == null)
				{
					m_Transaction = m_Connection.BeginTransaction
						(this.m_IsolationLevel);
				}
			}
			else
			{
				// If the connection is closed, the transaction is deferred until the first Open.
				m_BeginTransactionOnOpen = true;
			}

			m_TransactionCount++;
		}

		public void CommitTransaction()
		{
			m_TransactionCount--;
			m_CommitCount++;
	
			EndTransaction();
		}

		public void RollbackTransaction()
		{
			m_TransactionCount--;
			m_RollbackCount++;

			EndTransaction();
		}

		public void Open()
		{
			// Only the first Open opens the connection; later ones just count the nesting.
			if(m_OpenCount == 0)
			{
				if(m_Connection.State != ConnectionState.Open)
				{
					m_Connection.Open();
				}
				if(m_BeginTransactionOnOpen)
				{
					m_Transaction = m_Connection.BeginTransaction(this.m_IsolationLevel);
					m_BeginTransactionOnOpen = false;
				}
			}

			m_OpenCount++;
		}

		public void Close()
		{
			m_OpenCount--;
			// Closing at the outermost level with a transaction still counted drops it unfinished
			// and forgets it, and the exception is thrown after the close.
			if(m_OpenCount == 0)
			{
				m_Connection.Close();

				if(m_TransactionCount > 0)
				{
					m_Transaction = null;
					m_TransactionCount = 0;
					m_RollbackCount = 0;
					throw new ApplicationException(
						"CommitTransaction() or RollbackTransaction() must be called before calling Close(). The Transaction has been rolled back and the Connection closed.");
				}
			}
		}
	}
}
