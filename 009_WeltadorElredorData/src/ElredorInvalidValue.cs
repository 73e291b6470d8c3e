/*
 * Pairs a rejected attribute value with its error text, and defines equality and hashing over both
 * fields.
 */
namespace Weltador.Elredor.Data
{
	/// <summary>
	/// Summary description for ElredorInvalidValue.
	/// </summary>
	public class ElredorInvalidValue
	{
		private object attributeValue;
		private string errorText;

		public ElredorInvalidValue(object attributeValue, string errorText)
		{
			this.attributeValue = attributeValue; 																									
			this.errorText = errorText;
		}

		public object Value
		{
			get
			{
				return attributeValue;
			}
		}

		public string ErrorText
		{	
			get 
			{ 
				return errorText;
			}
		}

		public override bool Equals(object obj)
		{
			if (base.Equals(obj)) 
				return true;

			if (obj is ElredorInvalidValue)
			{
				ElredorInvalidValue iv = (ElredorInvalidValue)obj;
				// The values are compared with object ==, which is reference equality, while the
				// error texts are compared as strings.
				return (iv.attributeValue==attributeValue) && (iv.ErrorText==ErrorText);      
			}
			else
				return false;
		}

		public override int GetHashCode()
		{
			// Null fields add nothing to the XOR, so an instance with both fields null hashes to
			// 0.
			int hash = 0;

			if (attributeValue != null)
				hash ^= attributeValue.GetHashCode();

			if (ErrorText != null)
				hash ^= ErrorText.GetHashCode();

			return hash;
		}

		public override string ToString()
		{
			if (attributeValue != null)
				return attributeValue.ToString();
			else
				return "";
		}
	}
}
