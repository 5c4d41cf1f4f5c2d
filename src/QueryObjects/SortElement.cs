namespace ZALNOMEX.AppFramework.QueryObjects
{
	using System;
	using System.Text;
	using ZALNOMEX.AppFramework.Reflection;

	#region SortElement class

	/// <summary>
	/// Represents a single sort instruction. Used by SqlSorter
	/// to build a collection of sort instructions for a query.
	/// </summary>
	[Serializable]
	public class SortElement
	{
		private SortDirection m_Direction;
		private CompareAs m_CompareAs;

		/// <summary>
		/// Constructor used for typical sort situations.
		/// The direction will be set to Ascending.
		/// </summary>
		/// <param name="column">
		/// Column and DataType to sort by. This value
		/// is also used to determine the parameter attributes.
		/// </param>
		public SortElement(Enum column) : this (column, SortDirection.Ascending)
		{
		}

		/// <summary>
		/// Both names start as String.Empty so the default constructor, and a column without a
		/// DatabaseColumnAttribute, leave them empty rather than null.
		/// </summary>
		string m_TableName = String.Empty;
		string m_ColumnName = String.Empty;

		/// <summary>
		/// Constructor used for typical sort situations.
		/// </summary>
		/// <param name="column">
		/// Column and DataType to sort by. This value
		/// is also used to determine the parameter attributes.
		/// </param>
		/// <param name="direction">
		/// Ascending or Descending sort direction.
		/// </param>
		public SortElement(Enum column, SortDirection direction)
		{
			// Column and table names come from the attribute on the enum member, not from the enum
			// name itself.
			DatabaseColumnAttribute info = DatabaseColumnAttribute.GetColumnAttribute(column);

			// Without the attribute both names stay empty; the element is still built and sorts
			// Ascending or as given.
			if (info != null)
			{
				m_ColumnName = info.ColumnName;
				m_TableName = SqlQueryElement.GetTableNameFromAttribute(column);
			}

			m_Direction = direction;
		}

		/// <summary>
		/// Constructor used for dealing with complicated sort expressions.
		/// </summary>
		/// <param name="compareMethod">
		/// CompareAs.Expression - If you have a complex expression or an alias.
		/// </param>
		/// <param name="expression">
		/// The sort expression.
		/// </param>
		/// <param name="direction">
		/// Ascending or Descending sort direction.
		/// </param>
		/// <example>
		/// SortElement mySorter = new SortElement(CompareAs.Expression, "MAX(UserID)", SortDirection.Ascending);
		/// </example>
		public SortElement(CompareAs compareMethod, string expression, SortDirection direction)
		{
			m_CompareAs = compareMethod;
			// For expressions ColumnName holds the whole expression text, such as "MAX(UserID)",
			// and TableName stays empty.
			m_ColumnName = expression;
			m_Direction = direction;
		}

		/// <summary>
		/// Constructor used for dealing with expressions.
		/// The comparison type will be set to Expression.
		/// </summary>
		/// <param name="expression">
		/// The expression text.
		/// </param>
		/// <param name="direction">
		/// Ascending or Descending sort direction.
		/// </param>
		public SortElement(string expression, SortDirection direction) : this(CompareAs.Expression, expression, direction)
		{
		}

		/// <summary>
		/// Constructor used for dealing with expressions.
		/// The comparison type will be set to Expression.
		/// The direction will be set to Ascending.
		/// </summary>
		/// <param name="expression">
		/// The expression text.
		/// </param>
		public SortElement(string expression) : this(CompareAs.Expression, expression, SortDirection.Ascending)
		{
		}

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SortElement()
		{
		}

		/// <summary>
		/// Table name that this condition acts on.
		/// </summary>
		public virtual string TableName
		{
			get 
			{
				return m_TableName;
			}
			set 
			{
				m_TableName = value;
			}
		}

		/// <summary>
		/// Column name that this condition acts on.
		/// </summary>
		public virtual string ColumnName
		{
			get 
			{
				return m_ColumnName;
			}
			set 
			{
				m_ColumnName = value;
			}
		}

		/// <summary>
		/// Direction to sory by.
		/// </summary>
		public virtual SortDirection Direction
		{
			get 
			{
				return m_Direction;
			}
			set 
			{
				m_Direction = value;
			}
		}

		/// <summary>
		/// How to treat the expression.
		/// </summary>
		public virtual CompareAs CompareAs
		{
			get 
			{
				return m_CompareAs;
			}
			set 
			{
				m_CompareAs = value;
			}
		}

		/// <summary>
		/// Return the statements for a order clause.
		/// </summary>
		/// <param name="builder">
		/// IQueryBuilder implementation used for this query.
		/// </param>
		/// <param name="queryText">
		/// StringBuilder that contains the query text.
		/// </param>
		public virtual void GetQueryText(IQueryBuilder builder, StringBuilder queryText)
		{
			// Literal is qualified and quoted by the builder, e.g. "[Orders].[OrderDate]" with
			// SqlServerQueryBuilder; Expression is appended exactly as given.
			switch (m_CompareAs)
			{
				case CompareAs.Literal:
					queryText.Append(builder.GetTableName(m_TableName));
					queryText.Append(".");
					queryText.Append(builder.GetColumnName(m_ColumnName));
					break;
				case CompareAs.Expression:
					queryText.Append(m_ColumnName);
					break;
				default:
					// Throws before anything for this element has been appended.
					throw new ArgumentOutOfRangeException("compareMethod", m_CompareAs, "Unknown CompareAs value");
			}

			// A bad direction throws after the column text is already in queryText. Result
			// example: "[Orders].[OrderDate] DESC".
			queryText.Append(" ");
			switch (m_Direction)
			{
				case SortDirection.Ascending:
					queryText.Append("ASC");
					break;
				case SortDirection.Descending:
					queryText.Append("DESC");
					break;
				default:
					throw new ArgumentOutOfRangeException("SortDirection", m_Direction, "Unknown SortDirection: " + m_Direction.ToString());
			}
		}
	}

	#endregion
}
