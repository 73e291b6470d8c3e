/*
 * Bit flags selecting which detail views to show; several can be combined in one value.
 */
using System;

namespace Weltador.Elredor.Diagnostics
{
	#region DetailTab
	[Flags]
	public enum DetailTab
	{
		/// <summary>
		/// Info is zero, so a bitwise test for it is always true; compare the whole value to Info
		/// instead.
		/// </summary>
		Info = 0x00000000,
		PLSQLDetails = 0x00000001,
		PLSQLTrace = 0x00000002,
		BodyBufferRRString = 0x00000004,
		BodyBufferRRNative = 0x00000008,
		HeaderBufferRR = 0x00000010,
		ServerTrace = 0x00000020,
		ClientCallStack = 0x00000040,
		Exception = 0x00000080,
		RecordRR = 0x00000100
	}
	#endregion
}
