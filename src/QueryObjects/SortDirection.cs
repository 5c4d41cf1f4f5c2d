using System;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <remarks>
	/// The sort direction for use with a SortElement
	/// </remarks>
    [Serializable]
	public enum SortDirection
	{
		/// <summary>
		/// The data will be sorted in ascending order
		/// </summary>
		Ascending = 0,
		/// <summary>
		/// The data will be sorted in descending order
		/// </summary>
		Descending = 1
	}
}
