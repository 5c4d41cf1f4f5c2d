/*
 * Tests how PersonCollection keeps its items and its table in step: adding, committed and
 * cancelled edits, moving, removal, clearing, filling, sorting and finding. xUnit makes a new
 * instance for each test, so each one starts from an empty collection and an empty event log. The
 * constructor records every ListChanged event as its type and index. ThreeAccepted seeds a known
 * starting state, and the assertions then compare the list, the table rows and the exact event
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Xunit;
using ZALNOMEX.AppFramework.Data;

namespace ZALNOMEX.AppFramework.Tests
{
	/// <summary>The business object list, its edits, its table, sorting and searching.</summary>
	public class BusinessObjectCollectionTests
	{
		private PersonCollection m_People = new PersonCollection();
		private List<string> m_Changes = new List<string>();

		public BusinessObjectCollectionTests()
		{
			m_People.ListChanged += delegate(object sender, ListChangedEventArgs e)
			{
				// Entries read like "ItemAdded 0".
				m_Changes.Add(e.ListChangedType + " " + e.NewIndex);
			};
		}

		/// <summary>
		/// Seeds Carl, null and anna, the null and the lower case serving the sort and find checks.
		/// AcceptChanges makes the rows Unchanged, and clearing the log leaves only the test's own
		/// events.
		/// </summary>
		private PersonCollection ThreeAccepted()
		{
			m_People.Add(1, "Carl");
			m_People.Add(2, null);
			m_People.Add(3, "anna");
			m_People.Table.AcceptChanges();
			m_Changes.Clear();
			return m_People;
		}

		private PropertyDescriptor Property(string name)
		{
			return m_People.GetItemProperties(null)[name];
		}

		private string Names()
		{
			List<string> names = new List<string>();
			foreach (Person person in m_People)
			{
				// A null name shows as "null" so that order stays visible.
				names.Add(person.Name ?? "null");
			}
			return string.Join(",", names);
		}

		[Fact]
		public void NewItemReachesTheTableOnItsFirstCommittedEditAndLeavesOnRemove()
		{
			Person anna = (Person)m_People.AddNew();
			Assert.Empty(m_People.Table.Rows);
			anna.BeginEdit();
			anna.Id = 1;
			anna.Name = "Anna";
			anna.EndEdit();

			Person cancelled = (Person)m_People.AddNew();
			cancelled.BeginEdit();
			cancelled.Name = "Nobody";
			cancelled.CancelEdit();

			Assert.Single(m_People);
			Assert.Equal("Anna", m_People.Table.Rows[0]["Name"]);
			// AddNew gives ItemAdded 0, the two setters ItemChanged 0, and EndEdit a second
			// ItemAdded 0. The cancelled item gives ItemAdded 1, ItemChanged 1 for its name and
			// ItemDeleted 1 on CancelEdit.
			Assert.Equal(new[] { "ItemAdded 0", "ItemChanged 0", "ItemChanged 0", "ItemAdded 0", "ItemAdded 1", "ItemChanged 1", "ItemDeleted 1" }, m_Changes);

			// The row was never accepted, so deleting it takes it out of the table instead of
			// leaving it Deleted.
			anna.Delete();

			Assert.Empty(m_People);
			Assert.Empty(m_People.Table.Rows);
			Assert.Equal("ItemDeleted 0", m_Changes[m_Changes.Count - 1]);
		}

		[Fact]
		public void RowsFilledIntoTheTableBecomeItems()
		{
			using (PersonDatabase database = new PersonDatabase())
			using (IDbConnection connection = database.Factory.CreateConnection())
			{
				IDbDataAdapter adapter = database.Factory.CreateDataAdapter();
				adapter.SelectCommand = database.Factory.CreateCommand(connection, CommandType.Text);
				adapter.SelectCommand.CommandText = "SELECT Id, Name, Born FROM Person ORDER BY Id";

				((System.Data.Common.DbDataAdapter)adapter).Fill(m_People.Table);
			}

			Assert.Equal(5, m_People.Count);
			Assert.Equal("Anna,Bob,Andrew,Alice,Carl", Names());
			Assert.Equal(new DateTime(1975, 5, 6), ((Person)m_People[1]).Born);
			// Rows that arrive by Fill are not dirty.
			Assert.False(((Person)m_People[1]).IsDirty);
		}

		[Fact]
		public void OnlyAnEditThatMadeTheObjectDirtyIsCommitted()
		{
			Person carl = (Person)ThreeAccepted()[0];
			carl.BeginEdit();
			carl.BeginEdit();
			// This write goes to the row directly and not through a setter, so the object is not
			// made dirty, and the test expects EndEdit to drop it.
			m_People.Table.Rows[0]["Name"] = "Karl";
			carl.EndEdit();
			Assert.Equal("Carl", carl.Name);
			Assert.False(carl.IsDirty);

			bool? cancelledAfterChange = null;
			carl.EditCancelled += delegate(object sender, BusinessObject item, bool wasModified) { cancelledAfterChange = wasModified; };
			carl.BeginEdit();
			carl.Name = "Karl";
			Assert.True(carl.IsDirty);
			carl.CancelEdit();
			Assert.Equal("Carl", carl.Name);
			Assert.True(cancelledAfterChange);
			Assert.Equal(new[] { "ItemChanged 0", "ItemChanged 0" }, m_Changes);

			Person unchanged = (Person)m_People.AddNew();
			unchanged.BeginEdit();
			unchanged.EndEdit();
			// An edit that changed nothing leaves the new item out, so the count stays 3.
			Assert.Equal(3, m_People.Count);
		}

		[Fact]
		public void MakeDirtyFlagsTheObjectUntilMakeClean()
		{
			Person carl = (Person)ThreeAccepted()[0];
			Assert.False(carl.IsDirty);

			carl.MakeDirty();
			Assert.True(carl.IsDirty);
			Assert.Equal(new[] { "ItemChanged 0" }, m_Changes);
			carl.MakeClean();
			Assert.False(carl.IsDirty);

			// A direct write to the row also makes IsDirty true.
			m_People.Table.Rows[0]["Name"] = "Karl";
			Assert.True(carl.IsDirty);
		}

		[Fact]
		public void InsertMovesAnItemAndPutsANewRowIntoTheTableAtTheSameIndex()
		{
			ThreeAccepted();
			Person dora = (Person)m_People.AddNew();
			dora.Name = "Dora";

			// Dora is already at index 3, so Insert moves her to 0, raising ItemMoved 0, and her
			// row moves to table index 0. The second Insert moves her to 2 and the row count stays
			// 4.
			m_People.Insert(0, dora);

			Assert.Equal(4, m_People.Count);
			Assert.Same(dora, m_People[0]);
			Assert.Equal("Dora", m_People.Table.Rows[0]["Name"]);
			Assert.Equal("ItemMoved 0", m_Changes[m_Changes.Count - 1]);
			m_People.Insert(2, dora);
			Assert.Equal("Carl,null,Dora,anna", Names());
			Assert.Equal(4, m_People.Table.Rows.Count);
		}

		[Fact]
		public void AddPutsANewItemsRowIntoTheTable()
		{
			ThreeAccepted();
			Person dora = (Person)m_People.AddNew();

			// Add of an item already added by AddNew returns its index 3.
			Assert.Equal(3, m_People.Add(dora));

			Assert.Equal(4, m_People.Table.Rows.Count);
			Assert.Equal(4, m_People.Count);
		}

		[Fact]
		public void RemovingACommittedItemMarksItsRowDeleted()
		{
			ThreeAccepted();
			DataRow row = m_People.Table.Rows[1];

			m_People.RemoveAt(1);

			// The row had been accepted, so it stays in the table as Deleted.
			Assert.Equal(DataRowState.Deleted, row.RowState);
			Assert.Equal("Carl,anna", Names());
			Assert.Equal(new[] { "ItemDeleted 1" }, m_Changes);
		}

		[Fact]
		public void ClearEmptiesTheListAndTheTable()
		{
			ThreeAccepted();

			m_People.Clear();

			Assert.Empty(m_People);
			Assert.Empty(m_People.Table.Rows);
			Assert.Equal(3, m_People.Table.Columns.Count);
			// Clear keeps the three columns and raises a single Reset.
			Assert.Equal(new[] { "Reset 0" }, m_Changes);

			m_People.Add(4, "Dora");
			Assert.Equal("Dora", Names());
		}

		[Fact]
		public void ListsRefuseWhatTheyCannotHold()
		{
			// A collection without the CollectionContains attribute fails in its constructor, and
			// the indexer refuses writes.
			Assert.Throws<Exception>(() => new UnmarkedCollection());
			Assert.Throws<NotSupportedException>(() => ThreeAccepted()[0] = null);
		}

		private class UnmarkedCollection : BusinessObjectCollection
		{
		}

		[Fact]
		public void SortAndFindUseTheItemsProperties()
		{
			ThreeAccepted();

			m_People.ApplySort(Property("Name"), ListSortDirection.Ascending);
			// Null sorts first and case is ignored, since ordinal order would put "Carl" before
			// "anna".
			Assert.Equal("null,anna,Carl", Names());
			Assert.True(m_People.IsSorted);
			Assert.Equal(new[] { "Reset 0" }, m_Changes);
			m_People.ApplySort(Property("Name"), ListSortDirection.Descending);
			Assert.Equal("Carl,anna,null", Names());
			Assert.Equal(ListSortDirection.Descending, m_People.SortDirection);
			m_People.RemoveSort();
			Assert.False(m_People.IsSorted);
			Assert.Null(m_People.SortProperty);

			// RemoveSort leaves the descending order Carl, anna, null in place, so "ANNA" matches
			// at 1 and null at 2.
			Assert.Equal(1, m_People.Find(Property("Name"), "ANNA"));
			Assert.Equal(2, m_People.Find(Property("Name"), null));
			Assert.Equal(-1, m_People.Find(Property("Name"), "Bob"));
			Assert.Equal(0, m_People.Find(Property("Id"), 1));
			// A string is refused for the Int32 Id property.
			Assert.Throws<ArgumentException>(() => m_People.Find(Property("Id"), "1"));
		}
	}
}
