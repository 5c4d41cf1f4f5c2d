namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <summary>
	/// Used to determine whether the condition is true or false
    /// </summary>
	public enum Condition
	{
		/// <summary>
		/// Whether the comparison is applied as written or negated.
		/// </summary>
		Is = 0,
		IsNot = 1
	}
}
