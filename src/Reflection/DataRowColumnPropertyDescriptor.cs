namespace ZALNOMEX.AppFramework.Reflection
{
	using System;
	using System.Data;
	using System.Reflection;
	using System.ComponentModel;

	/// <summary>
	/// PropertyDescriptor for DataRow columns. This class is used
	/// by BusinessObjectCollection to expose columns in a DataRow
	/// as object properties.
	/// </summary>
	public class DataRowColumnPropertyDescriptor : PropertyDescriptor
	{
		private Type m_PropertyDataType;
		private Type m_ComponentType;
		private string m_ColumnName;

		/// <summary>
		/// PropertyDescriptor constructor: used by BusinessObjectCollection
		/// when it initializes its member properties.
		/// </summary>
		/// <param name="descriptor">
		/// PropertyDescriptor that we want to create a DataRow property
		/// descriptor from.
		/// </param>
		/// <param name="initialAttributes">
		/// PropertyDescriptor attributes that we want to copy.
		/// </param>
		/// <param name="columnName">
		/// Column name to bind to
		/// </param>
		public DataRowColumnPropertyDescriptor(PropertyDescriptor descriptor, Attribute[] initialAttributes, string columnName) : base(descriptor, initialAttributes)
		{
			// The source property's type is reported as PropertyType, and the type it belongs to
			// as ComponentType.
			this.m_PropertyDataType = descriptor.PropertyType;
			this.m_ComponentType = descriptor.ComponentType;
			this.m_ColumnName = columnName;
		}

		/// <summary>
		/// Gets the value of a property for a specified object.
		/// </summary>
		/// <param name="domainObject">
		/// Object to inspect.
		/// </param>
		/// <returns>
		/// The value of the inspected object.
		/// </returns>
		public override object GetValue(object domainObject)
		{
			BusinessObject bo = domainObject as BusinessObject;
			DataRow row = bo.Row;

			// A missing row or a null column gives DBNull.Value, not null, to bound controls.
			if (row == null)
				return DBNull.Value;

			// A deleted row's current values cannot be read, so its Original version is returned
			// instead.
			if (row.RowState == DataRowState.Deleted)
			{
				return row[this.m_ColumnName, DataRowVersion.Original];
			}
			else
			{
				if (row.IsNull(this.m_ColumnName))
					return DBNull.Value;

				Type objType = domainObject.GetType();
				// Live rows are read through the object's own property of the same name, so any
				// getter logic applies.
				PropertyInfo prop = objType.GetProperty(this.Name);

				if (prop.CanRead)
					return prop.GetValue(domainObject, null);
			}

			// Reached only when that property exists but has no getter.
			return null;
		}

		/// <summary>
		/// Sets the value of a property for a specified object by replacing the 
		/// contents of a column in the underlying data row with a new value.
		/// </summary>
		/// <param name="domainObject">
		/// Object to be updated.
		/// </param>
		/// <param name="newValue">
		/// New value that we are replacing the existing value with.
		/// </param>
		public override void SetValue(object domainObject, object newValue)
		{
			bool shouldBeDBNull = false;
			BusinessObject bo = (BusinessObject) domainObject;
			DataRow row = bo.Row;

			// Writes to a deleted row are ignored without error.
			if (row.RowState == DataRowState.Deleted)
				return;

			// DateTime.MinValue is treated as "no date" and stored as DBNull, the same as null or
			// DBNull.Value.
			if (newValue != null && newValue.GetType() == typeof(DateTime))
			{
				if ((DateTime) newValue == System.DateTime.MinValue)
				{
					shouldBeDBNull = true;
				}
			}
			if (newValue == DBNull.Value || newValue == null)
			{
				shouldBeDBNull = true;
			}

			if (shouldBeDBNull)
			{
				// The object is marked dirty only on a real change from a value to null, so
				// repeated null writes leave it clean.
				if (!row.IsNull(this.m_ColumnName))
				{
					row[this.m_ColumnName] = DBNull.Value;

					bo.MakeDirty();
				}
			}
			else
			{
				// Non-null values go through the object's property setter rather than straight
				// into the row.
				Type objType = domainObject.GetType();
				PropertyInfo prop = objType.GetProperty(this.Name);

				if (prop.CanWrite)
					prop.SetValue(domainObject, newValue, null);
			}
		}

		/// <summary>
		/// Reset is not supported; returning false keeps callers from reaching ResetValue, which
		/// throws.
		/// </summary>
		public override bool CanResetValue(object domainObject)
		{
			return false;
		}

		public override void ResetValue(object domainObject)
		{
			throw new NotSupportedException();
		}

		public override bool ShouldSerializeValue(object domainObject)
		{
			return false;
		}

		public override Type ComponentType
		{
			get
			{
				return this.m_ComponentType;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public override Type PropertyType
		{
			get
			{
				return this.m_PropertyDataType;
			}
		}
	}
}
