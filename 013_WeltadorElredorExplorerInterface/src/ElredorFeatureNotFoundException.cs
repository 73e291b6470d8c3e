using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Thrown to indicate that an internal Elredor Framework Error of some kind has occurred
	/// </summary>
	public class ElredorFeatureNotFoundException : ElredorSystemException
	{
		/// <summary>
		/// Initializes an instance of Weltador.Elredor.Explorer.Interfaces.ElredorFeatureNotFoundException with the specified
		/// error message and inner exception.
		/// </summary>
		public ElredorFeatureNotFoundException(string message, Exception innerException) : base(message, innerException)
		{
		}

		/// <summary>
		/// Initializes an instance of Weltador.Elredor.Explorer.Interfaces.ElredorFeatureNotFoundException with the specified
		/// error message.
		/// </summary>
		public ElredorFeatureNotFoundException(string message) : base(message)
		{
		}
	}
}
