/*
 * Lets the user pick a file and writes a full-memory dump of the current process there through
 * MiniDumpWriteDump from dbghelp.dll. Every outcome, success or failure, is reported in a message
 * box, and nothing is thrown to the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Weltador.Elredor.Diagnostics
{
	/// <summary>
	/// Asks where to write a memory dump of the running client and writes it with the system's
	/// dump writer (dbghelp MiniDumpWriteDump). Where that writer is not present the user is told so.
	/// </summary>
	internal static class ElredorMiniDumpDialog
	{
		private const int MiniDumpWithFullMemory = 0x00000002;

		[DllImport("dbghelp.dll", SetLastError = true)]
		private static extern bool MiniDumpWriteDump(IntPtr hProcess, int processId, Microsoft.Win32.SafeHandles.SafeFileHandle hFile, int dumpType, IntPtr exceptionParam, IntPtr userStreamParam, IntPtr callbackParam);

		public static void ShowMemoryDumpDialog(IWin32Window owner)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				Process process = Process.GetCurrentProcess();
				dialog.Filter = "Dump files (*.dmp)|*.dmp|All files (*.*)|*.*";
				dialog.Title = "Create Memory Dump";
				// The default name joins the process name with the local time in yyyyMMdd_HHmmss
				// form.
				dialog.FileName = process.ProcessName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".dmp";
				if (dialog.ShowDialog(owner) != DialogResult.OK)
					return;

				try
				{
					bool written;
					using (FileStream stream = new FileStream(dialog.FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.Write))
					{
						// The stream is only open around this call; the result is checked after it
						// closes, and a false result turns into an IOException carrying the Win32
						// error code.
						written = MiniDumpWriteDump(process.Handle, process.Id, stream.SafeFileHandle, MiniDumpWithFullMemory, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
					}
					if (!written)
						throw new IOException("MiniDumpWriteDump failed with error " + Marshal.GetLastWin32Error());
					MessageBox.Show(owner, "Memory dump written to " + dialog.FileName, "Create Memory Dump", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (Exception ex)
				{
					// When dbghelp or its entry point cannot be found, the file created above is
					// still empty, so it is deleted; on other failures it is left in place.
					if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
						File.Delete(dialog.FileName);
					MessageBox.Show(owner, "The memory dump could not be written: " + ex.Message, "Create Memory Dump", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
	}
}
