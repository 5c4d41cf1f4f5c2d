/*
 * Base of every WHERE-clause node: it holds the logical operator joining it to its previous
 * sibling and routes IXmlSerializable calls to internal virtual hooks that subclasses override and
 * chain through base. GetQueryText is the one method each node implements to append its text and
 * parameters.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using ZALNOMEX.AppFramework.Reflection;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <summary>
	/// Summary description for QueryElement.
	/// </summary>
	[Serializable()]
	public abstract class QueryElement : IXmlSerializable
	{
		private LogicalOperator m_LogicalOperator;

		public abstract void GetQueryText(IQueryBuilder builder, StringBuilder queryText, System.Collections.ArrayList parameters);

		public LogicalOperator LogicalOperator
		{
			get { return m_LogicalOperator; }
			set { m_LogicalOperator = value; }
		}

		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			OnWriteXml(writer);
		}
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			OnReadXml(reader);
		}
		XmlSchema IXmlSerializable.GetSchema()
		{
			return OnGetSchema();
		}

		internal virtual void OnWriteXml(XmlWriter writer)
		{
			writer.WriteElementString("LogicalOperator", m_LogicalOperator.ToString());
		}
		
		internal virtual void OnReadXml(XmlReader reader)
		{
			// Expects the reader on the LogicalOperator element, so it must be read first,
			// matching OnWriteXml writing it first.
			m_LogicalOperator = (LogicalOperator)Enum.Parse(typeof(LogicalOperator), reader.ReadElementString("LogicalOperator"));
		}

		internal virtual XmlSchema OnGetSchema()
		{
			return null;
		}
	}
}
