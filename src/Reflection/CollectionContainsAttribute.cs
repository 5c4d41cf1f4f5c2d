using System;

namespace ZALNOMEX.AppFramework.Reflection
{
	/// <summary>Optional attribute class used for providing metadata about a 
	/// collection associated with a type.</summary>
	[AttributeUsage(AttributeTargets.Class)] 
	public sealed class CollectionContainsAttribute : Attribute
	{
		#region Private members
		/// <summary>
		/// The collection type stays null unless it is set through the constructor or the property.
		/// </summary>
		private Type						m_CollectionType;
		#endregion
	
		#region Public methods
		/// <summary>Constructor.</summary>
		public CollectionContainsAttribute() : base()
		{
		}

		/// <summary>Constructor.</summary>
		/// <param name="typeInCollection">The type of the 
		/// collection of a given type.</param>
		public CollectionContainsAttribute(Type typeInCollection) : base()
		{
			m_CollectionType = typeInCollection;
		}

		/// <summary>The type in the collection.</summary>
		public Type CollectionType
		{
			get
			{
				return m_CollectionType;
			}
			set
			{
				m_CollectionType = value;
			}
		}
		#endregion
	}
}
