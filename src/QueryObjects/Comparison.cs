using System;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	///<remarks>
	/// A list of comparison operators to use for a query comparison
	///</remarks>
	public enum Comparison
	{
		///<summary>
		/// Equal to (=)
		///</summary>
		EqualTo,
		///<summary>
		/// Less than (&lt;)
		///</summary>
		LessThan,
		///<summary>
		/// Less than or equal to (&lt;=)
		///</summary>
		LessThanOrEqualTo,
		///<summary>
		/// Greater than (&gt;)
		///</summary>
		GreaterThan,
		///<summary>
		/// Greater than or equal to (&gt;=)
		///</summary>
		GreaterThanOrEqualTo,
		///<summary>
		/// Between (x &lt;= value &lt;= y)
		///</summary>
		Between,
		///<summary>
		/// Contains (col LIKE '%value%')
		///</summary>
		Contains,
		///<summary>
		/// Starts with (col LIKE 'value%')
		///</summary>
		StartsWith,
		///<summary>
		/// Ends with (col LIKE '%value')
		///</summary>
		EndsWith,
		///<summary>
		/// Is null (col IS NULL)
		///</summary>
		IsNull,
		///<summary>
		/// In (col IN (v1, v2, v3...))
		///</summary>
		In
	}
}
