namespace ZALNOMEX.AppFramework.QueryObjects
{
	///<remarks>
	/// Used to specify the value of a comparison.  
	///</remarks>
	public enum ValueCompareType
	{
		///<summary>
		/// A literal value.  For numbers you can use literal values, and for 
		/// strings you can use literals if the they are enclosed in brackets:
		///<example>
		/// "[Hello World]"
		///</example>
		///Make sure to call CommandBuilder.CreateLogicalExpression(string) 
		///or CommandBuilder.CreateLogicalExpression(string,string)
		///to create the expression to use for the comparison value</summary>
		Literal,
		///<summary>
		/// The property, field, or function result of the object will be 
		/// used in the comparison.  Call CreateValueExpression(enum) or 
		/// CreateValueExpression(string, string)
		///to create the expression to use for the comparison value</summary>
		Column,
		///<summary>
		/// An expression containing a combination of literals, columns, or
		///constants.  Make 
		/// sure to call CommandBuilder.CreateLogicalExpression(string) or      
		/// CommandBuilder.CreateLogicalExpression(string,string) to 
		///create the expression to use for the comparison value
		///</summary>
		Expression
	}
}
