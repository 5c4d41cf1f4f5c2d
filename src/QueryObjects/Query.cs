/*
 * Top-level query: a QueryElementCollection of WHERE criteria plus the table name, select type,
 * row limit and sort order, handed to an IQueryBuilder that turns it into command text.
 * BuildCommand needs a builder set first, either through the constructor or the QueryBuilder
 * property. XML serialization stores the builder only as its type name and recreates it on read
 * with its parameterless constructor. The base collection writes and reads the criteria after the
 * Query's own fields, so the read order must mirror the write order exactly.
 */
using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using ZALNOMEX.AppFramework.Reflection;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <summary>
	/// Summary description for Query.
	/// </summary>
	[Serializable()]
	public class Query : QueryElementCollection
	{
		public Query()
		{
		}
		public Query(IQueryBuilder builder)
		{
			m_QueryBuilder = builder;
		}

		public string TableName
		{
			get { return m_TableName; }
			set { m_TableName = value; }
		}
		public SelectType SelectType
		{
			get { return m_SelectType; }
			set { m_SelectType = value; }
		}
		/// <summary>
		/// The maximum number of rows to return.
		/// </summary>
		public int TopValue
		{
			get { return m_TopValue; }
			set { m_TopValue = value; }
		}
		public SortElementCollection Sort
		{
			// There is no setter, but OnReadXml replaces the collection, so a reference taken
			// before deserialization goes stale.
			get { return m_SortElements; }
		}
		public IQueryBuilder QueryBuilder
		{
			get { return m_QueryBuilder; }
			set { m_QueryBuilder = value; }
		}

		public void BuildCommand(IDbCommand command)
		{
			// Fails early with a named ArgumentNullException instead of a NullReferenceException
			// on the call below.
			if (m_QueryBuilder == null)
			{
				throw new ArgumentNullException("QueryBuilder", "QueryBuilder is not set");
			}
			m_QueryBuilder.BuildCommand(command, this);
		}

		internal override void OnWriteXml(XmlWriter writer)
		{
			writer.WriteElementString(ELEMENT_TABLE_NAME, m_TableName);
			// An empty string stands for no builder; OnReadXml then leaves m_QueryBuilder as it
			// was.
			writer.WriteElementString(ELEMENT_QUERYBUILDER, m_QueryBuilder == null ? string.Empty : m_QueryBuilder.GetType().FullName);
			writer.WriteElementString(ELEMENT_SELECTTYPE, m_SelectType.ToString());
			writer.WriteElementString(ELEMENT_TOPVALUE, m_TopValue.ToString());
			XmlSerializer serializer = new XmlSerializer(typeof(SortElementCollection));
			// Sort elements precede the base call, so the collection's LogicalOperator and
			// QueryElements follow them; OnReadXml reads in this same order.
			serializer.Serialize(writer, m_SortElements);
			base.OnWriteXml(writer);
		}

		internal override void OnReadXml(XmlReader reader)
		{
			// Steps past the wrapping start element so the reader sits on TableName; the
			// ReadEndElement at the end consumes its closing tag.
			reader.Read();
			m_TableName = reader.ReadElementString(ELEMENT_TABLE_NAME);
			string builderTypeName = reader.ReadElementString(ELEMENT_QUERYBUILDER);
			if (builderTypeName.Length > 0)
			{
				Type builderType = Type.GetType(builderTypeName);
				// Names that do not resolve through Type.GetType, abstract types and
				// non-IQueryBuilder types are rejected; the accepted type needs a public
				// parameterless constructor for Activator.CreateInstance.
				if (builderType == null || builderType.IsAbstract || !typeof(IQueryBuilder).IsAssignableFrom(builderType))
				{
					throw new XmlException("The type '" + builderTypeName + "' is not a valid IQueryBuilder type.");
				}
				m_QueryBuilder = (IQueryBuilder)Activator.CreateInstance(builderType);
			}
			// Enum.Parse reverses the ToString written above and throws ArgumentException on an
			// unknown name; Convert.ToInt32 throws FormatException on a non-numeric TopValue.
			m_SelectType = (SelectType)Enum.Parse(typeof(SelectType), reader.ReadElementString(ELEMENT_SELECTTYPE));
			m_TopValue = Convert.ToInt32(reader.ReadElementString(ELEMENT_TOPVALUE));
			XmlSerializer serializer = new XmlSerializer(typeof(SortElementCollection));
			m_SortElements = (SortElementCollection)serializer.Deserialize(reader);
			base.OnReadXml(reader);
			reader.ReadEndElement();
		}

		internal override XmlSchema OnGetSchema()
		{
			XmlSchema schema = new XmlSchema();
			// Id and element name come from the runtime type, so a subclass of Query describes
			// itself under its own name.
			schema.Id = this.GetType().Name;
			schema.Namespaces.Add("zalnomex",this.GetType().Namespace);
			XmlSchemaElement element = new XmlSchemaElement();
			element.Name = this.GetType().Name;
			schema.Items.Add(element);
			
			XmlSchemaSequence sequence = new XmlSchemaSequence();
			XmlSchemaComplexType complexType = new XmlSchemaComplexType();
			complexType.Particle = sequence;
			XmlSchemaElement subElement = new XmlSchemaElement();
			subElement.Name = ELEMENT_TABLE_NAME;
			subElement.SchemaTypeName = new XmlQualifiedName("string","http://www.w3.org/2001/XMLSchema");

			return schema;
		}

		private const string ELEMENT_TABLE_NAME = "TableName";
		private const string ELEMENT_QUERYBUILDER = "QueryBuilder";
		private const string ELEMENT_SELECTTYPE = "SelectType";
		private const string ELEMENT_TOPVALUE = "TopValue";

		private string m_TableName = string.Empty;
		private IQueryBuilder m_QueryBuilder;
		private SelectType m_SelectType;
		private int m_TopValue;
		private SortElementCollection m_SortElements = new SortElementCollection();
	}
}
