using System;
using System.Collections;
using System.Text;

namespace Weltador.Elredor.Data
{
	/// <summary>Specifies a simple sorting syntax, to be used in PL/SQL statements.
	/// An SQL sorting string is a non-empty comma separated
	/// list of names of attributes. Each name is optionally followed by the text " DESC"
	/// or " ASC" to identify decending or ascending order respectively. The default
	/// is ascending order. The syntax can then be described with a set of SQL BNF production
	/// rules as follows:
	/// <pre>
	/// <orderByClause> ::= <orderbyItem> [ "," <orderByClause> ]
	/// <orderByItem> ::= <columnName> [ "ASC" | "DESC" ]
	/// </pre>
	/// </summary>
	public sealed class ElredorSort
	{
		/// <summary>
		/// Static helpers only; no instances.
		/// </summary>
		private ElredorSort()
		{
		}

		/// <summary>
		/// Provides a strong parsing of the sort string.
		/// All input keywords are modified to upper case.
		/// The return class is a dedicated inner class.
		/// </summary>
		/// <param name="orderBy"></param>
		/// <returns>The dedicated inner class for order by</returns>
		public static OrderBy ParseOrderByClause(string orderBy)
		{
			var result = new OrderBy { Text = orderBy };

			// ALL descendings will be performed on upper case names.
			orderBy = orderBy.ToUpperInvariant().Trim();

			// Splits on commas and drops empty segments, so "A,,B" gives two names.
			var tokenizer = new Tokenizer(orderBy, ",");
			int attributeCount = tokenizer.Count;
			result.AttributeNames = new string[attributeCount];
			result.SortDirections = new ElredorSortOrder[attributeCount];
			for (int i = 0; i < attributeCount; i++)
			{
				string name = tokenizer.NextToken().Trim();
				// Finds out if the name is a descending token.
				bool isDescending = name.EndsWith(" DESC");
				// Remove the desc keyword from the name.
				if (isDescending)
				{
					// For example, "NAME DESC" becomes "NAME" with Descending. Only the upper-case
					// suffix is checked, which works because of the upper-casing above.
					name = name.Substring(0, name.Length - 5); // " DESC".Length
				}
				else if (name.EndsWith(" ASC"))
				{
					name = name.Substring(0, name.Length - 4).TrimEnd(); // " ASC".Length
				}

				result.SortDirections[i] = isDescending ? ElredorSortOrder.Descending : ElredorSortOrder.Ascending;
				result.AttributeNames[i] = name;
			}
			return result;
		}

		/// <summary>Construct a PLSQL order by clause from an array of ElredorAttribute
		/// objects. The sorting order direction also extracted from the
		/// ElredorAttribute array. The sorting order can be changed by setting
		/// the attribute's sortingOrder field to SORT_DESC
		/// </summary>
		/// <param name="fields">An array of ElredorAttributes that should be fed to the database</param>
		/// <returns>The resulting PLSQL order by clause</returns>
		public static string FormatOrderByClause(ElredorAttribute[] fields)
		{
			return FormatOrderByClause(fields, false);
		}

		/// <summary>
		/// With serverNamingStyle, names go through ToUpperCaseName. Only Descending adds " DESC",
		/// so A ascending and B descending give "A,B DESC". An empty array gives "".
		/// </summary>
		public static string FormatOrderByClause(ElredorAttribute[] fields, bool serverNamingStyle)
		{
			StringBuilder rVal = new StringBuilder();
			for (int i = 0; i < fields.Length; i++)
			{
				ElredorAttribute curr = fields[i];
				if (rVal.Length > 0)
				{
					rVal.Append(',');
				}
				if (serverNamingStyle)
				{
					rVal.Append(ElredorDataColumn.ToUpperCaseName(curr.Name));
				}
				else
				{
					rVal.Append(curr.Name);
				}

				if (curr.SortDirection == ElredorSortOrder.Descending)
				{
					rVal.Append(" DESC");
				}
			}

			return rVal.ToString();
		}

		public sealed class OrderBy
		{
			/// <summary>Returns the attribute names (duplicated here for speed).
			/// </summary>
			private string[] names;
			private ElredorSortOrder[] direction;
			private string text;

			public OrderBy()
			{
			}

			/// <summary>Returns the number of attributes.</summary>
			public int AttributeCount
			{
				get
				{
					// ParseOrderByClause sets names and directions together, so both arrays have
					// the same length.
					return direction.Length;
				}
			}

			/// <summary>
			/// Returns/sets the attribute names (duplicated here for speed)
			/// </summary>
			public string[] AttributeNames
			{
				get
				{
					return names;
				}
				set
				{
					names = value;
				}
			}

			/// <summary>
			/// return ElredorSortOrder[] for getting the sorting orders after parsing
			/// </summary>
			public ElredorSortOrder[] SortDirections
			{
				get
				{
					return direction;
				}
				set
				{
					direction = value;
				}
			}

			/// <summary>Returns the original sorting string.</summary>
			public string Text
			{
				get
				{
					return text;
				}
				set
				{
					text = value;
				}
			}
		}

		/// <summary>
		/// Inner class for supporting the Order by strings
		/// replace the lack of string tokenizer in .NET
		/// </summary>
		private class Tokenizer
		{
			private ArrayList elements;

			private string source;

			public Tokenizer(string source)
				: this(source, " \t\n\r")
			{
				;
			}

			/// <summary>
			/// This initializer runs before the constructor body, which then overwrites it with the
			/// given delimiters.
			/// </summary>
			private string delimiters = " \t\n\r";

			public Tokenizer(string source, string delimiters)
			{
				this.source = source;
				this.delimiters = delimiters;
				RestructureElements();
			}

			public int Count
			{
				get
				{
					return this.elements.Count;
				}
			}

			public bool HasMoreTokens()
			{
				return (this.elements.Count > 0);
			}

			public string NextToken()
			{
				// Once every token has been taken, source is empty and another call throws instead
				// of returning null.
				if (source == "")
				{
					throw new ElredorSystemException("No source to parse in Tokenizer");
				}

				// What remains is split again on every call, so a later call may use different
				// delimiters.
				RestructureElements();

				string nextElement = elements[0].ToString();
				elements.RemoveAt(0);
				// The token is cut from the front of source, and the following delimiters are
				// trimmed off.
				source = source.Remove(source.IndexOf(nextElement), nextElement.Length);
				source = source.TrimStart(delimiters.ToCharArray());
				return nextElement;
			}

			private void RestructureElements()
			{
				elements = new ArrayList();
				elements.AddRange(source.Split(delimiters.ToCharArray()));
				RemoveEmptyStrings();
			}

			private void RemoveEmptyStrings()
			{
				for (int i = 0; i < elements.Count; i++)
				{
					if ((string)elements[i] == "")
					{
						this.elements.RemoveAt(i);
						// Steps back so the element shifted into slot i is checked as well.
						i--;
					}
				}
			}

			public string NextToken(string delimiters)
			{
				// The new delimiters stay in effect for later calls.
				this.delimiters = delimiters;
				return NextToken();
			}
		}
	}
}
