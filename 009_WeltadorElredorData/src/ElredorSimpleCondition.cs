using System.Collections;
using System;
using System.Text.RegularExpressions;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
	/// <summary>
	/// A simple condition is used in a text search condition (ElredorSearch) to check
	/// if a row after a database search does, or does not, match. The simple condition refers
	/// to a search value, an operator and a search attribute (simple data column), e.g
	/// SEARCH NAME LIKE "SOME STUPID NAME".
	/// <p> Use the ElredorConditionBuilder for constructing
	/// compound search conditions, since this mechanism provides
	/// you with a fluent interface for writing them (otherwise you just end up with array indices all over.
	/// </summary>
	public class ElredorSimpleCondition : ElredorCondition
	{
		/// <summary>
		/// These are the item names used in the condition buffer. OPERAND2 marks column operands at
		/// array index 1 or later.
		/// </summary>
		private const string condition_name = "NAME",
									condition_operator = "OPERATOR",
									condition_value = "VALUE",
									condition_operand = "OPERAND",
									condition_values_counter = "#VALUES",
                                    condition_nvl = "__NVL",
									condition_soundex = "__SOUNDEX";

		/// <summary>
		/// Equivalent of Conditional text search.
		/// </summary>
		internal const string ConditionSimple = "__SIMPLE";

		private ElredorDataColumn column;
		// the data column used for the simple condition

		private string columnMarshalName;
		// name of the column used for marshalling

		private ElredorConditionOperator conditionOperator;
		// the operator used both as a matching operator
		// in a search condition e.g col=var, colvar

		private object conditionValue;
		// the value used in the condition

        private ElredorNvlFunction nvlFunction;
		/// <summary>return an empty ElredorSimpleCondition</summary>
		internal ElredorSimpleCondition()
		{
		}

		/// <summary>
		/// <p>Constructor with columnName, operatorType and value.
		/// * <p> Also check ElredorConditionBuilder for constructing compund search
		/// * conditions, since this mechanism provides you with a fluent interface for writing
		/// * them (other wise you end up with array indexes all over).
		/// <p> Valid operators are ElredorConditionOperator.eq,
		/// ElredorConditionOperator.neq, ElredorConditionOperator.gteq, ElredorConditionOperator.lieq,
		/// ElredorConditionOperator.lteq ElredorConditionOperator.like,
		/// ElredorConditionOperator.likeIgnoreCase, ElredorConditionOperator.lt
		/// ElredorConditionOperator.lieq, ElredorConditionOperator.valueIn,
		/// ElredorConditionOperator.valueNotIn
		/// <p>The possible values are String, Integer, Long, Date, ElredorDataColumn, Float,
		/// Double, or an array of any of these.
		/// </summary>
		/// <param name="column">the column to check</param>
		/// <param name="operatorType">the operator used</param>
		/// <param name="conditionValue">The value to use</param>
		public ElredorSimpleCondition(ElredorDataColumn column, ElredorConditionOperatorType operatorType,
			Object conditionValue)
			: this()
		{
			// A name containing any of & ( ) . : or a space is an expression and is kept verbatim;
			// a plain name goes through ToUpperCaseName. Example: "a.b" stays "a.b". column must
			// be non-null.
			if (regexIsDerived.IsMatch(column.Name))
			{
				columnMarshalName = column.Name;
			}
			else
			{
				columnMarshalName = ElredorDataColumn.ToUpperCaseName(column.Name);
			}

			conditionOperator = new ElredorConditionOperator(operatorType);
			this.conditionValue = conditionValue;
			this.column = column;
		}

		/// <summary>
		/// <p>Constructor with ElredorDataColumn (may contain functions), operatorType and value.
		/// </summary>
		/// <param name="nvlFunction">the nvl function wrapping the column to check</param>
		/// <param name="operatorType">the operator used</param>
		/// <param name="conditionValue">The value to use</param>
		public ElredorSimpleCondition(ElredorNvlFunction nvlFunction, ElredorConditionOperatorType operatorType, Object conditionValue)
			: this()
		{
			this.conditionOperator = new ElredorConditionOperator(operatorType);
            this.conditionValue = conditionValue;
			// The marshal name always goes through ToUpperCaseName here, with no check for derived
			// expressions.
			this.column = nvlFunction.Column;
            this.columnMarshalName = ElredorDataColumn.ToUpperCaseName(column.Name);
		    this.nvlFunction = nvlFunction;
		}

		/// <summary>
		/// Returns a string used to identify the condition
		/// </summary>
		public string Name
		{
			get { return column.Name; }
		}

		/// <summary>
		/// Sets/gets the name used when marshalling the simple condition.
		/// </summary>
		public string ColumnMarshalName
		{
			get { return columnMarshalName; }
			set { columnMarshalName = value; }
		}

		/// <summary>
		/// Get the type of the operator
		/// </summary>
		/// <returns>ElredorOperator</returns>
		public ElredorConditionOperatorType OperatorType
		{
			get { return conditionOperator.OperatorType; }
		}

		/// <summary>Read a ElredorSimpleCondition from the Buffer</summary>
		internal static ElredorSimpleCondition Read(ElredorTokenReader tr)
		{
			ElredorSimpleCondition nc = new ElredorSimpleCondition();

			// check if data exists from earlier revisions
			if (tr.Delimiter == ElredorBuffer.StatusMarker)
			{
				tr.Advance();
			}

			// Indata
			ArrayList values = new ArrayList();
			tr.MatchDelimiter(ElredorBuffer.BeginBufferMarker);

			while (tr.Delimiter != ElredorBuffer.EndBufferMarker)
			{
				string delimiter = null;
				// Every item has to start with a name marker; anything else is rejected.
				if (tr.Delimiter == ElredorBuffer.NameMarker)
				{
					delimiter = tr.GetToken();
				}
				else
				{
					throw new ElredorSystemException("Failed to read simple condition, expected name marker");
				}

				switch (delimiter)
				{
					case condition_name:
						string nvlFunction;
						ReadAlphaAttribute(null, tr, out nc.columnMarshalName, out nvlFunction);

                        // The extra text is wrapped as an NVL function only when it starts with
                        // "__NVL".
                        if (nvlFunction != null && nvlFunction.StartsWith(condition_nvl))
						{
						    nc.nvlFunction = new ElredorNvlFunction(nc.ColumnMarshalName, nvlFunction);
						}

						break;
					case condition_operand:
					// Both operand names add a column or NVL operand to the value list, in buffer
					// order.
					case condition_operand + "2":
						string operand;
						ReadAlphaAttribute(null, tr, out operand, out nvlFunction);

                        if (nvlFunction == null)
						{
                            values.Add(new ElredorDataColumn(operand));
						}
						else
						{
						    values.Add(new ElredorNvlFunction(operand, nvlFunction));
						}

						break;
					case condition_operator:
						string conditionOperator = ReadAlphaAttribute(null, tr);
						nc.conditionOperator = new ElredorConditionOperator(conditionOperator);
						break;
					case condition_values_counter:
						// The count is read and discarded; the values actually read decide the
						// shape.
						ReadIntegerAttribute(null, tr);
						break;
					case condition_value:
						tr.CheckDelimiter(ElredorBuffer.TypeMarker);
						string type = tr.GetToken();
						// The column is built from the marshal name and type marker, so after Read,
						// ColumnType comes from the VALUE item's type.
						nc.column = new ElredorDataColumn(nc.columnMarshalName, type, ElredorDataColumn.GetType(type));
						ElredorDataRow.AttrStatus attr = new ElredorDataRow.AttrStatus();
                        // A soundex marker after the type replaces any operator read earlier.
                        // WriteItems writes OPERATOR before the values, so soundex wins. Any other
                        // status is rejected.
                        if (tr.Delimiter == ElredorBuffer.StatusMarker)
						{
							string status = tr.GetToken();
							if (status.Equals(condition_soundex))
							{
								nc.conditionOperator = new ElredorConditionOperator(ElredorConditionOperatorType.Soundex);
							}
							else
							{
                                throw new ElredorSystemException("Failed to read simple condition, unknown item status " + status);
							}
						}
						ElredorAttribute.InternalRead(tr, nc.column, ref attr);

						values.Add(attr.Value);
						break;
					default:
						throw new ElredorSystemException("Failed to read simple condition, invalid item name " + delimiter);
				}
			}

			// Two or more values become an object[] in buffer order. A single value is stored as
			// it is, so IN with one element comes back as a scalar, not an array.
			if (values.Count > 1)
			{
				object[] dim;
                dim = new object[values.Count];
				values.CopyTo(dim);
				nc.conditionValue = dim;
			}
			else
			{
				// A buffer with no VALUE or OPERAND item throws here, because the list is empty.
				nc.conditionValue = values[0];
			}

			// End of data
			tr.MatchDelimiter(ElredorBuffer.EndBufferMarker);

			// Return
			return nc;
		}

		/// <summary>
		/// Write the contents of delimiters in an array buffer
		/// </summary>
		internal override void WriteItems(System.IO.BinaryWriter writer)
		{
			// The NAME item is typed Text. It carries either the NVL function or, for soundex, the
			// marker followed by the marshal name.
			writer.Write(ElredorBuffer.NameMarker);
			writer.Write(condition_name);
			writer.Write(ElredorBuffer.TypeMarker);
			writer.Write(ElredorDataColumn.GetTypeMarker(ElredorAttributeType.Text));
			if (nvlFunction != null)
			{
				nvlFunction.Write(writer);
			}
			else
			{
				if (OperatorType == ElredorConditionOperatorType.Soundex)
				{
					writer.Write(ElredorBuffer.StatusMarker);
					writer.Write(condition_soundex);
				}
				
				writer.Write(ElredorBuffer.ValueMarker);
				ElredorAlphaAttribute.WriteValue(writer, ColumnMarshalName);
			}

			writer.Write(ElredorBuffer.NameMarker);
			writer.Write(condition_operator);
			writer.Write(ElredorBuffer.TypeMarker);
			writer.Write(ElredorDataColumn.GetTypeMarker(ElredorAttributeType.Alpha));
			writer.Write(ElredorBuffer.ValueMarker);
			ElredorAlphaAttribute.WriteValue(writer, conditionOperator.ToString());
			// An array value is written element by element. Anything else, including null, is
			// written as one item.
			Array arr = conditionValue as Array;
			// The counter has to come before the values in the buffer.
			WriteNoOfValues(writer, arr);

			if (arr != null)
			{
				int index = 0;
				foreach (object obj in arr)
				{
					WriteItemValue(obj, writer, index++);
				}
			}
			else
			{
				WriteItemValue(conditionValue, writer, 0);
			}
		}

		/// <summary>Writing the number of columns/nvl functions and value for IN and NOT IN</summary>
		/// <param name="writer">Writer to be used for writing</param>
		/// <param name="values">Operands in array</param>
		private void WriteNoOfValues(System.IO.BinaryWriter writer, Array values)
		{
			ElredorConditionOperatorType op = conditionOperator.OperatorType;
			// -1 means no counter is written.
			int noOperands = -1;
			if (op == ElredorConditionOperatorType.ValueIn || op == ElredorConditionOperatorType.ValueNotIn)
			{
				// IN and NOT IN always carry a counter: 0 for a null value, 3 for a three-element
				// array.
				noOperands = values == null ? 0 : values.Length;
			}
			else if (op == ElredorConditionOperatorType.Between)
			{
				// BETWEEN gets a counter only when no bound is a column or NVL operand.
				if (CountColumnOperands(values) == 0)
				{
					noOperands = values.Length;
				}
			}
			else if (op == ElredorConditionOperatorType.Like || op == ElredorConditionOperatorType.LikeIgnoreCase)
			{
				// LIKE gets a counter only for an array of two or more patterns.
				if ((values != null) && (values.Length > 1))
				{
					noOperands = values.Length;
				}
			}

			if (noOperands != -1)
			{
				writer.Write(ElredorBuffer.NameMarker);
				writer.Write(condition_values_counter);
				writer.Write(ElredorBuffer.TypeMarker);
				writer.Write(ElredorDataColumn.GetTypeMarker(ElredorAttributeType.Integer));
				writer.Write(ElredorBuffer.ValueMarker);
				writer.Write(noOperands.ToString());
			}
		}

		/// <summary>Count the number of operands that is column or nvl function in an array</summary>
		/// <param name="values">Array to be checked</param>
		/// <returns>Number of columns/nvl functions</returns>
		private int CountColumnOperands(Array values)
		{
		    int count = 0;

		    foreach (object obj in values)
		    {
				if (IsColumnOperand(obj)) count++;
			}

			return count;
		}

		/// <summary>Check if the operand is a column or an nvl function</summary>
		/// <param name="value">value to be checked</param>
		/// <returns>True if column or nvl function, otherwise false</returns>
		private bool IsColumnOperand(object value)
		{
			return (value is ElredorDataColumn) || (value is ElredorNvlFunction);
		}

		/// <summary>Write an item value, taking care of column operands as well</summary>
		/// <param name="value">Item value</param>
		/// <param name="writer">Writer to be used for writing</param>
		private void WriteItemValue(object value, System.IO.BinaryWriter writer, int index)
		{
			ElredorNvlFunction nvl = value as ElredorNvlFunction;

			if (nvl != null)
			{
				WriteColumnOperand(writer, index);
				nvl.Write(writer);
				return;
			}

			ElredorDataColumn col = value as ElredorDataColumn;
            object colValue;

			if (col != null)
			{
				WriteColumnOperand(writer, index);
            	// Column operand names always go through ToUpperCaseName, unlike the constructor,
            	// which keeps derived expressions verbatim.
            	colValue = ElredorDataColumn.ToUpperCaseName(col.Name);
				ElredorAttribute.WriteValue(ElredorAttributeType.Text, writer, ref colValue, true);
				return;
			}
			writer.Write(ElredorBuffer.NameMarker);
			writer.Write(condition_value);
			writer.Write(ElredorBuffer.TypeMarker);
			ElredorAttributeType type;
			// LIKE patterns are typed Alpha on Alpha columns and Text otherwise, so a pattern on a
			// numeric or date column is sent as text.
			if (OperatorType == ElredorConditionOperatorType.Like || OperatorType == ElredorConditionOperatorType.LikeIgnoreCase)
			{
				if (column.Type == ElredorAttributeType.Alpha)
				{
					type = ElredorAttributeType.Alpha;
				}
				else
				{
					type = ElredorAttributeType.Text;
				}
			}
			else
			{
				type = column.Type;
			}
			writer.Write(ElredorDataColumn.GetTypeMarker(type));

			// Write the mark for soundex condition.
			if (OperatorType == ElredorConditionOperatorType.Soundex)
			{
				writer.Write(ElredorBuffer.StatusMarker);
				writer.Write(condition_soundex);
			}
			// A null value writes a null marker after the type marker instead of a value.
			if (value == null)
			{
				writer.Write(ElredorBuffer.NullValueMarker);
				return;
			}

			ElredorAttribute.WriteValue(type, writer, ref value, true);
		}

		/// <summary>Write column operand marker</summary>
		/// <param name="writer">Writer to be used for writing</param>
		/// <param name="index">Column operand index</param>
		private void WriteColumnOperand(System.IO.BinaryWriter writer, int index)
		{
			writer.Write(ElredorBuffer.NameMarker);
			writer.Write(condition_operand);
			// The index counts all array elements, not only column operands, so a column at
			// position 1 after a literal is still written as OPERAND2.
			if (index > 0)
			{
				writer.Write("2");
			}
			writer.Write(ElredorBuffer.TypeMarker);
			writer.Write(ElredorDataColumn.GetTypeMarker(ElredorAttributeType.Text));
		}

		internal override string BufferType
		{
			get
			{
				// Identifies this condition kind in the buffer.
				return ConditionSimple;
			}
		}

		/// <summary>
		/// Returns/sets the condition value used to check this row.
		/// </summary>
		public object Value
		{
			get { return conditionValue; }
			set { conditionValue = value; }
		}

		/// <summary>
		/// Returns the type of the column that is referenced in this condition.
		/// </summary>
		public ElredorAttributeType ColumnType
		{
			get { return column.Type; }
		}

		/// <summary>
		/// Cloned of this simple condition
		/// </summary>
		public override object Clone()
		{
			ElredorSimpleCondition simpleCondition;
			object o;
			// An array value is cloned, but Array.Clone copies only the element references. The
			// column and NVL function are shared with the original.
			if (Value is ICloneable)
			{
				o = ((ICloneable)Value).Clone();
			}
			else
			{
				o = Value;
			}

			if (this.nvlFunction == null)
			{
				// The constructor recomputes the marshal name, so a value set through
				// ColumnMarshalName is not carried over.
				simpleCondition = new ElredorSimpleCondition(column, OperatorType, o);
			}
			else
			{
				simpleCondition = new ElredorSimpleCondition(nvlFunction, OperatorType, o);
			}

			return simpleCondition;
		}

		/// <summary>
		/// Shared compiled pattern: a name is treated as derived when it contains any of these
		/// characters.
		/// </summary>
		private static Regex regexIsDerived = new Regex("[&().: ]", RegexOptions.Compiled);
	}
}
