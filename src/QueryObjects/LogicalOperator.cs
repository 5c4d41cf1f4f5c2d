namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <remarks>
	/// Logical operators for use in WHERE expressions
	/// </remarks>
	public enum LogicalOperator
	{
		/// <summary>
		/// Logical AND operator
		/// </summary>
		And = 0,
		/// <summary>
		/// Logical OR operator
		/// </summary>
		Or = 1
	}
}
