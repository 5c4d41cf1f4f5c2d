using System;
using System.Text;
using System.Data;
using System.Collections;

namespace ZALNOMEX.AppFramework.QueryObjects
{
	#region Class: SqlQueryBuilder
	/// <summary>The <b>SqlQueryBuilder</b> class takes one or more
	/// QueryElement or Query objects and uses them to build a
	/// SQL query. </summary>
	[Serializable]
	public abstract class SqlQueryBuilder : IQueryBuilder
	{
		#region Private Members
		
		/// <summary>Database Command object.</summary>
		private IDbCommand m_Command;

		/// <summary>Current parameter count.</summary>
		private int m_ParameterCount = 0;
        /// <summary>AND custom text. Default is "AND"</summary>
        private string m_AndText = "AND";
        /// <summary>OR custom text. Default is "OR"</summary>
        private string m_OrText = "OR";
        /// <summary>NOT custom text. Default is "NOT"</summary>
        private string m_NotText = "NOT";
        /// <summary>WILDCARD custom text. Default is "%"</summary>
        private string m_WildcardText = "%";
        /// <summary>TOP PERCENT custom text. Default is "PERCENT"</summary>
        private string m_TopPercentText = "PERCENT";
        
        /// <summary>The internal list of tables to join.</summary>
		private ArrayList m_TableList = 
			new ArrayList( 1 );

		/// <summary>Indent character that is used. Default is tab.</summary>
		private string m_IndentChar = "\t";

		/// <summary>Current Indent level. Default is 1.</summary>
		private int m_IndentLevel = 1;

		/// <summary>Current Indent string. Default is tab.</summary>
		private string m_IndentString = "\t";

		#endregion

		#region Public Methods
		
		/// <summary>Object constructor.</summary>
		protected SqlQueryBuilder()
		{
		}

		#endregion

        #region Protected Properties
		
		/// <summary>Gets or sets the current parameter count.</summary>
		protected int ParameterCount 
		{
			// Counts the parameters named by GetParameterName for the current query. BuildCommand
			// resets it to zero at the start of each build.
			get { return m_ParameterCount; } 
			set { m_ParameterCount = value; } 
		}

        #endregion

        #region Public Properties
		
		/// <summary>Gets or sets Database Command object.</summary>
		public IDbCommand Command   
		{ 
			get { return m_Command; } 
			set { m_Command = value; }
		}

		/// <summary>Gets the current Indent string.</summary>
		public string IndentString
		{
			get { return m_IndentString; }
		}

        /// <summary>Gets or sets AND custom text.</summary>
        public string AndText
        {
            get { return m_AndText; }
            set { m_AndText = value; }
        }
        
        /// <summary>Gets or sets OR custom text.</summary>
        public string OrText
        {
            get { return m_OrText; }
            set { m_OrText = value; }
        }
        
        /// <summary>Gets or sets NOT custom text.</summary>
        public string NotText
        {
            get { return m_NotText; }
            set { m_NotText = value; }
        }
        
        /// <summary>Gets or sets WILDCARD custom text.</summary>
        public string WildcardText
        {
            get { return m_WildcardText; }
            set { m_WildcardText = value; }
        }
        
        /// <summary>Gets or sets TOP PERCENT custom text.</summary>
        public string TopPercentText
        {
            get { return m_TopPercentText; }
            set { m_TopPercentText = value; }
        }

        /// <summary>Gets the current Table list.</summary>
		public ArrayList Tables
		{
			// BuildCommand clears this list at the start of each build.
			get { return m_TableList; }
		}

		#endregion

		#region Protected Methods

		/// <summary>Removes any invalid characters from the input.</summary>
		/// <param name="columnName">The string input to be cleansed of invalid characters.</param>
		/// <returns>The original string, with invalid characters removed</returns>
		protected virtual string RemoveBadCharactersFromColumnName(string columnName)
		{
			// Keeps only letters and digits, so "Order Date#1" becomes "OrderDate1". A null input
			// throws NullReferenceException.
			string returnedColumnName = string.Empty;

			for(int i = 0; i < columnName.Length; i ++)
			{
				if ( Char.IsLetterOrDigit(columnName[i]) )
					returnedColumnName += columnName[i];
			}
			return returnedColumnName;
		}

        #endregion

		#region Indenting Methods
		/// <summary>Increases the current Indent level.</summary>
		public void IndentIncrease()
		{
			m_IndentLevel ++;
			UpdateIndentString();
		}

		/// <summary>Decreases the current Indent level.</summary>
		public void IndentDecrease()
		{
			// The level never drops below zero, so extra decrease calls are ignored.
			if ( m_IndentLevel > 0)
			{
				m_IndentLevel --;
				UpdateIndentString();
			}
		}

		/// <summary>Updates the internal Indent string.</summary>
		private void UpdateIndentString()
		{
			// The string is rebuilt from scratch: level 0 gives an empty string, and level 2 gives
			// two tabs.
			m_IndentString = string.Empty;
			
			for( int i = 1; i <= m_IndentLevel; i ++ )
			{
				m_IndentString+= m_IndentChar;
			}
		}

		#endregion

		#region BuildQuery Methods
		/// <summary>Builds a DatabaseCommand object with the SQL data retrieval 
		/// commands.</summary>
		/// <param name="command">The SQL command object to populate 
		/// the query into.</param>
		/// <param name="queryDefinition">The Query to
		/// build a query from.</param>
		/// <returns>Nothing, the Query Text is populated into the
		/// DatabaseCommand.</returns>
		public virtual void BuildCommand(
			IDbCommand command, 
			Query queryDefinition )
		{
			// Set the local variable
			m_Command = command;

			ArrayList parameters = 
				new ArrayList( 5 );
			string tableName;
			
			
			// Reset the Parameter Count and the tables of earlier builds
			m_ParameterCount = 0;
			m_TableList.Clear();

			// This check runs after m_Command has been assigned, so a null argument still replaces
			// Command before the exception is thrown.
			if (Command == null)
				throw new ArgumentNullException("command", "command parameter cannot be null.");

			if (queryDefinition == null)
				throw new ArgumentNullException("queryDefinition", "query parameter cannot be null.");
			
			// Process the query text object
			StringBuilder queryCriteria = new StringBuilder();

			// WHERE is emitted only when the query holds at least one element. An empty query
			// produces no WHERE clause.
			if ( queryDefinition.Count>0 )
			{
				queryCriteria.Append(Environment.NewLine);
				queryCriteria.Append("WHERE");
				queryCriteria.Append(Environment.NewLine);
				queryCriteria.Append(IndentString);
			}

			// Build the where clause
			int i = 1;

			foreach( QueryElement element in queryDefinition )
			{				
				// The first element gets no connector. Every later element contributes its own
				// AND/OR text, which is placed in front of it.
				if (i > 1)
				{
					queryCriteria.Append(Environment.NewLine);
					queryCriteria.Append(IndentString);
					queryCriteria.Append(QueryElementCollection.GetLogicalOperatorText(element, this));
					queryCriteria.Append(" ");
				}
				
				// Each element appends its own text and parameters and may register tables. This
				// is why the FROM clause is built only after this loop.
				element.GetQueryText(
					this,
					queryCriteria, 
					parameters);

				i ++;
			}

			// Process any sort order
			if ( queryDefinition.Sort.Count > 0)
			{
				bool isFirst = true;
				queryCriteria.Append(Environment.NewLine);
				queryCriteria.Append("ORDER BY");
				queryCriteria.Append(Environment.NewLine);

				foreach( SortElement sortElement in queryDefinition.Sort )
				{
					// Sort items are separated by commas, and the first item gets none.
					if (isFirst == false)
					{
						queryCriteria.Append(",");
						queryCriteria.Append(Environment.NewLine);
					}
					queryCriteria.Append(IndentString);
					sortElement.GetQueryText(this, queryCriteria);
					isFirst = false;
				}
			}

			// Process the Select Clause
			StringBuilder selectClause = 
				new StringBuilder("SELECT ");

			// Select types not listed here add nothing, which gives a plain SELECT.
			switch(queryDefinition.SelectType)
			{
				case SelectType.Distinct:
					selectClause.Append("DISTINCT");
					break;

				case SelectType.TopRows:
				case SelectType.TopPercent:
					// Zero is accepted and emits TOP 0.
					if (queryDefinition.TopValue < 0)
					{
						throw (new ArgumentException( "TopValue cannot be less than zero for SelectType.TopRows", "TopValue"));
					}

					selectClause.Append("TOP ");
					selectClause.Append(queryDefinition.TopValue);
						
					if (queryDefinition.SelectType == SelectType.TopPercent)
					{
						// The percent value must be between 0 and 100 inclusive, for example "TOP
						// 50 PERCENT".
						if (queryDefinition.TopValue > 100)
						{
							throw (new ArgumentException( "TopValue cannot be greater than 100 for SelectType.TopPercent", "TopValue"));
						}

						selectClause.Append(" ");
						selectClause.Append(this.TopPercentText);
					}
					break;
			}

			selectClause.Append(Environment.NewLine);
			selectClause.Append( IndentString );

			// Get current table name
			if ( queryDefinition.TableName.Length > 0)
			{
				// An explicit TableName takes precedence. It is added to Tables only once, so the
				// FROM clause holds no duplicate.
				tableName = queryDefinition.TableName;
				
				// add table name to the Table list
				if (!this.Tables.Contains(tableName) )
				{
					this.Tables.Add(tableName);
				}

				selectClause.Append( GetTableName( tableName) );
			}
			else if ( this.Tables.Count > 0 )
			{
				// Without a TableName, the first registered table supplies the select list.
				selectClause.Append( GetTableName(this.Tables[ 0 ].ToString() ) );
			}
			else
			{
				throw ( new ApplicationException( "TableName not specified for the Query" ) );
			}

			// The select list is always table.*, for example "[Orders].*" in the Access dialect.
			selectClause.Append( "." );
			selectClause.Append( "*" );
			selectClause.Append( Environment.NewLine );

			// FROM Clause
			selectClause.Append("FROM");
			selectClause.Append(Environment.NewLine);
			selectClause.Append(IndentString);

			// Get all the tables that much be listed in the FROM clause
			for (int x = 0 ; x < this.Tables.Count; x++)
			{
				// Every registered table is listed with a comma between them, so join conditions
				// must come from WHERE elements.
				tableName = this.Tables[x].ToString();

				if (x > 0 )
				{
					selectClause.Append(", ");
				}

				selectClause.Append( GetTableName( tableName ) );
			}

			// Put the new query text into the command 
			Command.CommandType = CommandType.Text;
			// Parameters are attached in the order the elements added them, which matches the
			// order of their markers in the text. Providers that use positional "?" markers depend
			// on this.
			Command.CommandText = selectClause.ToString() + queryCriteria.ToString();

			// Associate the parameters to the command
			foreach( IDataParameter parameter in parameters)
			{
				// Parameters are added to the command's existing collection, which is not cleared
				// first.
				Command.Parameters.Add(parameter);
			}
		}

		/// <summary>Returns an implementation of IDbCommand for use when constructing a query.</summary>
		/// <returns>An implementation of IDbCommand designed for the database type.</returns>
		public virtual IDbCommand CreateCommand()
		{
			// The base versions of these factory and naming methods return null. Each dialect
			// overrides them for use by BuildCommand and the query elements.
			return(null);
		}

		/// <summary>Returns an implementation of IDataParameter for use when constructing a query.</summary>
		/// <returns>An implementation of IDataParameter designed for the database type.</returns>
		public virtual IDataParameter CreateCommandParameter()
		{
			return(null);
		}

		/// <summary>Returns the table name for a particular table in a database type.</summary>
		/// <param name="tableName">The table of the column.</param>
		/// <returns>A String containing the table name appropriate for the database type.</returns>
		public virtual string GetTableName(string tableName)
		{
			return(null);
		}

		/// <summary>Returns the column name for a particular column in a database type.</summary>
		/// <param name="columnName">The column for which the name is to be looked up.</param>
		/// <returns>A String containing the column name appropriate for the database type.</returns>
		public virtual string GetColumnName(string columnName)
		{
			return(null);
		}

		/// <summary>Gets an appropriate parameterized name.</summary>
		/// <param name="columnName">The column name which is being used to help create a parameter.</param>
		/// <returns>A string containing a parameter named appropriate for the database type.</returns>
		public virtual string GetParameterName(string columnName)
		{
			return(null);
		}

		#endregion
	}
	#endregion

} 
