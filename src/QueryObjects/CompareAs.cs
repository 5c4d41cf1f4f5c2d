namespace ZALNOMEX.AppFramework.QueryObjects
{
	///<remarks>
	/// Determines whether the compare string is a literal or expression
	/// </remarks>
	public enum CompareAs
	{
		///<summary>
		/// The comparison value will be treated as a literal column name
		/// or value.  The builder implementation is responsible for
		/// putting brackets, single quotes, or double quotes around literal
		/// values if needed.
		/// </summary>
		Literal,
		///<summary>
		/// The comparison value will be used as-is with no changes
		/// to its formatting
		/// </summary>
		Expression
	}
}
