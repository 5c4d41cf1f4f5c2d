/*
 * Binds a list of business objects to data-bound controls while keeping each object tied to a row
 * of a DataTable. The item type comes from the subclass's CollectionContainsAttribute, and each
 * item is built by reflection around a DataRow. Objects made by AddNew sit in the list with a
 * detached row until their edit ends, when the row is added to the table; a cancelled edit on a
 * still-detached row drops the object again. Rows added to the table directly are wrapped by a
 * RowChanged handler, which is unhooked while the collection adds its own rows. Changes raise
 * ListChanged events with list indices, and sorting and searching work on the object list, not on
 * the table.
 */
using System;
using System.Data;
using System.Globalization;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;

using ZALNOMEX.AppFramework.Data;
using ZALNOMEX.AppFramework.Reflection;

namespace ZALNOMEX.AppFramework
{
	public abstract class BusinessObjectCollection: IBindingList, IList, ICollection, IEnumerable, ITypedList, IComponent, IDisposable
	{
        /// <summary>
        /// Holds the objects in list order; after ApplySort or Insert this order can differ from
        /// the row order in m_DataTable.
        /// </summary>
        ArrayList m_ObjectCollection = new ArrayList();

		private DatabaseConnection m_DatabaseConnection = null;
		private DataTable m_DataTable = null;
		private Type m_TypeInCollection;
		/// <summary>
		/// Caches property descriptors for child lists, keyed by the accessor property's type, so
		/// GetItemProperties builds each set once.
		/// </summary>
		private Hashtable m_Prop = new Hashtable();
		/// <summary>
		/// Descriptors for the item type itself, built on the first GetItemProperties call with no
		/// accessors and reused after that.
		/// </summary>
		private PropertyDescriptorCollection m_ItemPropertyCollection;
		private bool m_IsChildList = false;

		protected bool m_IsReadOnly = false;
		protected bool m_SupportsSorting = true;
		protected bool m_SupportsSearching = true;
		protected ListChangedEventHandler m_OnListChangedEventHandler;
		protected bool m_AllowEdit = true;
		protected bool m_AllowNew = true;
		protected bool m_AllowRemove = true;
		protected bool m_IsSorted = false;
		protected ListSortDirection m_ListSortDirection;
		protected PropertyDescriptor m_SortProperty;
		protected bool m_IsDisposed = false;
		protected System.ComponentModel.ISite m_Site;

		protected BusinessObjectCollection()
		{
			// Throws when the concrete subclass has no CollectionContainsAttribute, so every
			// subclass must carry one.
			m_TypeInCollection = GetTypeInCollection(this.GetType());
			m_DataTable = new DataTable(m_TypeInCollection.Name);
			// The default implementation replaces the table created above with one named after the
			// type plus "List"; the handlers below are attached afterwards, so they land on
			// whatever table m_DataTable holds at that point.
			this.CreateDataTableSchema();
			
			// Subscribed before DataTable_RowChanged, so on an Add the new row is wrapped and put
			// in the list before the Row_AfterAdd hook runs.
			this.HookRowChangedEvent();

			m_DataTable.RowChanging += new DataRowChangeEventHandler(DataTable_RowChanging);
			m_DataTable.RowChanged += new DataRowChangeEventHandler(DataTable_RowChanged);
			m_DataTable.ColumnChanging += new DataColumnChangeEventHandler(DataTable_ColumnChanging);
			m_DataTable.ColumnChanged += new DataColumnChangeEventHandler(DataTable_ColumnChanged);
		}

		protected DatabaseConnection DbConnection
		{
			get{return m_DatabaseConnection;}
			set{m_DatabaseConnection = value;}
		}

		[Browsable(false)]
		public DataTable Table
		{
			get{return m_DataTable;}
		}

		[Browsable(false)]
		public bool IsChildList
		{
			get{return m_IsChildList;}
		}

		protected void OnListReset()
		{
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
		}
		protected void OnListItemAdded(int itemAddedIndex)
		{
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, itemAddedIndex));
		}
		protected void OnListItemChanged(int itemChangedIndex)
		{
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, itemChangedIndex));
		}
		protected void OnListItemDeleted(int itemDeletedIndex)
		{
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, itemDeletedIndex));
		}
		protected void OnListItemMoved(int itemNewIndex, int itemOldIndex)
		{
			OnListChanged(new ListChangedEventArgs(ListChangedType.ItemMoved, itemNewIndex, itemOldIndex));
		}

		protected void MakeAllClean()
		{
			foreach(BusinessObject bo in m_ObjectCollection)
			{
				bo.MakeClean();
			}
		}

		protected BusinessObject CreateNewBusinessObject(DataRow underlyingRow, bool isNew)
		{
			// Looks up a public constructor taking (BusinessObjectCollection, DataRow); the item
			// type must declare one, since GetConstructor returns null when none matches.
			ConstructorInfo ci = m_TypeInCollection.GetConstructor(new Type[]
				{typeof(BusinessObjectCollection), typeof(DataRow)});
            
			BusinessObject bo = ci.Invoke(new object[]{this, underlyingRow}) as BusinessObject;

			// Only rows created fresh by AddNew get default values; rows already in the table keep
			// the data they hold.
			if(isNew)
			{
				bo.SetDefaultValues();
			}

			return bo;
		}

		private Type GetTypeInCollection(Type CollectionType)
		{
			// Inherited attributes are not searched, so the attribute must sit on the concrete
			// collection type itself.
			object[] CustomAttrs = CollectionType.GetCustomAttributes(typeof(CollectionContainsAttribute), false);

			if(CustomAttrs.Length > 0)
			{
				CollectionContainsAttribute CollectionAttr = (CollectionContainsAttribute)CustomAttrs[0];
				return CollectionAttr.CollectionType;
			}
			else
			{	
				throw new Exception("Type '" + CollectionType.Name + "' does not have the '" +
					typeof(CollectionContainsAttribute).Name + "'");
			}
		}

		/// <summary>
		/// Handles Add only: it wraps rows placed in the table from outside the list.
		/// </summary>
		private void RowAddedToDataTable(object sender, DataRowChangeEventArgs changeInfo)
		{
			if(changeInfo.Action == DataRowAction.Add)
			{
				BusinessObject bo = this.CreateNewBusinessObject(changeInfo.Row, false);
				// Appended at the end of the list whatever the current sort, and no ListChanged
				// event is raised for it here.
				m_ObjectCollection.Add(bo);
				AddEventHandlers(bo);
			}
		}

		protected virtual void CreateDataTableSchema()
		{
			// Replaces m_DataTable with an empty table named after the item type plus "List", e.g.
			// "CustomerList" for Customer; Clear relies on this to start over.
			m_DataTable = new DataTable(m_TypeInCollection.Name + "List");
		}

		/// <summary>
		/// AddNew and the table's Add handler both call this after putting an object in the list,
		/// so the object's edits turn into list notifications.
		/// </summary>
		protected void AddEventHandlers(BusinessObject domainObject)
		{
			domainObject.Modified += new BusinessObjectModifiedEventHandler(BusinessObject_Modified);
			domainObject.EditCancelled += new BusinessObjectEditCancelledEventHandler(BusinessObject_CancelEdit);
			domainObject.EditEnded += new BusinessObjectEditEndedEventHandler(BusinessObject_EndEdit);
		}

		protected void BusinessObject_Modified(object sender, BusinessObject domainObjectModifed)
		{
			// IndexOf yields -1 if the object is not in the list, and that index is passed on as
			// is.
			OnListItemChanged(IndexOf(domainObjectModifed));
		}

		protected void BusinessObject_CancelEdit(
			object sender, 
			BusinessObject domainObject,
			bool wasModifiedInThisEditTransaction)
		{
			// Taken before any removal so the ItemDeleted event carries the position the object
			// had.
			int i = IndexOf(domainObject);
			
			// A detached row has not yet reached the table, as after AddNew, so cancelling removes
			// the object from the list instead of reporting a change.
			if(domainObject.Row.RowState == DataRowState.Detached)
			{
				m_ObjectCollection.Remove(domainObject);
				OnListItemDeleted(i);
			}
			else if(wasModifiedInThisEditTransaction)
			{
				OnListItemChanged(i);
			}
	
		}

		protected void BusinessObject_EndEdit(
			object sender, 
			BusinessObject domainObject,
			bool wasModifiedInThisEditTransaction)
		{

			// Read before the row is added; adding the row does not touch the list, so the index
			// stays valid.
			int i = IndexOf(domainObject);
            
			// The first EndEdit after AddNew moves the row into the table and reports ItemAdded;
			// later edits on an attached row report ItemChanged only if something changed.
			if(AddRowIfRowStateIsDetached(domainObject))
			{
				OnListItemAdded(i);
			}
			else if(wasModifiedInThisEditTransaction)
			{
				OnListItemChanged(i);
			}
		}

		private bool AddRowIfRowStateIsDetached(BusinessObject domainObject)
		{
			if(domainObject.Row.RowState == DataRowState.Detached)
			{
				// The Add handler is off during this add because the object is already in the
				// list; wrapping its row again would create a second object for the same row.
				this.UnhookRowChangedEvent();
				m_DataTable.Rows.Add(domainObject.Row);
				this.HookRowChangedEvent();
				return true;
			}

			return false;
		}

		private void HookRowChangedEvent()
		{
			m_DataTable.RowChanged += new DataRowChangeEventHandler(RowAddedToDataTable);
		}

		private void UnhookRowChangedEvent()
		{
			m_DataTable.RowChanged -= new DataRowChangeEventHandler(RowAddedToDataTable);
		}

		protected virtual void DataTable_RowChanging(object sender, DataRowChangeEventArgs changeInfo)
		{
			// Other actions such as Commit or Rollback match no case and call no hook.
			switch(changeInfo.Action)
			{
				case DataRowAction.Add:
					this.Row_BeforeAdd(changeInfo.Row);
					break;
				case DataRowAction.Change:
					this.Row_BeforeChanged(changeInfo.Row);
					break;
				case DataRowAction.Delete:
					this.Row_BeforeDelete(changeInfo.Row);
					break;
			}
		}	

		protected virtual void Row_BeforeAdd(DataRow row)
		{}

		protected virtual void Row_BeforeChanged(DataRow row)
		{}

		protected virtual void Row_BeforeDelete(DataRow row)
		{}

		protected virtual void DataTable_RowChanged(object sender, DataRowChangeEventArgs changeInfo)
		{
            switch(changeInfo.Action)
			{
				case DataRowAction.Add:
					this.Row_AfterAdd(changeInfo.Row);
					break;
				case DataRowAction.Change:
					this.Row_AfterChanged(changeInfo.Row);
					break;
				case DataRowAction.Delete:
					this.Row_AfterDelete(changeInfo.Row);
					break;
			}
		}

		protected virtual void Row_AfterAdd(DataRow row)
		{}

		protected virtual void Row_AfterChanged(DataRow row)
		{
		}

		protected virtual void Row_AfterDelete(DataRow row)
		{
		}

		protected virtual void DataTable_ColumnChanging(object sender, DataColumnChangeEventArgs columnchangeinfo)
		{}

		protected virtual void DataTable_ColumnChanged(object sender, DataColumnChangeEventArgs columnchangeinfo)
		{}

		#region ICollection Implementation
		/// <summary>
		/// Copies the objects in list order, not the table rows.
		/// </summary>
		public void CopyTo(Array array, int index)
		{
			m_ObjectCollection.CopyTo(array, index);
		}

		[Browsable(false)]
		public bool IsSynchronized
		{
			// No locking is done here; callers must lock SyncRoot themselves.
			get{return false;}
		}

		[Browsable(false)]
		public int Count
		{
			get{return m_ObjectCollection.Count;}
		}

		[Browsable(false)]
		public Object SyncRoot
		{
			get{return m_ObjectCollection.SyncRoot;}
		}
		#endregion

		#region IList Implementation
		public void RemoveAt(int index)
		{
			// An out-of-range index throws from the ArrayList; going through Remove deletes the
			// row as well.
			BusinessObject bo = (BusinessObject)m_ObjectCollection[index];

			this.Remove(bo);
		}

		public void Insert(int index, object value)
		{
			BusinessObject valueToInsert = (BusinessObject)value;

			// If the object is not in the list, oldIndex is -1 and the Remove below does nothing,
			// so the call acts as a plain insert.
			int oldIndex = m_ObjectCollection.IndexOf(valueToInsert);
			m_ObjectCollection.Remove(valueToInsert);
			// An object at index 3 inserted at 0 ends at 0, the objects formerly at 0 to 2 shift
			// to 1 to 3, and ItemMoved(0, 3) is raised.
			m_ObjectCollection.Insert(index, valueToInsert);

			// Only a detached row is placed in the table, at the same index; an attached row keeps
			// its table position.
			if(valueToInsert.Row.RowState == DataRowState.Detached)
			{
				this.UnhookRowChangedEvent();
				m_DataTable.Rows.InsertAt(valueToInsert.Row, index);
				this.HookRowChangedEvent();
			}

			OnListItemMoved(index, oldIndex);
		}

		public void Remove(object value)
		{
			BusinessObject valueToRemove = (BusinessObject)value;
			
			// DataRow.Delete marks a row loaded from stored data as Deleted and takes a newly
			// added row out of the table; either way the object leaves the list below.
			valueToRemove.Row.Delete();

			// Read before removal so the event carries the old position.
			int i = m_ObjectCollection.IndexOf(valueToRemove);
			m_ObjectCollection.Remove(valueToRemove);
			OnListItemDeleted(i);
		}

		public Boolean Contains(object value)
		{
			return m_ObjectCollection.Contains(value);
		}

		/// <summary>
		/// Empties the list and the table, then swaps in a new table through CreateDataTableSchema
		/// and attaches the table handlers to it, as the constructor does.
		/// </summary>
		public void Clear()
		{
			m_ObjectCollection.Clear();
			
			//Recreate the DataTable
			m_DataTable.Rows.Clear();
			this.CreateDataTableSchema();

			this.HookRowChangedEvent();
			m_DataTable.RowChanging += new DataRowChangeEventHandler(DataTable_RowChanging);
			m_DataTable.RowChanged += new DataRowChangeEventHandler(DataTable_RowChanged);
			m_DataTable.ColumnChanging += new DataColumnChangeEventHandler(DataTable_ColumnChanging);
			m_DataTable.ColumnChanged += new DataColumnChangeEventHandler(DataTable_ColumnChanged);
			// Every index is gone, so Reset tells bound controls to reload.
			OnListReset();
		}

		public int IndexOf(object value)
		{
			return m_ObjectCollection.IndexOf(value);
		}

		public int Add(object value)
		{
			BusinessObject bo = (BusinessObject)value;

			// The Add handler is off during this add, so the object is not appended here; the
			// returned index is -1 unless the object was already in the list, e.g. from AddNew.
			this.AddRowIfRowStateIsDetached(bo);

			int i = m_ObjectCollection.IndexOf(value);
            
			OnListItemChanged(i);
            
			return i;
		}

		[DefaultValue(false),
			Browsable(false)]
		public bool IsReadOnly
		{
			set{m_IsReadOnly = value;}
			get{return m_IsReadOnly;}
		}

		public object this[int index]
		{
			get{return m_ObjectCollection[index];}
			// Replacing an item by index is refused; Insert, Add and Remove are the ways to change
			// the list.
			set{throw new NotSupportedException("Items cannot be set this way");}
		}

		[Browsable(false)]
		public bool IsFixedSize
		{
			get{return false;}
		}

		#endregion

		#region IBindingList Implementation
		protected internal void OnListChanged(ListChangedEventArgs e)
		{
			// With no subscribers the notification is dropped.
			if(m_OnListChangedEventHandler != null)
			{
				m_OnListChangedEventHandler(this, e);
			}
		}

		public event ListChangedEventHandler ListChanged
		{
			add{m_OnListChangedEventHandler += value;}
			remove{m_OnListChangedEventHandler -= value;}
		}

		[DefaultValue(true),
		Category("Data")]
		public bool AllowEdit
		{
			set{m_AllowEdit = value;}
			get{return m_AllowEdit;}
		}

		[DefaultValue(true),
		Category("Data")]
		public bool AllowNew
		{
			set{m_AllowNew = value;}
			get{return m_AllowNew;}
		}

		[DefaultValue(true),
		Category("Data")]
		public bool AllowRemove
		{
			set{m_AllowRemove = value;}
			get{return m_AllowRemove;}
		}

		[Browsable(false)]
		public bool SupportsChangeNotification
		{
			get{return true;}
		}

		[DefaultValue(true)]
		public bool SupportsSearching
		{
			set{m_SupportsSearching = value;}
			get{return m_SupportsSearching;}
		}

		[DefaultValue(true)]
		public bool SupportsSorting
		{
			set{m_SupportsSorting = value;}
			get{return m_SupportsSorting;}
		}

		public object AddNew()
		{
			// NewRow gives a detached row with the table's schema; it joins the table only when
			// the object's edit ends.
			DataRow dr = m_DataTable.NewRow();
			BusinessObject bo = this.CreateNewBusinessObject(dr, true);
			int i = m_ObjectCollection.Add(bo);
			AddEventHandlers(bo);
			// Reported right away so a grid shows the new line; EndEdit raises ItemAdded again for
			// this object once its row reaches the table.
			OnListItemAdded(i);

			return this[i];
		}

		[Browsable(false)]
		public bool IsSorted
		{
			get{return m_IsSorted;}
		}

		[Browsable(false)]
		public ListSortDirection SortDirection
		{
			get{return m_ListSortDirection;}
		}

		[Browsable(false)]
		public PropertyDescriptor SortProperty
		{
			get{return m_SortProperty;}
		}

		/// <remarks>
		/// sets property to the sorted property and makes
		/// IsSorted true
		/// </remarks>
		public void AddIndex(PropertyDescriptor property)
		{
			// Nothing is reordered and the sort direction keeps its previous value.
			m_IsSorted = true;
			m_SortProperty = property;
		}

		/// <summary>
		/// Sorts the collection by its elements' property.  myList.ApplySort(myPropDescriptor, myListSortDirection)
		/// </summary>
		public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			// A null descriptor leaves order and sort state unchanged and raises no event.
			if(property == null)
			{
				return;
			}

			m_IsSorted = true;
			this.m_SortProperty = property;
			this.m_ListSortDirection = direction;
            
			// The comparer's order is applied first and Descending reverses it, so if the comparer
			// puts keys 1, 3, 2 as 1, 2, 3, Descending gives 3, 2, 1.
			m_ObjectCollection.Sort(new ObjectPropertyComparer(property));
			if(direction == ListSortDirection.Descending)
			{
				m_ObjectCollection.Reverse();
			}
			// Only the list is reordered, not the table rows; Reset makes bound controls reread
			// every position.
			OnListReset();
		}

		/// <summary>
		/// Finds the index of the element whose property matches the key.  myList.Find(myPropDescriptor, "hello")
		/// </summary>
		public int Find(PropertyDescriptor property, object key)
		{
			// Found by the descriptor's name through reflection on the item type, so the item type
			// must have a public property of that name.
			PropertyInfo pi = m_TypeInCollection.GetProperty(property.Name);            
            
			foreach(object item in m_ObjectCollection)
			{
				// Match throws when value and key are both non-null and differ in runtime type, so
				// an int property needs an int key; a long key of 5 throws.
				if(Match(pi.GetValue(item, null), key))
				{
					// The first match wins; later items are not examined.
					return m_ObjectCollection.IndexOf(item);
				}
			}

			return -1;
		}

		public void RemoveIndex(PropertyDescriptor property)
		{
			// Only the sort property is cleared; IsSorted keeps its value.
			m_SortProperty = null;
		}

		public void RemoveSort()
		{
			// The list keeps its current order; nothing is restored and no ListChanged event is
			// raised.
			m_IsSorted = false;
			m_SortProperty = null;
		}
		#endregion

		#region ITypedList Implementation
		public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			// One accessor asks for the properties of a child list; longer accessor paths get
			// null.
			if(listAccessors != null && listAccessors.Length > 0)
			{
				if(listAccessors.Length > 1)
				{
					return null;
				}

				PropertyDescriptor pd = listAccessors[listAccessors.Length - 1];
				// Cached by the accessor's property type, so two properties of the same type share
				// one descriptor set.
				if(m_Prop[pd.PropertyType] != null)
				{
					return (PropertyDescriptorCollection)m_Prop[pd.PropertyType];
				}
				// The property's type must carry CollectionContainsAttribute, otherwise
				// GetTypeInCollection throws; the descriptors then describe the item type it
				// names.
				Type typeInBindingList = GetTypeInCollection(pd.PropertyType);
				if(typeInBindingList != null)
				{
					ArrayList alProps = new ArrayList(TypeDescriptor.GetProperties(typeInBindingList));
					m_Prop.Add(pd.PropertyType, GetPropertyDescriptorCollection(alProps));
				}
				else
				{
					ArrayList alProps = new ArrayList(TypeDescriptor.GetProperties(pd.PropertyType));
					m_Prop.Add(pd.PropertyType, GetPropertyDescriptorCollection(alProps));
				}
				return m_Prop[pd.PropertyType] as PropertyDescriptorCollection;
			}

			// With no accessors the item type's descriptors are built once and kept for later
			// calls.
			if(m_ItemPropertyCollection == null)
			{
				ArrayList alProps = new ArrayList(TypeDescriptor.GetProperties(m_TypeInCollection));
				
				m_ItemPropertyCollection = this.GetPropertyDescriptorCollection(alProps);

				return m_ItemPropertyCollection;
			}
			else
			{
				return m_ItemPropertyCollection;
			}
		}

		public string GetListName(PropertyDescriptor[] listAccessors)
		{
			string collectionName = String.Empty;
			// A null array gives the collection's type name; otherwise names are joined with dots,
			// e.g. Orders and Lines give "Orders.Lines", and an empty array gives an empty string.
			if(listAccessors == null)
			{
				collectionName = this.GetType().Name;
			}
			else
			{
				foreach(PropertyDescriptor descriptor in listAccessors)
				{
					collectionName += descriptor.Name + ".";
				}
				collectionName = collectionName.TrimEnd('.');
			}
 
			return collectionName;

		}

		protected PropertyDescriptorCollection GetPropertyDescriptorCollection(ArrayList properties)
		{
			// Null or empty input yields an empty collection.
			if(properties == null || properties.Count == 0)
			{
				return new PropertyDescriptorCollection(null);
			}

			ArrayList newDescriptors = new ArrayList();

			foreach(PropertyDescriptor descriptor in properties)
			{
				// Properties whose attributes match BindableAttribute(false) are left out.
				if(!descriptor.Attributes.Matches(new Attribute[]{new BindableAttribute(false)}))
				{
					DataRowColumnAttribute fieldAttribute = descriptor.Attributes[typeof(ZALNOMEX.AppFramework.Reflection.DataRowColumnAttribute)]
						as DataRowColumnAttribute;

					// Properties without DataRowColumnAttribute are passed through unchanged.
					if(fieldAttribute == null)
					{
						newDescriptors.Add(descriptor);
					}
					else
					{
						// Otherwise the descriptor is wrapped together with the attributes of the
						// property's type and the column name taken from the attribute.
						ArrayList typeAttributes = new ArrayList(TypeDescriptor.GetAttributes(descriptor.PropertyType));
						Attribute[] attributesArray = (Attribute[])typeAttributes.ToArray(typeof(Attribute));

						newDescriptors.Add(new ZALNOMEX.AppFramework.Reflection.DataRowColumnPropertyDescriptor(descriptor, attributesArray, fieldAttribute.ColumnName));
					}
				}
			}

			return new PropertyDescriptorCollection((PropertyDescriptor[])newDescriptors.ToArray(typeof(PropertyDescriptor)));
		}
		#endregion

		#region other
		protected bool Match(object data, object searchValue)
		{
			// Two nulls match; a null against a value does not, and no type check is made.
			if(data == null || searchValue == null)
			{
				return data == searchValue;
			}

			bool savedAsString = data is string;

			// Runtime types must be equal, so an int 5 and a long 5 throw instead of being
			// compared.
			if(data.GetType() != searchValue.GetType())
			{
				throw new ArgumentException("Objects must be of the same type");
			}
			// Only value types and strings can be compared; any other reference type throws.
			if(!data.GetType().IsValueType && !(data is string))
			{
				throw new ArgumentException("Objects must be a value type");
			}
            
			if(savedAsString)
			{
				// Both strings are lower-cased in the current culture, so "Smith" matches "SMITH".
				string strData = ((string)data).ToLower(System.Globalization.CultureInfo.CurrentCulture);
				string strSearchValue = ((string)searchValue).ToLower(System.Globalization.CultureInfo.CurrentCulture);

				if(strData == strSearchValue)
				{
					return true;
				}
				return false;
			}
			else if(Comparer.Default.Compare(data, searchValue) == 0)
			{
				// Other values match when Comparer.Default reports them equal.
				return true;
			}
			return false;
		}
		#endregion

		#region IEnumerable Implementation
		public IEnumerator GetEnumerator()
		{
			// Enumerates in list order; the ArrayList enumerator throws if the list changes while
			// it is in use.
			return m_ObjectCollection.GetEnumerator();
		}
		#endregion

		#region IDisposable Implementation
		/// <summary>
		/// Backing delegate for Disposed; the accessors below are synchronized on this instance.
		/// </summary>
		private EventHandler event_Disposed;
		public event System.EventHandler Disposed
		{
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			add{event_Disposed = (EventHandler)System.Delegate.Combine(event_Disposed, value);}
			[MethodImplAttribute(MethodImplOptions.Synchronized)]
			remove{event_Disposed = (EventHandler)System.Delegate.Remove(event_Disposed, value);}
		}

		#region IComponent Implementation
		[Browsable(false)]
		public System.ComponentModel.ISite Site
		{
			get{return m_Site;}
			set{m_Site = value;}
		}

		[Browsable(false)]
		public bool IsDesignMode
		{
			// True only when a site is set and it reports design mode.
			get{return (m_Site != null && m_Site.DesignMode);}
		}
		#endregion

		public void Dispose()
		{
			// Disposed is raised at most once and later calls do nothing; the table and list are
			// left as they are.
			if(!m_IsDisposed)
			{
				if(event_Disposed != null)
				{
					event_Disposed(this, new EventArgs());
				}
				m_IsDisposed = true;
			}
		}
		#endregion

	}
}
