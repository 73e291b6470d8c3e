namespace Weltador.Application.Br.Core.Enumerations
{
	/// <summary>
	/// Represents WELTADOR DataTypes for dimensions or facts.
	/// </summary>
	public enum Datatype
	{
		/// <summary>
		/// TypeUnknown covers types that cannot be mapped.
		/// </summary>
		TypeString,
		TypeNumber,
		TypeDate,
		TypeFolder,
		TypeUnknown,
		ARRAY
	}
}
