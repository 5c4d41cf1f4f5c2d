using System;
using System.Data;
using System.Reflection;

namespace ZALNOMEX.AppFramework.Reflection
{
	/// <summary>Provides metadata about a database column through use of the Attribute class.</summary>
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class DatabaseColumnAttribute : Attribute
	{
		#region Private Members
		/// <summary>A DbType of the column in the database.</summary>
		private DbType m_DataType;

		/// <summary>The name of the column in the database.</summary>
		private string m_ColumnName;

		/// <summary>The length of the column in the database.</summary>
		private int m_Length = -1;

		/// <summary>True if the column can be NULL in the database.</summary>
		private bool m_AllowDBNull = true;
		#endregion

		#region Public Methods
		/// <summary>Constructor.</summary>
		public DatabaseColumnAttribute()
		{
			// The column name defaults to an empty string rather than null.
			m_ColumnName = string.Empty;
		}

		/// <summary>Constructor.</summary>
		/// <param name="columnName">The name of the column in the database.</param>
		public DatabaseColumnAttribute(string columnName)
		{
			m_ColumnName = columnName;
		}

		/// <summary>Constructor.</summary>
		/// <param name="columnName">The name of the column in the database.</param>
		/// <param name="dataType">The DbType of the column in the database.</param>
		public DatabaseColumnAttribute(string columnName, DbType dataType)
		{
			m_ColumnName = columnName;
			// When no type is given, DataType stays at DbType's zero value, AnsiString.
			m_DataType = dataType;
		}

		/// <summary>Constructor.</summary>
		/// <param name="columnName">The name of the column in the database.</param>
		/// <param name="dataType">The DbType of the column in the database.</param>
		/// <param name="allowDBNull">True if the column can be NULL in the database.</param>
		public DatabaseColumnAttribute(string columnName, DbType dataType, bool allowDBNull)
		{
			m_ColumnName = columnName;
			m_DataType = dataType;
			// AllowDBNull stays true unless one of the overloads that take it is used.
			m_AllowDBNull = allowDBNull;
		}

		/// <summary>Constructor.</summary>
		/// <param name="columnName">The name of the column in the database.</param>
		/// <param name="dataType">The DbType of the column in the database.</param>
		/// <param name="length">The length of the column in the database.</param>
		public DatabaseColumnAttribute(string columnName, DbType dataType, int length)
		{
			m_ColumnName = columnName;
			m_DataType = dataType;
			// When no length is given, Length stays -1 to mark it as unspecified.
			m_Length = length;
		}

		/// <summary>Constructor.</summary>
		/// <param name="columnName">The name of the column in the database.</param>
		/// <param name="dataType">The DbType of the column in the database.</param>
		/// <param name="length">The length of the column in the database.</param>
		/// <param name="allowDBNull">True if the column can be NULL in the database.</param>
		public DatabaseColumnAttribute(string columnName, DbType dataType, int length, bool allowDBNull)
		{
			m_ColumnName = columnName;
			m_DataType = dataType;
			m_Length = length;
			m_AllowDBNull = allowDBNull;
		}

		/// <summary>The name of the column in the database.</summary>
		public string ColumnName
		{
			get { return m_ColumnName; }
			set { m_ColumnName = value; }
		}

		/// <summary>A DbType of the column in the database.</summary>
		public DbType DataType
		{ 
			get { return m_DataType; } 
			set	{ m_DataType = value; }
		}

		/// <summary>The length of the column in the database.</summary>
		public int Length
		{ 
			get { return m_Length; } 
			set { m_Length = value; }
		}

		/// <summary>True if the column can be NULL in the database.</summary>
		public bool AllowDBNull
		{ 
			get { return (m_AllowDBNull); } 
			set { m_AllowDBNull = value; }
		}
		#endregion

		/// <summary>Returns the database column attribute info for the specified column of a type.</summary>
		/// <param name="column">The database column or value in a type.</param>
		/// <returns>The DatabaseColumnAttribute of the column specified in the type specified.</returns>
		public static DatabaseColumnAttribute GetColumnAttribute(Enum column)
		{
			// Get the type of the column, e.g. Books.Author
			Type type = column.GetType();

			// Get the actual enum value, e.g. Author
			FieldInfo fieldInfo = type.GetField(column.ToString());
			
			// Get attribute info
			Object []attribs = fieldInfo.GetCustomAttributes(typeof(DatabaseColumnAttribute), false);

			// Return column attribute, if it exists
			if (attribs.Length > 0 )
			{
				// The attribute is not marked AllowMultiple, so there is at most one. An enum
				// field without it makes this method return null.
				return attribs[0] as DatabaseColumnAttribute;
			}

			// Column not found in type.
			return null;
		}
	}
}
