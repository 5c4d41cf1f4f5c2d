using System;
using System.Collections;
using System.ComponentModel;
using System.Data;

namespace ZALNOMEX.AppFramework
{
	#region Class: ObjectPropertyComparer

	/// <summary>A custom IComparer implementation derived from IComparer that 
	/// may be used to sort Collections.</summary>
	public class ObjectPropertyComparer : IComparer
	{
		#region Member Variables
		
		private PropertyDescriptor   m_Property;

		#endregion

		/// <summary>Constructor for use in Sort() methods.</summary>
		/// <param name="property">The name of the property by which the collection should be sorted.
		/// For details on this parameter, search on MSDN for the <i>String</i> parameter of the
		/// <i>ArraList.Sort()</i> method.</param>
		public ObjectPropertyComparer(PropertyDescriptor property)
		{
			// Hold the column type to sort on for the lifetime of this class.
			m_Property = property;
		}

		/// <summary>Performs the comparison using CompareTo() defined on primitive data types.</summary>
		/// <param name="object1">The first Object in the comparison.</param>
		/// <param name="object2">The second Object in the comparison.</param>
		/// <returns>An integer determining if the objects are equal, or whether one is less or greater
		/// than the other.</returns>
		public int Compare(
			Object object1,
			Object object2)
		{
			// When both values are non-null, the left value must implement IComparable, otherwise
			// the cast throws InvalidCastException.
			Object valueLeft = m_Property.GetValue(object1);
			Object valueRight = m_Property.GetValue(object2);
			
			// DBNull is treated as null so that database nulls sort together with plain nulls.
			if (valueLeft is DBNull)
			{
				valueLeft = null;
			}

			if (valueRight is DBNull)
			{
				valueRight = null;
			}
            
			// Nulls sort before any value: (5, null) returns 1, (null, 5) returns -1, and two
			// nulls are equal.
			if( valueLeft != null && valueRight == null )
			{
				return 1;
			}
			else if( valueLeft == null && valueRight != null )
			{
				return -1;
			}
			else if( valueLeft == null && valueRight == null )
			{
				return 0;
			}
			else
			{
				return ((IComparable) valueLeft).CompareTo(valueRight);
			}
		}
	}
	#endregion
}
