using System;

namespace Weltador.Application.Br.Core.Enumerations
{
	/// <summary>
	/// Describes one acceptable special input to WELTADOR Application Client LOVs.
	/// </summary>
	[Flags]
	public enum LovDisplayType : short
	{
		/// <summary>
		/// Flags that can be combined with bitwise OR. 0x0020 is left unused, so GlobalParam takes
		/// 0x0040.
		/// </summary>
		Value = 0x0001,
		Parameter = 0x0002,
		CsVariable = 0x0004,
		WildCard = 0x0008,
		Repeater = 0x0010,

		/// <summary>
		/// The bit 32 (because system parameter bit is 32)
		/// </summary>
		GlobalParam = 0x0040,

		/// <summary>
		/// What the value list dialog lists: nothing chosen, typed-in values, the values of the
		/// model, ids with descriptions, or descriptions only.
		/// </summary>
		Empty = 0,
		LOV_MANUAL = 0x0080,
		LOV_IN_MODEL = 0x0100,
		Model = 0x0200,
		BOTH = 0x0400,
		DescriptionOnly = 0x0800
	}
}
