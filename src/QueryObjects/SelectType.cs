namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <remarks>
	/// A list of constraints that can be used with the SELECT command
	/// </remarks>
	public enum SelectType
	{
		/// <summary>
		/// Retrieves all rows from the specified tables
		/// </summary>
		All = 0,
		/// <summary>
		/// Retrieves the distinct values from the specified tables
		/// </summary>
		Distinct = 1,
		/// <summary>
		/// Retrieves the top n rows from the specified tables (n is specified 
		/// separately
		/// </summary>
		TopRows = 2,
		/// <summary>
		/// Retrieves the top n percent of rows from the specified tables (n is
		/// specified separately)
		/// </summary>
		TopPercent = 3
	}
}
