using System;

namespace Weltador.Elredor.Data
{
	///<summary>
	/// Represents the datatype for ElredorAttribute.
	///</summary>
	public enum ElredorAttributeType
	{
        /// <summary>
        /// ElredorTimeAttribute reports Time; members are referred to by name, so new entries go at the
        /// end to keep existing numeric values.
        /// </summary>
        Aggregate,
		Alpha,
		Array,
		Binary,
		Boolean,
		Date,		
		Decimal,
		Enumeration,
        GenericAspect,
		Integer,
		Number,
		Text,
		Time,
		TimeStamp,
		Shortcut,
		Unknown,
        SimpleArray,
        LongText,
        Reference
	}
}
