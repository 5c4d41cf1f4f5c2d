using ZALNOMEX.AppFramework;
using System;
using System.ComponentModel;
using System.Data;
using ZALNOMEX.AppFramework.Data;
using ZALNOMEX.AppFramework.Reflection;
using System.Windows.Forms;

namespace ZALNOMEX.AppFramework
{
	/// <summary>An implementation of the IBusinessObject.</summary>
	[CLSCompliant(true)] 
	public class BusinessObject : IEditableObject, ICustomTypeDescriptor
	{
		#region Private Members
		/// <summary>
		/// The parent collection supplies property descriptors and handles Delete. Those members
		/// throw if it is null.
		/// </summary>
		private BusinessObjectCollection	m_ParentCollection	= null;
		private DataRow						m_DataRow			= null;
		
		private bool						m_InEditTransaction	= false;
		private bool						m_WasModifiedInThisEditTransaction = false;
		private bool						m_IsDirty			= false;
		private bool						m_IsValid			= true;

		#endregion

		#region Event Delegates
		/// <summary>Defines the method signature of the event handler to be used when a
		/// BusinessObject.EditBegun event is raised.</summary>
		public event BusinessObjectEditBegunEventHandler EditBegun;

		/// <summary>Defines the method signature of the event handler to be used when a
		/// BusinessObject.EditCancelled event is raised.</summary>
		public event BusinessObjectEditCancelledEventHandler EditCancelled;

		/// <summary>Defines the method signature of the event handler to be used when a
		/// BusinessObject.EditEnded event is raised.</summary>
		public event BusinessObjectEditEndedEventHandler EditEnded;

		/// <summary>Defines the method signature of the event handler to be used when a
		/// BusinessObject.Modified event is raised.</summary>
		public event BusinessObjectModifiedEventHandler Modified;
		#endregion
		
		#region Public Methods
		/// <summary> Constructor creates the object.</summary>
		/// <param name="parentcollection">BusinessObjectCollection to which the BusinessObject belongs.</param>
		/// <param name="rowToCreateFrom">The DataRow from which to build this BusinessObject.</param>
		public BusinessObject(BusinessObjectCollection parentcollection, DataRow rowToCreateFrom)
		{
			m_ParentCollection = parentcollection;
			m_DataRow = rowToCreateFrom;
		}

		/// <summary>Sets the properties of the BusinessObject to default values.</summary>
		protected internal virtual void SetDefaultValues()
		{ 
		}
		#endregion

		#region Public Properties
		/// <summary>Returns the BusinessObjectCollection containing this BusinessObject.</summary>
		protected BusinessObjectCollection ParentCollection
		{
			get
			{
				return m_ParentCollection;
			}
		}

		/// <summary>Returns the DataRow object containing the data of the BusinessObject.</summary>
		protected internal DataRow Row
		{
			get
			{
				return m_DataRow;
			}
		}
		#endregion
		
		#region Public Methods
		/// <summary>Returns true if the BusinessObject is flagged as dirty or its
		/// DataRow has pending changes.</summary>
		public bool IsDirty
		{
			// The object counts as dirty if it is flagged or if its row is Added, Modified or
			// Deleted. A null row throws here.
			get
			{
				// If the object itself is not flagged as dirty
				// Then check to see if the object's data row has any changes pending
				if ((!m_IsDirty) && 
					(m_DataRow.RowState == DataRowState.Unchanged) )
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>Returns true if the BusinessObject is valid.</summary>
		public bool IsValid
		{
			get
			{
				return m_IsValid;
			}
		}

		/// <summary>Raises the EditBegun event.</summary>
		protected void OnEditBegun()
		{
			if (EditBegun != null )
			{
				EditBegun(this, this);
			}
		}

		/// <summary>Raises the EditCancelled event.</summary>
		protected void OnEditCancelled()
		{
			if (EditCancelled != null )
			{
				// Handlers receive whether MakeDirty was called during this edit.
				EditCancelled(this, this, m_WasModifiedInThisEditTransaction);
			}
		}

		/// <summary>Raises the EditEnded event.</summary>
		protected void OnEditEnded()
		{
			if (EditEnded != null )
			{
				EditEnded(this, this, m_WasModifiedInThisEditTransaction);
			}
		}

		/// <summary>Raises the Modified event.</summary>
		protected void OnModified()
		{
			if (Modified != null )
			{
				Modified(this, this);
			}
		}

		/// <summary>Flags the BusinessObject as dirty and raises the Modified event.</summary>
		public void MakeDirty()
		{
			m_IsDirty = true;
			// Marking the current edit as modified also makes EndEdit commit instead of cancel.
			m_WasModifiedInThisEditTransaction = true;
			OnModified();
		}

		/// <summary>Resets the dirty state of the BusinessObject to false.</summary>
		public void MakeClean()
		{
			m_IsDirty = false;
			// Both flags are cleared at the end of every edit, whether it commits or cancels.
			m_WasModifiedInThisEditTransaction = false;
		}

		/// <summary>Marks the BusinessObject for deletion from its containing collection.</summary>
		public void Delete()
		{
			// Let the containing collection take care of removing this object
			m_ParentCollection.Remove(this);
		}
		#endregion
		
		#region IEditableObject Members
		/// <summary>Begins an edit transaction.</summary>
		public void BeginEdit()
		{
			// Nested BeginEdit calls are ignored, and only the first one starts the row edit.
			if (!m_InEditTransaction)
			{
				m_InEditTransaction = true;

				// The flag is set even without a row, so a later End or Cancel still clears it.
				if (m_DataRow != null)
				{
					m_DataRow.BeginEdit();
					OnEditBegun();
				}
			}
		}

		/// <summary>Ends an edit transaction, cancelling the changes.</summary>
		public void CancelEdit()
		{
			if (m_InEditTransaction)
			{
				if (m_DataRow != null)
				{
					// The row is restored before the handlers run, and the flags are cleared after
					// them, so handlers still see the modified flag.
					m_DataRow.CancelEdit();
					OnEditCancelled();
					MakeClean();
				}

				m_InEditTransaction = false;
			}
		}

		/// <summary>Ends an edit transaction, accepting changes.</summary>
		public void EndEdit()
		{
			if (m_InEditTransaction)
			{
				if (m_DataRow != null)
				{
					// Only a MakeDirty call commits the edit. Row changes made without it are
					// cancelled and EditCancelled is raised instead.
					if (m_IsDirty == true)
					{
						m_DataRow.EndEdit();
						OnEditEnded();
						MakeClean();
					}
					else
					{
						m_DataRow.CancelEdit();
						OnEditCancelled();
						MakeClean();
					}
				}

				m_InEditTransaction = false;
			}
		}
		#endregion

		#region ICustomTypeDescriptor Members

		/// <summary>Returns the mechanism for accessing the BusinessObject's fields and types.</summary>
		/// <returns>Null</returns>
		public TypeConverter GetConverter()
		{
			return null;
		}

		/// <summary>Returns the event descriptors of the BusinessObject.</summary>
		/// <param name="attributes">Attributes to be associated with the BusinessObject.</param>
		/// <returns>A collection of EventDescriptors for the BusinessObject.</returns>
		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			// BusinessObject has no concept of events, it's got an IBindingList managing it.
			return new EventDescriptorCollection(null);
		}

		/// <summary>Returns the event descriptors of the BusinessObject.</summary>
		/// <returns>A collection of EventDescriptors for the BusinessObject.</returns>
		public EventDescriptorCollection GetEvents()
		{
			// BusinessObject has no concept of events, it's got an IBindingList managing it.
			return new EventDescriptorCollection(null);
		}

		/// <summary>Returns the name of the BusinessObject.</summary>
		/// <returns>The name of the BusinessObject, or null.</returns>
		public string GetComponentName()
		{
			// BusinessObject has no concept of a name, it doesn't derive from Component
			return null;
		}

		/// <summary>Returns the property owner of the BusinessObject.</summary>
		/// <param name="pd">Determines which BusinessObject owns this description - not relevant here.</param>
		/// <returns>The property owner.</returns>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			// This object owns every property it exposes.
			return this;
		}

		/// <summary>Returns the attributes of the BusinessObject.</summary>
		/// <returns>The attributes of the BusinessObject.</returns>
		public AttributeCollection GetAttributes()
		{
			return new AttributeCollection(null);
		}

		/// <summary>Returns the properties of the BusinessObject.</summary>
		/// <param name="attributes">Attributes to be associated with the BusinessObject.</param>
		/// <returns>The properties of the BusinessObject.</returns>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The attribute filter is ignored. Properties come from the parent collection, so
			// every item shares one property set.
			return m_ParentCollection.GetItemProperties(null);
		}

		/// <summary>Returns the properties of the BusinessObject.</summary>
		/// <returns>The properties of the BusinessObject.</returns>
		public PropertyDescriptorCollection GetProperties()
		{
			return m_ParentCollection.GetItemProperties(null);
		}

		/// <summary>Returns the editor for the BusinessObject.</summary>
		/// <param name="editorBaseType">Type of the editor to return - not relevant here.</param>
		/// <returns>Null</returns>
		public object GetEditor(Type editorBaseType)
		{
			return null;
		}

		/// <summary>Returns the default property of the BusinessObject.</summary>
		/// <returns>Null</returns>
		public PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		/// <summary>Returns the default event of the BusinessObject.</summary>
		/// <returns>Null</returns>
		public EventDescriptor GetDefaultEvent()
		{
			return null;
		}

		/// <summary>Returns the class name of the BusinessObject.</summary>
		/// <returns>Null</returns>
		public string GetClassName()
		{
			return null;
		}
		#endregion
	}
}
