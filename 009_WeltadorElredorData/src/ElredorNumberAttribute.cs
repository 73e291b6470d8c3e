using System;
using System.IO;
using System.Globalization;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
	/// <summary>
	/// Attribute holding a floating point number value.
	/// </summary>
	public class ElredorNumberAttribute : ElredorAttribute
	{
		// This will be used for ToString when marshalling 
		private static NumberFormatInfo nfi;

		/// <summary>
		/// This fixed format is used for wire encoding and ToString, independent of the current
		/// culture: -1234.5 is written as "-1234.5", with no group separators.
		/// </summary>
		static ElredorNumberAttribute()
		{
			nfi = new NumberFormatInfo();

			nfi.NumberNegativePattern = 1;
			nfi.NumberGroupSeparator = "";
			nfi.NumberDecimalSeparator = ".";
			nfi.NumberDecimalDigits = 15;
		}

		#region ElredorNumberAttribute constructors
		public ElredorNumberAttribute()
		{
		}

		public ElredorNumberAttribute(double initialValue)
		{
			this.SetValue(initialValue);
		}
		#endregion

		#region Value setter and getter methods
		public double GetValue(double defaultValue)
		{         
			return (double)GetInternalValue(defaultValue);
		}

		public void SetValue(double newValue)
		{
			SetInternalValue((object)newValue, true);
		}
		#endregion
		
		public override ElredorAttributeType GetAttributeType()
		{
			return ElredorAttributeType.Number;
		}
        
		public override Type GetValueType()
		{
			return typeof(System.Double);
		}
	
		#region Marshalling methods

		/// <summary>
		/// A string value is written unchanged so NaN or infinity tokens read back from the wire
		/// survive a round trip.
		/// </summary>
		internal static void WriteValue(BinaryWriter writer, object value)
		{
			// String can be a Json NaN or +/- infinity, which will not
			// be treated as a number, must be kept as string


			if (value is string)   
				writer.Write((string)value);      
			else
				writer.Write(((double)value).ToString(nfi));          
		}  		
	
		/// <summary>
		/// A token that is not a number is kept as a raw string in value, so callers may get a
		/// string instead of a double.
		/// </summary>
		internal static void ReadValue(ElredorTokenReader tr, ElredorDataColumn column, ref object value)
		{
			string token = tr.GetToken();
			try
			{
				value = Convert.ToDouble(token, nfi);
			}
			catch(System.FormatException)
			{
				// Token did not parse as a number, so put raw token in value
				value = token;
			}
		}
		#endregion

		public override void Parse(string s)
		{        
			SetValue(Convert.ToDouble(s, nfi));
		}
        
		/// <summary>
		/// Parsing accepts a trailing sign and thousands separators, but nfi's group separator is
		/// empty, so "1,000" depends on that setting.
		/// </summary>
		public override bool TryParse(string s, out object value)
		{
			if (ElredorString.IsEmpty(s))
			{
				value = null;
				return true;
			}

			double tmp;
			bool success = double.TryParse(s, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
				NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint |
				NumberStyles.AllowThousands | NumberStyles.AllowExponent, (IFormatProvider)nfi, out tmp);
			value = tmp;
			return success;
		}

		public override int CompareTo(ElredorAttribute attr)
		{
			if(this == attr)
				return 0; // Same attribute

			if( attr is ElredorNumberAttribute ) //Check
			{
				if(this.IsNull && attr.IsNull)
					return 0;
				
				if(this.IsNull != attr.IsNull)	//if one is fndnull and the other is not
					return this.IsNull ? -1 : 1;
				return GetValue(Double.MinValue).CompareTo( ((ElredorNumberAttribute) attr).GetValue(Double.MinValue) );
			}       
            
			return 1; // Not the same
		}

		public override string ToString()
		{
			return Format(nfi);
		}

		public override string Format()
		{
			return Format(CultureInfo.CurrentCulture.NumberFormat);
		}

		/// <summary>
		/// Null formats as an empty string; Format uses the current culture while ToString uses the
		/// fixed wire format.
		/// </summary>
		private string Format(IFormatProvider provider)
		{
			if(IsNull)
			{
				return "";
			}
			else
			{
				return GetValue(Double.NaN).ToString(provider);
			}
		}
	}
}
