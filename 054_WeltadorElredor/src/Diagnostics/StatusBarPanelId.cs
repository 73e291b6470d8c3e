namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Positions of the debug console's status bar panels, in the order the designer adds them.
	/// </summary>
	internal enum StatusBarPanelId
	{
		BytesSent = 0,
		BytesReceived = 1,
		InvokeCount = 2,
		RowsInDisplay = 3,
		User = 4,
		Time = 5
	}
}
