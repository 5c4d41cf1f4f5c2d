using System;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	/// <summary>
	/// Used to define one or more sort elements for a query
	/// </summary>
	public sealed class SortBy
	{
        // no public constructor because this class is used as a namespace
		private SortBy() { }

		/// <summary>
		/// Creates a SortElement object based on the specified column with
		/// a sort direction of Ascending
		/// </summary>
		/// <param name="column">The column to sort on</param>
		/// <returns>A SortElement</returns>
		public static SortElement Create( Enum column )
		{
			return Create( column, SortDirection.Ascending );
		}

		/// <summary>
		/// Creates a SortElement object based on the specified column and sort
		/// direction
		/// </summary>
		/// <param name="column">The column to sort on</param>
		/// <param name="direction">The sort direction</param>
		/// <returns>A SortElement</returns>
		public static SortElement Create( Enum column, SortDirection direction )
		{
			return new SortElement( column, direction );
		}

		/// <summary>
		/// Creates a SortElement using a compare method and a logical expression
		/// </summary>
		/// <param name="compareMethod">The comparison method (literal or expression)</param>
		/// <param name="expression">The column name or logical expression to compare</param>
		/// <param name="direction">The sort direction</param>
		/// <returns>A SortElement</returns>
		public static SortElement Create( CompareAs compareMethod, string expression, SortDirection direction )
		{
			return new SortElement( compareMethod, expression, direction );
		}

		/// <summary>
		/// Creates a SortElement using a logical expression
		/// </summary>
		/// <param name="expression">The logical expression to sort on</param>
		/// <param name="direction">The sort direction</param>
		/// <returns>A SortElement</returns>
		public static SortElement Create( string expression, SortDirection direction )
		{
			return new SortElement( CompareAs.Expression, expression, direction );
		}

		/// <summary>
		/// Creates a SortElement using a logical expression and assigns an ascending
		/// sort direction
		/// </summary>
		/// <param name="expression">The logical expression to compare</param>
		/// <returns>A SortElement</returns>
		public static SortElement Create( string expression )
		{
			return new SortElement( CompareAs.Expression, expression, SortDirection.Ascending );
		}

		/// <summary>
		/// Creates a SortElement with a sort direction of ascending
		/// </summary>
		/// <param name="column">The column to sort on</param>
		/// <returns>A SortElement</returns>
		public static SortElement Ascending( Enum column )
		{
			return new SortElement( column, SortDirection.Ascending );
		}

		/// <summary>
		/// Creates a SortElement with a sort direction of descending
		/// </summary>
		/// <param name="column">The column to sort on</param>
		/// <returns>A SortElement</returns>
		public static SortElement Descending( Enum column )
		{
			return new SortElement( column, SortDirection.Descending );
		}
	}
}
