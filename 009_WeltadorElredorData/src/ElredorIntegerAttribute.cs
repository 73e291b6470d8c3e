/*
 * Wraps a 64-bit integer value in the attribute base class, converting it to and from text for
 * parsing and marshalling and ordering it against other integer attributes. Values pass through
 * the base class's internal getter and setter, and empty text stands for null.
 */
using System;
using System.IO;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
	/// <summary>
	/// Attribute holding a 64-bit integer value.
	/// </summary>
	public class ElredorIntegerAttribute : ElredorAttribute
	{
		#region	ElredorIntegerAttribute constructors
		public ElredorIntegerAttribute()
		{
		}

		public ElredorIntegerAttribute(long initialValue)
		{
			this.SetValue(initialValue);
		}
		#endregion

		#region	Value setter and getter methods
		public long GetValue(long defaultValue)
		{
			return (long)GetInternalValue(defaultValue);
		}

		public void SetValue(long newValue)
		{
			SetInternalValue((object)newValue, true);
		}
		#endregion

		public override void Parse(string s)
		{
			// Empty text marks the attribute null; any other text goes to Int64.Parse, which
			// throws on non-numeric or out-of-range input.
			if(ElredorString.IsEmpty(s))
			{
				this.IsNull = true;
			}
			else
			{
				SetValue(Int64.Parse(s));
			}
		}

				
		/// <summary>
		/// Empty text succeeds with a null value; invalid text returns false, and value then holds
		/// 0 because Int64.TryParse sets that on failure.
		/// </summary>
		public override bool TryParse(string s, out object value)
		{
			if (ElredorString.IsEmpty(s))
			{
				value = null;
				return true;
			}
			
			long tmp;
			bool success = Int64.TryParse(s, out tmp);
			value = tmp;

			return success;
		}

		public override ElredorAttributeType GetAttributeType()
		{
			return ElredorAttributeType.Integer;
		}
        
		public override Type GetValueType()
		{
			return typeof(System.Int64);
		}

		#region	Marshalling methods
		internal static void WriteValue(BinaryWriter writer, object value)
		{	
			// The value is written as its string form, which BinaryWriter.Write(string) prefixes
			// with its length.
			writer.Write(Convert.ToString(value));         
		}    

		internal static void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref object value)
		{						
			object dummy = String.Empty;
			
			// Columns marked LPA or LPT carry length-prefixed text, which is read first and then
			// converted; any other column, or no column at all, takes the next token.
			if(column != null)
				if (column.TypeMarker == "LPA" || column.TypeMarker == "LPT")
				{
					ElredorLengthPrefixedTextUtil.ReadValue(tr,ref dummy);			
					value = Convert.ToInt64((string)dummy);
					return;
				}
													
			value = Convert.ToInt64(tr.GetToken());
		}
		#endregion

		/// <summary>
		/// Null sorts as lower: a null left side returns -1, and a null
		/// right side is read as Int64.MinValue.
		/// </summary>
		public override int CompareTo(ElredorAttribute attr)
		{
			if(this == attr)
				return 0; // Same attribute

			if( attr is ElredorIntegerAttribute ) //Check
			{
				if(this.IsNull && attr.IsNull)
					return 0;

				if(this.IsNull)
					return -1;
				
				if(!this.IsNull)	//if one is fndnull and the other is not
					return GetValue(Int64.MinValue).CompareTo( ((ElredorIntegerAttribute) attr).GetValue(Int64.MinValue) );
			}       
            
			return 1; // Not the same
		}
	}
}
