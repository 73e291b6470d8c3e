using System;

namespace Weltador.Elredor.Data
{
	///<summary>
	/// Options affecting marshalling.
	///</summary>
	[Flags]
	public enum ElredorMarshalOptions
	{
		///<summary>
		/// No additional options.
		///</summary>
		None = 0,
		///<summary>
		/// When specified no top buffer will be produced.
		///</summary>
		ExcludeTopBuffer = 1,
		///<summary>
		/// When specified no attribute names will be transmitted as part of the attribute values. Instead 
		/// we will transmit a hash value and will requiered the column metadata at the unmarshal. It is
		/// the responsibility of the client to acquire the matching metadata for unmarshalling.
		///</summary>
        EncodedAttributeNames = 2
	}
}
