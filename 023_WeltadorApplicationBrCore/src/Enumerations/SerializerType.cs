using System;

namespace Weltador.Application.Br.Core.Enumerations
{
	/// <summary>
	/// Describes serializable object types. ( Report/String )
	/// </summary>
	public enum SerializerType
	{
		/// <summary>
		/// Which storage form a serializer exchanges with.
		/// </summary>
		Report, // Represents storage type report which converts an object to another Type Report.
		String // Represents Storage type String which converts an Type Report to a string used for display on UI.
	}
}
