// Stand-in for SQL Server Compact's provider (System.Data.SqlServerCe): it hands the database
// work on to SQLite through Mono.Data.Sqlite.
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
	/// <summary>A parameter of a SqlCeCommand; SqlCeCommand hands its value on to SQLite.</summary>
	public class SqlCeParameter : DbParameter
	{
		#region Private Members
		/// <summary>The DbType of each SqlDbType, in the order of that enum, up to Variant.</summary>
		private static readonly DbType[] s_DbTypes = new DbType[]
			{
				DbType.Int64, DbType.Binary, DbType.Boolean, DbType.AnsiStringFixedLength,
				DbType.DateTime, DbType.Decimal, DbType.Double, DbType.Binary, DbType.Int32,
				DbType.Currency, DbType.StringFixedLength, DbType.String, DbType.String,
				DbType.Single, DbType.Guid, DbType.DateTime, DbType.Int16, DbType.Currency,
				DbType.AnsiString, DbType.Binary, DbType.Byte, DbType.Binary, DbType.AnsiString,
				DbType.Object
			};

		private string m_ParameterName = string.Empty;
		// Object lets SQLite take the type from the value until a type is set.
		private DbType m_DbType = DbType.Object;
		private SqlDbType m_SqlDbType = SqlDbType.Variant;
		private ParameterDirection m_Direction = ParameterDirection.Input;
		private bool m_IsNullable;
		private int m_Size;
		private string m_SourceColumn = string.Empty;
		private bool m_SourceColumnNullMapping;
		private DataRowVersion m_SourceVersion = DataRowVersion.Current;
		private object m_Value;
		#endregion

		#region Public Methods
		/// <summary>Constructor.</summary>
		public SqlCeParameter()
		{
		}

		/// <summary>Lets SQLite take the type from the value again.</summary>
		public override void ResetDbType()
		{
			m_DbType = DbType.Object;
			m_SqlDbType = SqlDbType.Variant;
		}
		#endregion

		#region Public Properties
		/// <summary>Gets or sets the name, such as "@Name1".</summary>
		public override string ParameterName
		{
			get { return m_ParameterName; }
			set { m_ParameterName = value; }
		}

		/// <summary>Gets or sets the type of the value.</summary>
		public override DbType DbType
		{
			get { return m_DbType; }
			set { m_DbType = value; }
		}

		/// <summary>Gets or sets the SQL Server type of the value; it sets DbType too.</summary>
		public SqlDbType SqlDbType
		{
			get { return m_SqlDbType; }
			set
			{
				if ((int)value < 0 || (int)value >= s_DbTypes.Length)
				{
					throw new ArgumentException("SqlDbType " + value.ToString() + " is not supported.", "value");
				}
				m_SqlDbType = value;
				m_DbType = s_DbTypes[(int)value];
			}
		}

		/// <summary>Gets or sets the direction; only Input is handed on.</summary>
		public override ParameterDirection Direction
		{
			get { return m_Direction; }
			set { m_Direction = value; }
		}

		/// <summary>Gets or sets whether the value may be null.</summary>
		public override bool IsNullable
		{
			get { return m_IsNullable; }
			set { m_IsNullable = value; }
		}

		/// <summary>Gets or sets the largest size of the value.</summary>
		public override int Size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		/// <summary>Gets or sets the column a data adapter's Update takes the value from.</summary>
		public override string SourceColumn
		{
			get { return m_SourceColumn; }
			set { m_SourceColumn = value; }
		}

		/// <summary>Gets or sets whether the source column maps null.</summary>
		public override bool SourceColumnNullMapping
		{
			get { return m_SourceColumnNullMapping; }
			set { m_SourceColumnNullMapping = value; }
		}

		/// <summary>Gets or sets the row version a data adapter's Update takes the value from.</summary>
		public override DataRowVersion SourceVersion
		{
			get { return m_SourceVersion; }
			set { m_SourceVersion = value; }
		}

		/// <summary>Gets or sets the value.</summary>
		public override object Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
		#endregion
	}
}
