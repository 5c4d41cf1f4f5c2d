namespace ZALNOMEX.AppFramework.QueryObjects
{
	using System;
	using System.Collections;

	#region SortElementCollection class

	/// <summary>
	/// This class holds a collection of SortElement objects.
	/// </summary>
	[Serializable]
	public class SortElementCollection : CollectionBase
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SortElementCollection() : base()
		{
		}

		/// <summary>
		/// Adds a SortElement to the end of the collection.
		/// </summary>
		/// <param name="value">
		/// SortElement to add.
		/// </param>
		/// <returns>
		/// Index of the added SortElement.
		/// </returns>
		public int Add(SortElement value)
		{
			// Returns the zero-based index of the new element.
			return List.Add(value);
		}

		/// <summary>
		/// Indicates whether the specified SortElement is
		/// in the collection.
		/// </summary>
		/// <param name="value">
		/// SortElement to find.
		/// </param>
		/// <returns>
		/// TRUE if found.
		/// </returns>
		public bool Contains(SortElement value)
		{
			// SortElement does not override Equals, so Contains, IndexOf and Remove match the same
			// instance, not an equal sort.
			return List.Contains(value);
		}

		/// <summary>
		/// Returns the index of a specified SortElement.
		/// </summary>
		/// <param name="value">
		/// SortElement to locate.
		/// </param>
		/// <returns>
		/// The index of SortElement if found in the list; otherwise, -1.
		/// </returns>
		public int IndexOf(SortElement value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Inserts a SortElement to the collection at the specified position.
		/// </summary>
		/// <param name="index">
		/// The zero-based index.
		/// </param>
		/// <param name="value">
		/// The Object to insert. The value can be null.
		/// </param>
		public void Insert(int index, SortElement value)
		{
			// An index equal to Count appends the element.
			List.Insert(index, value);
		}

		/// <summary>
		/// Removes a SortElement from the collection.
		/// </summary>
		/// <param name="value">
		/// The SortElement to remove.
		/// </param>
		public void Remove(SortElement value)
		{
			// Removing an element that is not in the collection throws ArgumentException.
			List.Remove(value);
		}

		/// <summary>
		/// The indexer. Used to get/set a SortElement.
		/// </summary>
		public SortElement this[int index]
		{
			get
			{
				// A null entry is returned as null.
				return List[index] as SortElement;
			}
			set
			{
				List[index] = value;
			}
		}
	}

	#endregion
}
