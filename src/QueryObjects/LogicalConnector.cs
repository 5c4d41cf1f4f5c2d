namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <remarks>
	/// Logical connectors that can be used to connect expression
	/// </remarks>
	public enum LogicalConnector
	{
		/// <summary>
		/// An AND connector
		/// </summary>
		And = 0,
		/// <summary>
		/// An OR connector
		/// </summary>
		Or = 1
	}
}
