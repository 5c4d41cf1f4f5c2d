/*
 * Tests the property descriptors that the collection gives data binding, and how reads and writes
 * through them reach the row. Each test starts with Anna, Id 1, with Born written straight to the
 * row and the changes accepted. Only ItemChanged events are counted.
 */
using System;
using System.ComponentModel;
using System.Data;
using Xunit;
using ZALNOMEX.AppFramework.Reflection;

namespace ZALNOMEX.AppFramework.Tests
{
	/// <summary>The list's item properties as data binding sees them.</summary>
	public class DataBindingTests
	{
		private PersonCollection m_People = new PersonCollection();
		private Person m_Anna;
		private int m_ItemChanges;

		public DataBindingTests()
		{
			m_Anna = m_People.Add(1, "Anna");
			m_People.Table.Rows[0]["Born"] = new DateTime(1980, 1, 2);
			m_People.Table.AcceptChanges();
			m_People.ListChanged += delegate(object sender, ListChangedEventArgs e)
			{
				if (e.ListChangedType == ListChangedType.ItemChanged)
				{
					m_ItemChanges++;
				}
			};
		}

		private PropertyDescriptor Property(string name)
		{
			return TypeDescriptor.GetProperties(m_Anna)[name];
		}

		[Fact]
		public void DataRowColumnPropertiesBindToTheirColumns()
		{
			PropertyDescriptorCollection properties = ((ITypedList)m_People).GetItemProperties(null);

			Assert.IsType<DataRowColumnPropertyDescriptor>(properties["Name"]);
			Assert.IsType<DataRowColumnPropertyDescriptor>(properties["Born"]);
			Assert.NotNull(properties["IsDirty"]);
			Assert.Null(properties["Initial"]);
			Assert.Equal(typeof(DateTime), properties["Born"].PropertyType);
			// TypeDescriptor on an item returns the collection's own descriptors.
			Assert.Same(properties, TypeDescriptor.GetProperties(m_Anna));
			Assert.Equal("PersonCollection", m_People.GetListName(null));
			// The list name joins the property names with dots.
			Assert.Equal("Name.Born", m_People.GetListName(new[] { properties["Name"], properties["Born"] }));

			Property("Name").SetValue(m_Anna, "Ann");

			Assert.Equal("Ann", Property("Name").GetValue(m_Anna));
			Assert.Equal("Ann", m_People.Table.Rows[0]["Name"]);
			Assert.Equal(1, m_ItemChanges);
		}

		[Fact]
		public void NullAndMinValueAreWrittenAsDBNullOnce()
		{
			// DateTime.MinValue is stored as DBNull and read back as DBNull.
			Property("Born").SetValue(m_Anna, DateTime.MinValue);
			Assert.Equal(DBNull.Value, m_People.Table.Rows[0]["Born"]);
			Assert.Equal(DBNull.Value, Property("Born").GetValue(m_Anna));
			Assert.True(m_Anna.IsDirty);
			m_Anna.MakeClean();
			m_People.Table.AcceptChanges();

			Property("Born").SetValue(m_Anna, null);
			Property("Born").SetValue(m_Anna, DBNull.Value);
			// Writing null or DBNull over a column already null does not make the object dirty.
			Assert.False(m_Anna.IsDirty);

			Property("Name").SetValue(m_Anna, null);
			Assert.Equal(DBNull.Value, m_People.Table.Rows[0]["Name"]);
			// The two events come from the MinValue write and the Name write; the writes that
			// changed nothing raised none.
			Assert.Equal(2, m_ItemChanges);
		}

		[Fact]
		public void DeletedRowsShowTheirOriginalValuesAndIgnoreWrites()
		{
			DataRow row = m_People.Table.Rows[0];
			row.Delete();

			// With the row deleted, reads give the Original values, and writes change nothing and
			// raise no event.
			Assert.Equal("Anna", Property("Name").GetValue(m_Anna));
			Property("Name").SetValue(m_Anna, "Ann");
			Assert.Equal("Anna", row["Name", DataRowVersion.Original]);
			Assert.Equal(0, m_ItemChanges);
		}
	}
}
