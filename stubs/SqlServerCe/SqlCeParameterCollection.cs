// Stand-in for SQL Server Compact's provider (System.Data.SqlServerCe): it hands the database
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
	/// <summary>The parameters of a SqlCeCommand, in the order they were added.</summary>
	public class SqlCeParameterCollection : DbParameterCollection
	{
		#region Private Members
		private ArrayList m_Parameters = new ArrayList();
		#endregion

		#region Public Methods
		/// <summary>Adds a SqlCeParameter.</summary>
		public override int Add(object value)
		{
			return m_Parameters.Add((SqlCeParameter)value);
		}

		/// <summary>Adds each SqlCeParameter of an array.</summary>
		public override void AddRange(Array values)
		{
			foreach (object value in values)
			{
				this.Add(value);
			}
		}

		/// <summary>Removes all parameters.</summary>
		public override void Clear()
		{
			m_Parameters.Clear();
		}

		/// <summary>Tells whether the parameter is in the collection.</summary>
		public override bool Contains(object value)
		{
			return m_Parameters.Contains(value);
		}

		/// <summary>Tells whether a parameter of that name is in the collection.</summary>
		public override bool Contains(string value)
		{
			return this.IndexOf(value) >= 0;
		}

		/// <summary>Copies the parameters into an array.</summary>
		public override void CopyTo(Array array, int index)
		{
			m_Parameters.CopyTo(array, index);
		}

		/// <summary>Enumerates the parameters.</summary>
		public override IEnumerator GetEnumerator()
		{
			return m_Parameters.GetEnumerator();
		}

		/// <summary>Returns the index of the parameter, or -1.</summary>
		public override int IndexOf(object value)
		{
			return m_Parameters.IndexOf(value);
		}

		/// <summary>Returns the index of the parameter of that name, or -1.</summary>
		public override int IndexOf(string parameterName)
		{
			for (int i = 0; i < m_Parameters.Count; i++)
			{
				if (string.Compare(((SqlCeParameter)m_Parameters[i]).ParameterName, parameterName, StringComparison.OrdinalIgnoreCase) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>Inserts a SqlCeParameter at the index.</summary>
		public override void Insert(int index, object value)
		{
			m_Parameters.Insert(index, (SqlCeParameter)value);
		}

		/// <summary>Removes the parameter.</summary>
		public override void Remove(object value)
		{
			m_Parameters.Remove(value);
		}

		/// <summary>Removes the parameter at the index.</summary>
		public override void RemoveAt(int index)
		{
			m_Parameters.RemoveAt(index);
		}

		/// <summary>Removes the parameter of that name.</summary>
		public override void RemoveAt(string parameterName)
		{
			m_Parameters.RemoveAt(this.IndexOf(parameterName));
		}
		#endregion

		#region Public Properties
		/// <summary>Gets the number of parameters.</summary>
		public override int Count
		{
			get { return m_Parameters.Count; }
		}

		/// <summary>Gets the object to lock on.</summary>
		public override object SyncRoot
		{
			get { return m_Parameters.SyncRoot; }
		}
		#endregion

		#region Protected Methods
		/// <summary>Returns the parameter at the index.</summary>
		protected override DbParameter GetParameter(int index)
		{
			return (DbParameter)m_Parameters[index];
		}

		/// <summary>Returns the parameter of that name.</summary>
		protected override DbParameter GetParameter(string parameterName)
		{
			return (DbParameter)m_Parameters[this.IndexOf(parameterName)];
		}

		/// <summary>Replaces the parameter at the index.</summary>
		protected override void SetParameter(int index, DbParameter value)
		{
			m_Parameters[index] = (SqlCeParameter)value;
		}

		/// <summary>Replaces the parameter of that name.</summary>
		protected override void SetParameter(string parameterName, DbParameter value)
		{
			m_Parameters[this.IndexOf(parameterName)] = (SqlCeParameter)value;
		}
		#endregion
	}
}
