/*
 * Writes Query objects with one XmlSerializer, reads them back, and checks that the copy builds
 * the same text and parameter list into a SqlCeCommand. The builder's type travels in the XML and
 * is restored, a null builder stays null, and the table name survives. Replacing a type name in
 * the XML with a type of the wrong kind makes reading fail, with an XmlException inside.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Xunit;
using ZALNOMEX.AppFramework.QueryObjects;

namespace ZALNOMEX.AppFramework.Tests
{
	/// <summary>A Query written with XmlSerializer and read back.</summary>
	public class QueryPersistenceTests
	{
		private static XmlSerializer s_Serializer = new XmlSerializer(typeof(Query));

		private static string Write(Query query)
		{
			StringWriter writer = new StringWriter();
			s_Serializer.Serialize(writer, query);
			return writer.ToString();
		}

		private static Query Read(string xml)
		{
			return (Query)s_Serializer.Deserialize(new StringReader(xml));
		}

		private static string Built(Query query)
		{
			IDbCommand command = new SqlCeCommand();
			query.BuildCommand(command);
			// Joining the values with ";" lets one string compare the text and the parameters
			// together.
			return command.CommandText + Environment.NewLine + string.Join(";", QueryBuilderTests.Values(command));
		}

		[Fact]
		public void QueryReadBackBuildsTheSameSqlAndParameters()
		{
			Query query = new Query(new SqlCeQueryBuilder());
			query.SelectType = SelectType.TopRows;
			query.TopValue = 10;
			query.And(Criteria.NotIn(PersonColumn.Id, 1, 2));
			QueryElementCollection either = new QueryElementCollection();
			either.And(Criteria.IsNull(PersonColumn.Born));
			// NotIn takes @Id1 and @Id2 and IsNull takes none, so Between gets @Born3 and @Born4.
			either.Or(Criteria.Between(PersonColumn.Born, new DateTime(2000, 1, 1), new DateTime(2001, 1, 1)));
			either.Or(Criteria.EqualTo(PersonColumn.ManagerId, PersonColumn.Id));
			query.Or(either);
			query.And(Criteria.Contains(PersonColumn.Name, CompareAs.Expression, "'%a%'"));
			query.Sort.Add(SortBy.Descending(PersonColumn.Name));
			query.Sort.Add(SortBy.Create("Id % 2"));

			Query read = Read(Write(query));

			Assert.IsType<SqlCeQueryBuilder>(read.QueryBuilder);
			Assert.Equal(Built(query), Built(read));
			Assert.Contains("BETWEEN @Born3 AND @Born4", Built(read));
		}

		[Fact]
		public void EmptyQueryReadsBackWithItsTable()
		{
			Query query = new Query(new SqlServerQueryBuilder());
			query.TableName = "Person";

			Assert.Equal(Built(query), Built(Read(Write(query))));

			// With no builder the query cannot build, so only the table name is compared.
			query.QueryBuilder = null;
			Query read = Read(Write(query));
			Assert.Null(read.QueryBuilder);
			Assert.Equal("Person", read.TableName);
		}

		[Fact]
		public void UnknownTypesInTheXmlAreRefused()
		{
			Query query = new Query(new SqlServerQueryBuilder());
			query.And(Criteria.IsNull(PersonColumn.Born));
			string xml = Write(query);

			// Each swap names a real type but of the wrong kind: Query in place of the builder,
			// SortElement in place of a criterion.
			Exception badBuilder = Assert.ThrowsAny<Exception>(() => Read(xml.Replace("QueryObjects.SqlServerQueryBuilder", "QueryObjects.Query")));
			Exception badElement = Assert.ThrowsAny<Exception>(() => Read(xml.Replace("QueryObjects.IsNullQueryElement", "QueryObjects.SortElement")));

			Assert.IsType<XmlException>(badBuilder.InnerException);
			Assert.IsType<XmlException>(badElement.InnerException);
		}
	}
}
