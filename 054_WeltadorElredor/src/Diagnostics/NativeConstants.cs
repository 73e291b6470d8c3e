namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Win32 values used when handling window activation by mouse click.
	/// </summary>
	internal static class NativeConstants
	{
		#region WM_MOUSEACTIVATE constants for window activation

		/// <summary>
		/// Needed when a window is activated, that is then used with menuitems
		/// specified accompanied with the message handling of WM_MOUSEACTIVATE
		/// </summary>
		internal const uint WM_MOUSEACTIVATE = 0x0021;

		/// <summary>
		/// Values specified with returns from the WM_MOUSEACTIVATE message
		/// </summary>
		internal const uint MA_ACTIVATE = 0x0001;
		/// <summary>
		/// The EAT variants activate or not but also discard the mouse message.
		/// </summary>
		internal const uint MA_ACTIVATEANDEAT = 0x0002;
		internal const uint MA_NOACTIVATE = 0x0003;
		internal const uint MA_NOACTIVATEANDEAT = 0x0004;

		#endregion
	}
}
