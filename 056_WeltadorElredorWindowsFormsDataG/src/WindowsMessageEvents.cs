namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    /// <summary>
    /// Windows message numbers the grid handles in WndProc.
    /// </summary>
    internal enum WindowsMessageEvents
    {
        WM_KEYDOWN = 0x0100,
        WM_KEYUP = 0x0101,
    }
}
