/*
 * Builds Query objects from Criteria, nested QueryElementCollections and SortBy entries, then
 * checks the command text and parameters each dialect writes. SQL Server brackets names and
 * numbers named parameters in order. Access and Informix write ? markers, and Informix leaves
 * names unquoted. SQL CE double-quotes names, and its command is run against PersonDatabase.
 * Further tests cover each comparison, the Not forms, column and expression operands that add no
 * parameters, TOP limits, and refused queries. The static helpers are shared with the persistence
 * tests.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using Xunit;
using ZALNOMEX.AppFramework.Data;
using ZALNOMEX.AppFramework.QueryObjects;

namespace ZALNOMEX.AppFramework.Tests
{
	/// <summary>Mono's OleDbParameter throws NotImplementedException, so the OLE DB dialects are
	/// given SqlParameters here; everything else is the dialect's own.</summary>
	public class AccessBuilderOnMono : AccessQueryBuilder
	{
		/// <summary>
		/// Only parameter creation is replaced; the SQL text still comes from the Access dialect.
		/// </summary>
		public override IDataParameter CreateCommandParameter() { return new SqlParameter(); }
	}

	public class InformixBuilderOnMono : InformixQueryBuilder
	{
		public override IDataParameter CreateCommandParameter() { return new SqlParameter(); }
	}

	/// <summary>Criteria and SortBy in a Query, built into a command by each dialect.</summary>
	public class QueryBuilderTests
	{
		/// <summary>
		/// Joins with Environment.NewLine, so expected text matches the builder's line breaks on
		/// any platform.
		/// </summary>
		internal static string Lines(params string[] lines)
		{
			return string.Join(Environment.NewLine, lines);
		}

		/// <summary>
		/// Cuts from the first WHERE, so a test checks only the conditions and ORDER BY; with no
		/// WHERE, IndexOf gives -1 and Substring throws.
		/// </summary>
		internal static string Where(IDbCommand command)
		{
			string text = command.CommandText;
			return text.Substring(text.IndexOf("WHERE", StringComparison.Ordinal));
		}

		/// <summary>
		/// BuildCommand writes both the text and the parameters into the given command.
		/// </summary>
		internal static IDbCommand Build(Query query)
		{
			IDbCommand command = new SqlCommand();
			query.BuildCommand(command);
			return command;
		}

		internal static object[] Values(IDbCommand command)
		{
			List<object> values = new List<object>();
			foreach (IDataParameter parameter in command.Parameters)
			{
				values.Add(parameter.ParameterName + "=" + parameter.Value);
			}
			return values.ToArray();
		}

		[Fact]
		public void SqlServerBuilderWritesBracketedSqlWithNamedParameters()
		{
			Query query = new Query(new SqlServerQueryBuilder());
			// The first element writes no And; a nested collection joined with Or becomes a
			// parenthesised group indented by one more tab.
			query.And(Criteria.EqualTo(PersonColumn.Name, "Anna"));
			QueryElementCollection either = new QueryElementCollection();
			either.And(Criteria.GreaterThan(PersonColumn.Id, 3));
			either.Or(Criteria.LessThanOrEqualTo(PersonColumn.Born, new DateTime(1980, 1, 2)));
			query.Or(either);
			// Sort entries are written in the order added, with a comma after each but the last.
			query.Sort.Add(SortBy.Descending(PersonColumn.Born));
			query.Sort.Add(SortBy.Ascending(PersonColumn.Name));

			IDbCommand command = Build(query);

			Assert.Equal(Lines(
				"SELECT ",
				"\t[Person].*",
				"FROM",
				"\t[Person]",
				"WHERE",
				"\t[Person].[Name] = @Name1",
				"\tOR (",
				"\t\t[Person].[Id] > @Id2",
				"\t\tOR [Person].[Born] <= @Born3",
				"\t)",
				"ORDER BY",
				"\t[Person].[Born] DESC,",
				"\t[Person].[Name] ASC"), command.CommandText);
			Assert.Equal(CommandType.Text, command.CommandType);
			// Parameter numbers count across the whole query, nested groups included: Name1, Id2,
			// Born3.
			Assert.Equal(new object[] { "@Name1=Anna", "@Id2=3", "@Born3=" + new DateTime(1980, 1, 2) }, Values(command));
			// The DbType comes from the column's attribute, where Id is declared Int32.
			Assert.Equal(DbType.Int32, ((IDataParameter)command.Parameters[1]).DbType);
		}

		[Fact]
		public void AccessBuilderWritesPositionalMarkersAndTop()
		{
			Query query = new Query(new AccessBuilderOnMono());
			query.SelectType = SelectType.TopRows;
			query.TopValue = 2;
			// StartsWith appends % to the value, giving "A%", and NotEqualTo is written as NOT
			// before the equality.
			query.And(Criteria.StartsWith(PersonColumn.Name, "A"));
			query.And(Criteria.NotEqualTo(PersonColumn.Id, 3));

			IDbCommand command = Build(query);

			Assert.Equal(Lines(
				"SELECT TOP 2",
				"\t[Person].*",
				"FROM",
				"\t[Person]",
				"WHERE",
				"\t[Person].[Name] LIKE ?",
				"\tAND NOT [Person].[Id] = ?"), command.CommandText);
			Assert.Equal(new object[] { "?=A%", "?=3" }, Values(command));
		}

		[Fact]
		public void InformixBuilderWritesUnquotedNamesAndDistinct()
		{
			Query query = new Query(new InformixBuilderOnMono());
			query.SelectType = SelectType.Distinct;
			// In writes one marker and one parameter for each value.
			query.And(Criteria.In(PersonColumn.Id, 1, 2));

			IDbCommand command = Build(query);

			Assert.Equal(Lines(
				"SELECT DISTINCT",
				"\tPerson.*",
				"FROM",
				"\tPerson",
				"WHERE",
				"\tPerson.Id IN (?, ?)"), command.CommandText);
			Assert.Equal(new object[] { "?=1", "?=2" }, Values(command));
		}

		[Fact]
		public void SqlCeQueryRunsOnTheDatabaseAndReturnsTheMatchingRowsInOrder()
		{
			using (PersonDatabase database = new PersonDatabase())
			using (DatabaseConnection connection = new DatabaseConnection(database.Factory.CreateConnection()))
			{
				Query query = new Query(new SqlCeQueryBuilder());
				query.And(Criteria.NotEqualTo(PersonColumn.Name, "Carl"));
				query.And(Criteria.StartsWith(PersonColumn.Name, "A"));
				// Only Anna (1), Andrew (3) and Alice (4) meet all three conditions, and Name DESC
				// orders them Anna, Andrew, Alice; columns 0 and 1 are Id and Name by table order.
				query.And(Criteria.In(PersonColumn.Id, 1, 3, 4, 5));
				query.Sort.Add(SortBy.Descending(PersonColumn.Name));
				IDbCommand command = database.Factory.CreateCommand(connection, CommandType.Text);
				query.BuildCommand(command);

				Assert.Equal(Lines(
					"WHERE",
					"\tNOT \"Person\".\"Name\" = @Name1",
					"\tAND \"Person\".\"Name\" LIKE @Name2",
					"\tAND \"Person\".\"Id\" IN (@Id3, @Id4, @Id5, @Id6)",
					"ORDER BY",
					"\t\"Person\".\"Name\" DESC"), Where(command));
				List<string> names = new List<string>();
				// The connection is opened only for the read and closed afterwards.
				connection.Open();
				using (IDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						names.Add(reader.GetInt32(0) + " " + reader.GetString(1));
					}
				}
				connection.Close();
				Assert.Equal(new[] { "1 Anna", "3 Andrew", "4 Alice" }, names);
			}
		}

		[Fact]
		public void EachComparisonWritesItsOperatorAndWildcards()
		{
			Query query = new Query(new SqlServerQueryBuilder());
			query.And(Criteria.LessThan(PersonColumn.Id, 9));
			query.And(Criteria.GreaterThanOrEqualTo(PersonColumn.Id, 2));
			query.And(Criteria.Between(PersonColumn.Id, 3, 4));
			query.And(Criteria.Contains(PersonColumn.Name, "nn"));
			query.And(Criteria.EndsWith(PersonColumn.Name, "a"));
			query.And(Criteria.IsNull(PersonColumn.Born));
			// With a single-value comparison, only the first value is used: 8 becomes @Id7 and 99
			// is dropped.
			query.And(Criteria.Create(PersonColumn.Id, Condition.Is, Comparison.LessThanOrEqualTo, 8, 99));

			IDbCommand command = Build(query);

			Assert.Equal(Lines(
				"WHERE",
				"\t[Person].[Id] < @Id1",
				"\tAND [Person].[Id] >= @Id2",
				"\tAND [Person].[Id] BETWEEN @Id3 AND @Id4",
				"\tAND [Person].[Name] LIKE @Name5",
				"\tAND [Person].[Name] LIKE @Name6",
				"\tAND [Person].[Born] IS NULL",
				"\tAND [Person].[Id] <= @Id7"), Where(command));
			// Contains wraps the value in %, EndsWith only prefixes it, and IsNull takes no
			// parameter, so Born adds no number.
			Assert.Equal(new object[] { "@Id1=9", "@Id2=2", "@Id3=3", "@Id4=4", "@Name5=%nn%", "@Name6=%a", "@Id7=8" }, Values(command));
		}

		[Fact]
		public void NotConditionsNegateEachComparison()
		{
			Query query = new Query(new SqlServerQueryBuilder());
			query.And(Criteria.NotBetween(PersonColumn.Id, 3, 4));
			query.And(Criteria.NotIn(PersonColumn.Id, 5));
			query.And(Criteria.NotIsNull(PersonColumn.Born));
			query.And(Criteria.NotContains(PersonColumn.Name, "x"));
			query.And(Criteria.NotStartsWith(PersonColumn.Name, "y"));
			query.And(Criteria.NotEndsWith(PersonColumn.Name, "z"));

			// Between, In and IsNull put NOT inside the predicate; LIKE comparisons get NOT in
			// front.
			Assert.Equal(Lines(
				"WHERE",
				"\t[Person].[Id] NOT BETWEEN @Id1 AND @Id2",
				"\tAND [Person].[Id] NOT IN (@Id3)",
				"\tAND [Person].[Born] IS NOT NULL",
				"\tAND NOT [Person].[Name] LIKE @Name4",
				"\tAND NOT [Person].[Name] LIKE @Name5",
				"\tAND NOT [Person].[Name] LIKE @Name6"), Where(Build(query)));
		}

		[Fact]
		public void ColumnComparisonsAndExpressionsGoIntoTheTextWithoutParameters()
		{
			Query query = new Query(new SqlServerQueryBuilder());
			// A column operand writes that column's bracketed name, taken from its attribute,
			// space included.
			query.And(Criteria.EqualTo(PersonColumn.ManagerId, PersonColumn.Id));
			query.And(Criteria.NotEqualTo(PersonColumn.ManagerId, PersonColumn.Id));
			query.And(Criteria.GreaterThan(PersonColumn.Id, PersonColumn.ManagerId));
			// CompareAs.Expression puts the string into the text as written, followed by a space.
			query.And(Criteria.LessThan(PersonColumn.Born, CompareAs.Expression, "GETDATE()"));
			query.And(Criteria.StartsWith(PersonColumn.Name, CompareAs.Expression, "'A%'"));
			query.And(Criteria.Between(PersonColumn.Id, CompareAs.Expression, "1", "2"));
			// A sort made from a string orders by that raw text.
			query.Sort.Add(SortBy.Create("COUNT(*)", SortDirection.Descending));

			IDbCommand command = Build(query);

			Assert.Equal(Lines(
				"WHERE",
				"\t[Person].[Manager Id] = [Person].[Id]",
				"\tAND NOT [Person].[Manager Id] = [Person].[Id]",
				"\tAND [Person].[Id] > [Person].[Manager Id]",
				"\tAND [Person].[Born] < GETDATE() ",
				"\tAND [Person].[Name] LIKE 'A%' ",
				"\tAND [Person].[Id] BETWEEN 1 AND 2",
				"ORDER BY",
				"\tCOUNT(*) DESC"), Where(command));
			Assert.Empty(command.Parameters);
			// Contains refuses a column operand.
			Assert.Throws<ApplicationException>(() => Criteria.Create(PersonColumn.Name, Condition.Is, Comparison.Contains, PersonColumn.ManagerId));
		}

		[Fact]
		public void TopPercentNeedsAValueFromZeroToOneHundred()
		{
			Query query = new Query(new SqlServerQueryBuilder());
			query.TableName = "Person";
			query.SelectType = SelectType.TopPercent;
			// TableName lets a query with no criteria build, unlike the empty query refused in
			// BadQueriesAreRefused.
			query.TopValue = 50;
			Assert.StartsWith("SELECT TOP 50 PERCENT" + Environment.NewLine + "\t[Person].*", Build(query).CommandText);

			// A percentage must lie from 0 to 100, so 101 is refused; a negative row count is
			// refused too.
			query.TopValue = 101;
			Assert.Throws<ArgumentException>(() => Build(query));
			query.SelectType = SelectType.TopRows;
			query.TopValue = -1;
			Assert.Throws<ArgumentException>(() => Build(query));
		}

		[Fact]
		public void BadQueriesAreRefused()
		{
			// In order, the refused cases are: no criteria or table, no builder, a null command, a
			// null value and a comparison outside the enum.
			Assert.Throws<ApplicationException>(() => Build(new Query(new SqlServerQueryBuilder())));
			Assert.Throws<ArgumentNullException>(() => Build(new Query()));
			Assert.Throws<ArgumentNullException>(() => new Query(new SqlServerQueryBuilder()).BuildCommand(null));
			Assert.Throws<ArgumentNullException>(() => Criteria.EqualTo(PersonColumn.Name, (object)null));
			Assert.Throws<ApplicationException>(() => Criteria.Create(PersonColumn.Name, Condition.Is, (Comparison)99, "x"));

			// Once a builder has built a query, a new Query over the same builder instance is
			// refused.
			Query used = new Query(new SqlServerQueryBuilder());
			used.And(Criteria.IsNull(PersonColumn.Born));
			Build(used);
			Assert.Throws<ApplicationException>(() => Build(new Query(used.QueryBuilder)));
		}
	}
}
