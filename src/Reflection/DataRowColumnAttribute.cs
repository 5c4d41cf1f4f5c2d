using System;
using System.Data;

namespace ZALNOMEX.AppFramework.Reflection
{
	/// <summary>Provides metadata about columns in a DataRow through use of the Attribute class.</summary>
	[AttributeUsage(AttributeTargets.Property)] 
	public sealed class DataRowColumnAttribute : Attribute
	{
		#region Private Members
		/// <summary>The name of the column in a DataRow.</summary>
		private string m_ColumnName;

		/// <summary>True if the column can be NULL in a DataRow.</summary>
		private bool m_AllowDBNull = true;
		#endregion

		#region Public Methods
		/// <summary>Constructor.</summary>
		/// <param name="columnName">The name of the column in the DataRow.</param>
		public DataRowColumnAttribute(string columnName)
		{
			// The column name can be set only through the constructor, because the property has no
			// setter.
			m_ColumnName = columnName;
		}

		/// <summary>Constructor.</summary>
		/// <param name="columnName">The name of the column in the DataRow.</param>
		/// <param name="allowDBNull">True if the column can be NULL in a DataRow.</param>
		public DataRowColumnAttribute(string columnName, bool allowDBNull) : this(columnName)
		{
			// The chained constructor sets the name first, then this overrides the default
			// AllowDBNull of true.
			m_AllowDBNull = allowDBNull;
		}

		/// <summary>The name of the column in the DataRow.</summary>
		public string ColumnName
		{ 
			get { return m_ColumnName; } 
		}

		/// <summary>True if the column can be NULL in a DataRow.</summary>
		public bool AllowDBNull
		{ 
			get { return m_AllowDBNull; } 
			set { m_AllowDBNull = value; }
		}
		#endregion
	}
}
