/*
 * Wraps one Excel interop Slicer behind IExcelSlicer, so callers work through the interface
 * instead of the interop type. Each property and method that touches the slicer, apart from
 * Parent, forwards inside a try block. Any COMException it raises is rethrown as an ExcelException
 * that wraps it, so callers only need to catch one exception type. The slicer is set once in the
 * constructor and never replaced. ContextObject hands it back for calls that need the raw interop
 * object, and the COM helpers defer to ExcelUtilVsto.
 */
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace Weltador.Application.Br.ExcelInterface.Vsto
{
   public class ExcelSlicer : IExcelSlicer
   {       
      /// <summary>
      /// Every member reads or writes this interop slicer directly and nothing is cached, so each
      /// get is a fresh call into Excel.
      /// </summary>
      private readonly Microsoft.Office.Interop.Excel.Slicer vstoObject;

      /// <summary>
      /// Stores the slicer as given. A null argument is accepted here and only surfaces as a
      /// NullReferenceException in the first member that dereferences it.
      /// </summary>
      public ExcelSlicer(Slicer slicer)
      {
         vstoObject = slicer;
      }
      /// <summary>
      /// Returns the interop slicer reference itself, so a change made through it is the same
      /// change this wrapper sees.
      /// </summary>
      public object ContextObject
      {
         get { return vstoObject; }
      }

      /// <summary>
      /// Returns the count that ExcelUtilVsto.ReleaseComObject gives. The field stays set
      /// afterwards, so once the count reaches zero the slicer can no longer be used through this
      /// instance.
      /// </summary>
      public int ReleaseComObject()
      {
         try
         {
            return ExcelUtilVsto.ReleaseComObject(vstoObject);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      /// <summary>
      /// Reports through ExcelUtilVsto whether the held slicer is a COM object. A COM failure
      /// during the check becomes an ExcelException.
      /// </summary>
      public bool IsComObject()
      {
         try
         {
            return ExcelUtilVsto.IsComObject(vstoObject);
         }
         catch (COMException ex)
         {
            throw new ExcelException(ex);
         }
      }

      /// <summary>
      /// Builds a new ExcelWorksheet on every read. The parent is cast with as, so a parent that is
      /// not a Worksheet reaches ExcelWorksheet as null. This getter has no try block, so a
      /// COMException here reaches the caller untranslated.
      /// </summary>
      public IExcelWorksheet Parent
      {
         get { return new ExcelWorksheet(vstoObject.Parent as Worksheet); }
      }

      /// <summary>
      /// The caption string goes to and from Excel unchanged, and any COM error on either side
      /// becomes an ExcelException.
      /// </summary>
      public string Caption
      {
         get
         {
            try
            {
               return vstoObject.Caption;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.Caption = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// Position and size are doubles passed through unchanged, and no range check happens here.
      /// Excel may reject a value with a COMException, which then surfaces as an ExcelException.
      /// </summary>
      public double Top
      {
         get
         {
            try
            {
               return vstoObject.Top;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.Top = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public double Left
      {
         get
         {
            try
            {
               return vstoObject.Left;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.Left = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public double Width
      {
         get
         {
            try
            {
               return vstoObject.Width;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.Width = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      public double Height
      {
         get
         {
            try
            {
               return vstoObject.Height;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.Height = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// Whether the slicer shows its header is read and written straight on the interop object.
      /// </summary>
      public bool DisplayHeader
      {
         get
         {
            try
            {
               return vstoObject.DisplayHeader;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.DisplayHeader = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// The flag is forwarded as is; this wrapper enforces no link between it and the Top, Left,
      /// Width or Height setters.
      /// </summary>
      public bool DisableMoveResizeUI
      {
         get
         {
            try
            {
               return vstoObject.DisableMoveResizeUI;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.DisableMoveResizeUI = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// The value is forwarded as is. Whether it has any effect is left to Excel.
      /// </summary>
      public bool Locked
      {
         get
         {
            try
            {
               return vstoObject.Locked;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.Locked = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// The int is passed straight through. Zero or negative counts are not filtered here and
      /// reach Excel as given.
      /// </summary>
      public int NumberOfColumns
      {
         get
         {
            try
            {
               return vstoObject.NumberOfColumns;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.NumberOfColumns = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// Row height is a double forwarded unchanged, like the size properties above.
      /// </summary>
      public double RowHeight
      {
         get
         {
            try
            {
               return vstoObject.RowHeight;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.RowHeight = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }

      /// <summary>
      /// Typed as object, so whatever the interop Style property returns or accepts passes through
      /// with no conversion. Callers must supply a value Excel understands.
      /// </summary>
      public object Style
      {
         get
         {
            try
            {
               return vstoObject.Style;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
         set
         {
            try
            {
               vstoObject.Style = value;
            }
            catch (COMException ex)
            {
               throw new ExcelException(ex);
            }
         }
      }
   }
}
