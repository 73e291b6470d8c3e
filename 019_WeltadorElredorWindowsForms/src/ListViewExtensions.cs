using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Shows the sort direction arrow in a list view's column header (the native header's HDF_SORTUP /
   /// HDF_SORTDOWN format flags). Where the list view has no native Win32 header the call does nothing.
   /// </summary>
   internal static class ListViewExtensions
   {
      [StructLayout(LayoutKind.Sequential)]
      private struct HDITEM
      {
         public int mask;
         public int cxy;
         public IntPtr pszText;
         public IntPtr hbm;
         public int cchTextMax;
         public int fmt;
         public IntPtr lParam;
         public int iImage;
         public int iOrder;
         public uint type;
         public IntPtr pvFilter;
         public uint state;
      }

      private const int LVM_GETHEADER = 0x1000 + 31;
      private const int HDM_GETITEM = 0x1200 + 11;
      private const int HDM_SETITEM = 0x1200 + 12;
      private const int HDI_FORMAT = 0x0004;
      private const int HDF_SORTUP = 0x0400;
      private const int HDF_SORTDOWN = 0x0200;

      [DllImport("user32.dll", EntryPoint = "SendMessage")]
      private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

      [DllImport("user32.dll", EntryPoint = "SendMessage")]
      private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref HDITEM lParam);

      /// <summary>
      /// Marks the column colIndex with the arrow of sortOrder and clears the arrow of every other column.
      /// </summary>
      public static void SetSortIcon(ListView listView, int colIndex, SortOrder sortOrder)
      {
         if (Environment.OSVersion.Platform != PlatformID.Win32NT || !listView.IsHandleCreated)
            return;

         IntPtr header = SendMessage(listView.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
         if (header == IntPtr.Zero)
            return;

         for (int i = 0; i < listView.Columns.Count; i++)
         {
            HDITEM item = new HDITEM();
            item.mask = HDI_FORMAT;
            SendMessage(header, HDM_GETITEM, new IntPtr(i), ref item);
            item.fmt &= ~(HDF_SORTUP | HDF_SORTDOWN);
            if (i == colIndex && sortOrder == SortOrder.Ascending)
               item.fmt |= HDF_SORTUP;
            else if (i == colIndex && sortOrder == SortOrder.Descending)
               item.fmt |= HDF_SORTDOWN;
            SendMessage(header, HDM_SETITEM, new IntPtr(i), ref item);
         }
      }
   }
}
