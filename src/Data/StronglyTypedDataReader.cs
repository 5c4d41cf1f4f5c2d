/*
 * Abstract IDataReader base whose subclass supplies Connection and CommandSelect and then calls
 * OpenReader. OpenReader opens the connection, executes the command, keeps the resulting reader as
 * both DataReader and DataRecord, and finally asks the subclass to capture column ordinals. Every
 * cursor member forwards to DataReader and every field accessor to DataRecord, so these fields are
 * null until OpenReader has run. Dispose releases the reader and closes the connection if it is
 * still open.
 */
namespace ZALNOMEX.AppFramework.Data
{
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Collections;

	/// <summary>
	/// Base class for generated strongly-typed data readers.
	/// </summary>
	public abstract class StronglyTypedDataReader : IDataReader
	{
		private IDbConnection m_Connection;
		private IDbCommand m_CommandSelect;
		private IDataReader m_DataReader;
		/// <summary>
		/// After OpenReader this refers to the same object as m_DataReader; a subclass can replace
		/// it through DataRecord to redirect every field accessor.
		/// </summary>
		private IDataRecord m_DataRecord;

		protected StronglyTypedDataReader()
		{
		}

		protected IDbConnection Connection
		{
			get
			{
				return this.m_Connection;
			}
			set
			{
				this.m_Connection = value;
			}
		}

		protected IDbCommand CommandSelect
		{
			get
			{
				return this.m_CommandSelect;
			}
			set
			{
				this.m_CommandSelect = value;
			}
		}

		protected IDataReader DataReader
		{
			get
			{
				return this.m_DataReader;
			}
			set
			{
				this.m_DataReader = value;
			}
		}

		protected IDataRecord DataRecord
		{
			get
			{
				return this.m_DataRecord;
			}
			set
			{
				this.m_DataRecord = value;
			}
		}

		protected bool OpenReader()
		{
			this.m_Connection.Open();
			// CloseConnection makes closing the reader also close the connection opened on the
			// line above; if the command fails, the connection is closed here instead.
			try
			{
				this.m_DataReader = this.m_CommandSelect.ExecuteReader(CommandBehavior.CloseConnection);
			}
			catch
			{
				this.m_Connection.Close();
				throw;
			}
			// Field reads such as GetInt32 and the indexers go through this field rather than
			// m_DataReader.
			this.m_DataRecord = this.m_DataReader;
			// Runs only after the reader exists, so the subclass can resolve column positions
			// against the live result set.
			this.SetColumnOrdinals();
			// Always true; failures surface as exceptions instead.
			return true;
		}

		/// <summary>
		/// Called once per OpenReader, after the reader is assigned.
		/// </summary>
		protected abstract void SetColumnOrdinals();

		public void Close()
		{
			// A second Close on an already closed reader does nothing.
			if (!this.m_DataReader.IsClosed)
			{
				// The command is cancelled before the reader closes, so the provider need not read
				// the remaining rows first.
				this.m_CommandSelect.Cancel();

				this.m_DataReader.Close();
			}
		}

		public DataTable GetSchemaTable()
		{
			return this.m_DataReader.GetSchemaTable();
		}

		public bool NextResult()
		{
			return this.m_DataReader.NextResult();
		}

		public bool Read()
		{
			return this.m_DataReader.Read();
		}

		public int Depth
		{
			get 
			{
				return this.m_DataReader.Depth;
			}
		}

		public bool IsClosed
		{
			get
			{
				return this.m_DataReader.IsClosed;
			}
		}

		public int RecordsAffected
		{
			get
			{
				return this.m_DataReader.RecordsAffected;
			}
		}

		public bool GetBoolean(int i)
		{
			return this.m_DataRecord.GetBoolean(i);
		}

		public byte GetByte(int i)
		{
			return this.m_DataRecord.GetByte(i);
		}

		public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferoffset, int length)
		{
			return this.m_DataRecord.GetBytes(i, fieldOffset, buffer, bufferoffset, length);
		}

		public char GetChar(int i)
		{
			return this.m_DataRecord.GetChar(i);
		}

		public long GetChars(int i, long fieldoffset, char[] buffer, int bufferoffset, int length)
		{
			return this.m_DataRecord.GetChars(i, fieldoffset, buffer, bufferoffset, length);
		}

		public IDataReader GetData(int i)
		{
			return this.m_DataRecord.GetData(i);
		}

		public string GetDataTypeName(int i)
		{
			return this.m_DataRecord.GetDataTypeName(i);
		}

		public DateTime GetDateTime(int i)
		{
			return this.m_DataRecord.GetDateTime(i);
		}

		public decimal GetDecimal(int i)
		{
			return this.m_DataRecord.GetDecimal(i);
		}

		public double GetDouble(int i)
		{
			return this.m_DataRecord.GetDouble(i);
		}

		public Type GetFieldType(int i)
		{
			return this.m_DataRecord.GetFieldType(i);
		}

		public float GetFloat(int i)
		{
			return this.m_DataRecord.GetFloat(i);
		}

		public Guid GetGuid(int i)
		{
			return this.m_DataRecord.GetGuid(i);
		}

		public short GetInt16(int i)
		{
			return this.m_DataRecord.GetInt16(i);
		}

		public int GetInt32(int i)
		{
			return this.m_DataRecord.GetInt32(i);
		}

		public long GetInt64(int i)
		{
			return this.m_DataRecord.GetInt64(i);
		}

		public string GetName(int i)
		{
			return this.m_DataRecord.GetName(i);
		}

		public int GetOrdinal(string name)
		{
			return this.m_DataRecord.GetOrdinal(name);
		}

		public string GetString(int i)
		{
			return this.m_DataRecord.GetString(i);
		}

		public object GetValue(int i)
		{
			return this.m_DataRecord.GetValue(i);
		}

		public int GetValues(object[] values)
		{
			return this.m_DataRecord.GetValues(values);
		}

		public bool IsDBNull(int i)
		{
			return this.m_DataRecord.IsDBNull(i);
		}

		public int FieldCount
		{
			get
			{
				return this.m_DataRecord.FieldCount;
			}
		}

		public object this[string name]
		{
			get
			{
				return this.m_DataRecord[name];
			}
		}

		public object this[int i]
		{
			get
			{
				return this.m_DataRecord[i];
			}
		}

		public IEnumerator GetEnumerator()
		{
			// Passing true makes the enumerator close this reader once enumeration reaches the
			// end.
			return new DbEnumerator(this, true);
		}

		public void Dispose()
		{
			// The null check lets Dispose run even when OpenReader never created a reader.
			if (this.m_DataReader != null)
				this.m_DataReader.Dispose();

			// Closing the reader normally closes the connection through CloseConnection already;
			// this check covers a connection left open some other way.
			if (this.m_Connection.State == ConnectionState.Open)
				this.m_Connection.Close();
		}
	}
}
