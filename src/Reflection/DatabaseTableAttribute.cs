using System;

namespace ZALNOMEX.AppFramework.Reflection
{
	/// <summary>Optional attribute class used for providing metadata about a database table.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)] 
	public sealed class DatabaseTableAttribute : Attribute
	{
		#region Private members
		/// <summary>
		/// The table name defaults to an empty string rather than null.
		/// </summary>
		private string						m_TableName = string.Empty;
		#endregion
	
		#region Public methods
		/// <summary>Constructor.</summary>
		public DatabaseTableAttribute() : base()
		{
		}

		/// <summary>Constructor.</summary>
		/// <param name="tableName">The name of the associated database table.</param>
		public DatabaseTableAttribute(string tableName) : base()
		{
			m_TableName = tableName;
		}

		/// <summary>The name of the associated database table.</summary>
		public string TableName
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
		#endregion
	}
}
