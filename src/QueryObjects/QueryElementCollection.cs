/*
 * Groups query elements into one parenthesised WHERE-clause node, and since it is itself a
 * QueryElement, collections nest to build grouped conditions. And and Or stamp each added
 * element's LogicalOperator, which GetQueryText places between siblings while the builder's indent
 * level tracks nesting depth. Storage is a private ArrayList behind typed and explicit IList
 * members. XML output tags each child with its full type name so OnReadXml can recreate it through
 * its parameterless constructor and hand it the reader.
 */
using System;
using System.Xml;
using System.Collections;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using ZALNOMEX.AppFramework.Reflection;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <summary>
	/// Summary description for QueryElementCollection.
	/// </summary>
	[Serializable()]
	public class QueryElementCollection : QueryElement, IList
	{
		public QueryElementCollection(params QueryElement[] queryElement)
		{
			foreach(QueryElement element in queryElement)
			{
				List.Add(element);
			}
		}
		public QueryElementCollection()
		{
		}

		/// <summary>
		/// Any value other than And yields OrText.
		/// </summary>
		internal static string GetLogicalOperatorText(QueryElement queryElement, IQueryBuilder builder)
		{
			if (queryElement.LogicalOperator == LogicalOperator.And)
			{
				return builder.AndText;
			}
			else
			{
				return builder.OrText;
			}
		}

		/// <summary>
		/// Changes the element passed in, so one instance added through both And and Or keeps
		/// whichever operator was set last.
		/// </summary>
		public void And(QueryElement queryElement)
		{
			queryElement.LogicalOperator = LogicalOperator.And;
			List.Add(queryElement);
		}

		public void Or(QueryElement queryElement)
		{
			queryElement.LogicalOperator = LogicalOperator.Or;
			List.Add(queryElement);
		}

		public override void GetQueryText(IQueryBuilder builder, StringBuilder queryText, ArrayList parameters)
		{
			// For A then B added with Or, this yields "(", newline, indent, A, newline, indent,
			// OrText, a space, B, newline, the outer indent and ")"; an empty collection still
			// yields the brackets with an indented blank line between.
			queryText.Append("(");
			queryText.Append(Environment.NewLine);
			// Raising the indent before the children makes nested collections indent further;
			// lowering it before the closing bracket lines it up with the outer level.
			builder.IndentIncrease();
			queryText.Append(builder.IndentString);
			// The first element's LogicalOperator is never written; only elements after it get an
			// operator prefix.
			int i = 1;
			foreach (QueryElement queryElement in this)
			{
				if (i > 1)
				{
					queryText.Append(Environment.NewLine);
					queryText.Append(builder.IndentString);
					queryText.Append(GetLogicalOperatorText(queryElement, builder));
					queryText.Append(" ");
				}
				queryElement.GetQueryText(builder, queryText, parameters);
				i++;
			}
			builder.IndentDecrease();
			queryText.Append(Environment.NewLine);
			queryText.Append(builder.IndentString);
			queryText.Append(")");
			return;
		}

		public int Add(QueryElement value)
		{
			return List.Add(value);
		}
		public void RemoveAt(int index)
		{
			List.RemoveAt(index);
		}
		public void Insert(int index, QueryElement value)
		{
			List.Insert(index, value);
		}
		public void Remove(QueryElement value)
		{
			List.Remove(value);
		}
		public bool Contains(QueryElement value)
		{
			return List.Contains(value);
		}
		public void Clear()
		{
			List.Clear();
		}
		public int IndexOf(QueryElement value)
		{
			return List.IndexOf(value);
		}
		public QueryElement this[int index]
		{
			get
			{
				return (QueryElement)List[index];
			}

			set
			{
				List[index] = value;
			}
		}
		void ICollection.CopyTo(Array newArray, int index)
		{
			List.CopyTo(newArray, index);
		}
		bool ICollection.IsSynchronized
		{
			get
			{
				return List.IsSynchronized;
			}
		}
		object ICollection.SyncRoot
		{
			get
			{
				return List.SyncRoot;
			}
		}
		public int Count
		{
			get
			{
				return List.Count;
			}
		}

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return List.GetEnumerator();
		}
		bool IList.IsReadOnly
		{
			get
			{
				return List.IsReadOnly;
			}
		}
		/// <summary>
		/// The IList members accept any object, but GetQueryText and OnWriteXml cast every item to
		/// QueryElement, so only QueryElement instances may be stored.
		/// </summary>
		object IList.this[int index]
		{
			get
			{
				return List[index];
			}
			set
			{
				List[index] = value;
			}
		}
		void IList.Insert(int index, object value)
		{
			List.Insert(index, value);
		}
		void IList.Remove(object value)
		{
			List.Remove(value);
		}
		bool IList.Contains(object value)
		{
			return List.Contains(value);
		}
		int IList.IndexOf(object value)
		{
			return List.IndexOf(value);
		}
		int IList.Add(object value)
		{
			return List.Add(value);
		}
		bool IList.IsFixedSize
		{
			get
			{
				return List.IsFixedSize;
			}
		}

		internal override void OnWriteXml(XmlWriter writer)
		{
			base.OnWriteXml(writer);
			writer.WriteStartElement(ELEMENT_QUERYELEMENTS);
			foreach(QueryElement element in this)
			{
				writer.WriteStartElement(ELEMENT_QUERYELEMENT);
				// The full type name lets OnReadXml pick the concrete class; a nested collection
				// writes its own children recursively through this method.
				writer.WriteAttributeString(ATTRIBUTE_TYPE, element.GetType().FullName);
				element.OnWriteXml(writer);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
		internal override void OnReadXml(XmlReader reader)
		{
			base.OnReadXml(reader);
			if (reader.NodeType == XmlNodeType.Element || reader.Name == ELEMENT_QUERYELEMENTS)
			{
				// if this is an empty query then just return
				if (reader.IsEmptyElement)
				{
					// A self-closing QueryElements element has no end tag, so reading its start is
					// all that is needed.
					reader.ReadStartElement(ELEMENT_QUERYELEMENTS);
					return;
				}
				reader.ReadStartElement(ELEMENT_QUERYELEMENTS);
				while (reader.NodeType != XmlNodeType.EndElement && reader.Name != ELEMENT_QUERYELEMENTS)
				{
					reader.MoveToAttribute(ATTRIBUTE_TYPE);
					string elementTypeName = reader.GetAttribute(ATTRIBUTE_TYPE);
					// Moves past the wrapper's start tag so the child's fields come next.
					reader.Read();
					Type elementType = Type.GetType(elementTypeName);
					// Only concrete QueryElement types are instantiated, each through its public
					// parameterless constructor, which for the comparison elements is also what
					// sets their operator text.
					if (elementType == null || elementType.IsAbstract || !typeof(QueryElement).IsAssignableFrom(elementType))
					{
						throw new XmlException("The type '" + elementTypeName + "' is not a valid QueryElement type.");
					}
					QueryElement newElement = (QueryElement)Activator.CreateInstance(elementType);
					newElement.OnReadXml(reader);
					List.Add(newElement);
					// Consumes the QueryElement wrapper's end tag once the child has read its own
					// fields.
					reader.ReadEndElement();
				}
				reader.ReadEndElement();
			}
		}

		private const string ELEMENT_QUERYELEMENTS = "QueryElements";
		private const string ELEMENT_QUERYELEMENT = "QueryElement";
		private const string ATTRIBUTE_TYPE = "type";		

		private ArrayList List = new ArrayList();
	}
}
