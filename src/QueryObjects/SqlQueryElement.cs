/*
 * Shared base for single-comparison WHERE elements. It resolves a column enum member into table,
 * column and data type through DatabaseColumnAttribute and DatabaseTableAttribute, stores the
 * condition, comparison kind and criteria values, and builds the comparison text that subclasses
 * append in GetQueryText. Subclasses set QueryOperator in every constructor and choose, by
 * ValueCompareType, among a parameterised literal, a column-to-column comparison or an inline
 * expression. Each Create...Comparison helper records the tables it touches in builder.Tables, and
 * XML serialization writes these fields after the base LogicalOperator in a fixed order that
 * OnReadXml repeats.
 */
using System;
using System.Data;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using ZALNOMEX.AppFramework.Reflection;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <summary>
	/// Summary description for SqlQueryElement.
	/// </summary>
	[Serializable()]
	public abstract class SqlQueryElement : QueryElement
	{
		protected SqlQueryElement()
		{
		}
		protected SqlQueryElement(Enum column, Condition matchCondition, Comparison comparisonType, CompareAs compareMethod, params object[] values)
		{
			// get the column name and datatype from DatabaseColumnAttribute for the Table column
			DatabaseColumnAttribute attribute = DatabaseColumnAttribute.GetColumnAttribute(column);
			// Without a DatabaseColumnAttribute the names stay empty, and AddTableToTableList then
			// skips the empty table name.
			if (attribute != null)
			{
				m_Column1Name = attribute.ColumnName;
				m_Column1DataType = attribute.DataType;
				m_Table1Name = GetTableNameFromAttribute(column);
			}
			// save the condition and comparison types
			m_Condition = matchCondition;
			m_Comparison = comparisonType;

			// determine how to compare the values and save the values
			switch(compareMethod)
			{
				case CompareAs.Literal:
					m_ValueCompareType = ValueCompareType.Literal;
					break;
				case CompareAs.Expression:
					m_ValueCompareType = ValueCompareType.Expression;
					break;
				// Only Literal and Expression are accepted here; column-to-column comparisons use
				// the other constructor, and any other compareMethod throws ArgumentException.
				default:
					throw new ArgumentException("Unknown ValueCompareType for compareMethod parameter.", "compareMethod");
			}
			// save the values for the comparison
			for (int i = 0; i <= values.GetUpperBound(0); i++)
			{
				// Every value must be non-null, and the first null fails construction with its
				// index in the parameter name; a null second value, for instance, reports
				// value[1]. An empty values array leaves Values empty, so subclasses reading
				// Values[0] would then throw ArgumentOutOfRangeException.
				if (values[i] == null)
				{
					throw new ArgumentNullException("value[" + i + "]", "One of the criteria values for the QueryElement is null");
				}
				m_Values.Add(values[i]);
			}
		}
		protected SqlQueryElement(Enum column1, Condition matchCondition, Comparison comparisonType, Enum column2)
		{
			// get the column name and datatype from DatabaseColumnAttribute for the Table column
			DatabaseColumnAttribute attribute = DatabaseColumnAttribute.GetColumnAttribute(column1);
			if (attribute != null)
			{
				m_Column1Name = attribute.ColumnName;
				m_Column1DataType = attribute.DataType;
				m_Table1Name = GetTableNameFromAttribute(column1);
			}
			m_Condition = matchCondition;
			m_Comparison = comparisonType;
			// Set to Column whatever the attributes yield; if column2 lacks a
			// DatabaseColumnAttribute, Column2Name and Table2Name stay empty.
			m_ValueCompareType = ValueCompareType.Column;

			// save the second column for the comparison
			attribute = DatabaseColumnAttribute.GetColumnAttribute(column2);
			if (attribute != null)
			{
				m_Column2Name = attribute.ColumnName;
				m_Table2Name = GetTableNameFromAttribute(column2);
			}
		}

		protected string QueryOperator
		{
			// Not serialized, so after deserialization its value comes only from the subclass's
			// parameterless constructor.
			get { return m_QueryOperator; }
			set { m_QueryOperator = value; }
		}
		public Condition ConditionType
		{
			get { return m_Condition; }
			set { m_Condition = value; }
		}
		public Comparison ComparisonType
		{
			get { return m_Comparison; }
			set { m_Comparison = value; }
		}
		public string TableName
		{
			get { return m_Table1Name; }
			set { m_Table1Name = value; }
		}
		public string ColumnName
		{
			get { return m_Column1Name; }
			set { m_Column1Name = value; }
		}
		public DbType ColumnDataType
		{
			get { return m_Column1DataType; }
			set { m_Column1DataType = value; }
		}
		public string Table2Name
		{
			get { return m_Table2Name; }
			set { m_Table2Name = value; }
		}
		public string Column2Name
		{
			get { return m_Column2Name; }
			set { m_Column2Name = value; }
		}
		public ArrayList Values
		{
			get { return m_Values; }
		}
		internal ValueCompareType ValueCompareType
		{
			get { return m_ValueCompareType; }
			set { m_ValueCompareType = value; }
		}

		public static string GetTableNameFromAttribute(Enum column)
		{
			// Reads the attribute on the enum type, not on the member, so all members of one enum
			// share one table; only the first attribute found is used.
			object[] attributes = column.GetType().GetCustomAttributes(typeof(DatabaseTableAttribute), false);
			if (attributes.Length > 0)
			{
				DatabaseTableAttribute attribute = (DatabaseTableAttribute)attributes[0];
				return attribute.TableName;
			}
			else
			{
				return string.Empty;
			}
		}

		protected string CreateSingleValueComparison(IQueryBuilder builder, string queryOperator, string parameterName)
		{
			AddTableToTableList(builder, this.TableName);
			if (this.ConditionType == Condition.IsNot)
			{
				#region NOT
				// With a builder that returns names unchanged, table Orders, column Total,
				// operator >= and parameter p give "Orders.Total >= p"; IsNot prefixes NotText and
				// a space.
				return builder.NotText + " " + builder.GetTableName(this.TableName) + "." + builder.GetColumnName(this.ColumnName) + " " + queryOperator + " " + parameterName;
				#endregion
			}
			#region Default
			return builder.GetTableName(this.TableName) + "." + builder.GetColumnName(this.ColumnName) + " " + queryOperator + " " + parameterName;
			#endregion
		}

		protected string CreateColumnComparison(IQueryBuilder builder, string queryOperator)
		{
			AddTableToTableList(builder, this.TableName);
			AddTableToTableList(builder, this.Table2Name);
			if (this.ConditionType == Condition.IsNot)
			{
				#region NOT
				return builder.NotText + " " + builder.GetTableName(this.TableName) + "." + builder.GetColumnName(ColumnName) + " " + queryOperator + " " + builder.GetTableName(this.Table2Name) + "." + builder.GetColumnName(this.Column2Name);
				#endregion
			}
			#region Default
			return builder.GetTableName(this.TableName) + "." + builder.GetColumnName(this.ColumnName) + " " + queryOperator + " " + builder.GetTableName(this.Table2Name) + "." + builder.GetColumnName(this.Column2Name);
			#endregion
		}

		protected string CreateExpressionComparison(IQueryBuilder builder, string queryOperator)
		{
			AddTableToTableList(builder, this.TableName);
			if (this.ConditionType == Condition.IsNot)
			{
				#region NOT
				// Only the first value is used, and its ToString is placed into the SQL text
				// verbatim rather than as a parameter, followed by a trailing space.
				return builder.NotText + " " + builder.GetTableName(this.TableName) + "." + builder.GetColumnName(ColumnName) + " " + queryOperator + " " + this.Values[0].ToString() + " ";
				#endregion
			}
			#region Default
			return builder.GetTableName(this.TableName) + "." + builder.GetColumnName(this.ColumnName) + " " + queryOperator + " " + this.Values[0].ToString() + " ";
			#endregion
		}

		protected void AddTableToTableList(IQueryBuilder builder, string tableNameToAdd)
		{
			// Keeps builder.Tables free of duplicates and empty names; because the list fills only
			// as comparison text is generated, it is complete only after every element's
			// GetQueryText has run.
			if (!(builder.Tables.Contains(tableNameToAdd)) && tableNameToAdd.Length > 0)
			{
				builder.Tables.Add(tableNameToAdd);
			}
		}

		internal override void OnWriteXml(XmlWriter writer)
		{
			base.OnWriteXml(writer);
			writer.WriteElementString(ELEMENT_CONDITION, m_Condition.ToString());
			writer.WriteElementString(ELEMENT_TABLE1NAME, m_Table1Name);
			writer.WriteElementString(ELEMENT_COLUMN1NAME, m_Column1Name);
			writer.WriteElementString(ELEMENT_COLUMN1DATATYPE, m_Column1DataType.ToString());
			writer.WriteElementString(ELEMENT_TABLE2NAME, m_Table2Name);
			writer.WriteElementString(ELEMENT_COLUMN2NAME, m_Column2Name);
			writer.WriteElementString(ELEMENT_COMPARISON, m_Comparison.ToString());
			writer.WriteElementString(ELEMENT_VALUECOMPARETYPE, m_ValueCompareType.ToString());
			XmlSerializer serializer = new XmlSerializer(typeof(ArrayList));
			// OnReadXml replaces m_Values with a newly deserialized list, so a Values reference
			// taken earlier goes stale.
			serializer.Serialize(writer, m_Values);
		}

		internal override void OnReadXml(XmlReader reader)
		{
			base.OnReadXml(reader);
			// Fields are read in exactly the order OnWriteXml wrote them; ReadElementString throws
			// XmlException if the next element has a different name.
			m_Condition = (Condition)Enum.Parse(typeof(Condition), reader.ReadElementString(ELEMENT_CONDITION));
			m_Table1Name = reader.ReadElementString(ELEMENT_TABLE1NAME);
			m_Column1Name = reader.ReadElementString(ELEMENT_COLUMN1NAME);
			m_Column1DataType = (DbType)Enum.Parse(typeof(DbType), reader.ReadElementString(ELEMENT_COLUMN1DATATYPE));
			m_Table2Name = reader.ReadElementString(ELEMENT_TABLE2NAME);
			m_Column2Name = reader.ReadElementString(ELEMENT_COLUMN2NAME);
			m_Comparison = (Comparison)Enum.Parse(typeof(Comparison), reader.ReadElementString(ELEMENT_COMPARISON));
			m_ValueCompareType = (ValueCompareType)Enum.Parse(typeof(ValueCompareType), reader.ReadElementString(ELEMENT_VALUECOMPARETYPE));
			XmlSerializer serializer = new XmlSerializer(typeof(ArrayList));
			m_Values = (ArrayList)serializer.Deserialize(reader);
		}


		private const string ELEMENT_CONDITION = "Condition";
		private const string ELEMENT_TABLE1NAME = "Table1Name";
		private const string ELEMENT_COLUMN1NAME = "Column1Name";
		private const string ELEMENT_COLUMN1DATATYPE = "Column1DataType";
		private const string ELEMENT_TABLE2NAME = "Table2Name";
		private const string ELEMENT_COLUMN2NAME = "Column2Name";
		private const string ELEMENT_COMPARISON = "Comparison";
		private const string ELEMENT_VALUES = "Values";
		private const string ELEMENT_VALUECOMPARETYPE = "ValueCompareType";

		private Condition m_Condition;
		private string m_Table1Name = string.Empty;
		private string m_Column1Name = string.Empty;
		private DbType m_Column1DataType;
		private string m_Table2Name = string.Empty;
		private string m_Column2Name = string.Empty;
		private ArrayList m_Values = new ArrayList();
		private Comparison m_Comparison;
		private ValueCompareType m_ValueCompareType;
		private string m_QueryOperator;
	}
}
