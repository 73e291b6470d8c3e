/*
 * Application-level contract of the Excel wrapper. It hands out workbooks (ExecWb,
 * ActiveWorkbook), sheets by name and ranges by address, and exposes application-wide switches as
 * read-write properties. It also offers sheet maintenance, address and formula conversion, and
 * range union. Worksheets, workbooks and ranges returned here are the same interface types that
 * its other members accept, so a result of GetExcelSheet or GetRange can go straight into Copy,
 * SetSheetVisibility or Union. Through IExcelBase, every implementation also exposes its
 * underlying interop object and a way to release it.
 */
using Weltador.Application.Br.ExcelInterface.Enumerations;

namespace Weltador.Application.Br.ExcelInterface
{
	/// <summary>
	/// Excel application interface
	/// </summary>
	public interface IExcelApplication : IExcelBase
	{
		/// <summary>
		/// Takes the whole address as one string. Unlike IExcelWorksheet.GetRange, there is no
		/// sheet to call it on, so the implementation decides which sheet the address is resolved
		/// against.
		/// </summary>
		IExcelRange GetRange(string cell1);

		/// <summary>
		/// To get the currently executing excel workbook
		/// </summary>
		IExcelWorkbook ExecWb { get; set; }

		/// <summary>
		/// Get excel sheet with given name
		/// </summary>
		/// <param name="name">Name of the excel sheet</param>
		/// <returns>the excel sheet</returns>
		IExcelWorksheet GetExcelSheet( string name );

		/// <summary>
		/// To get the currently active excel workbook
		/// </summary>
		IExcelWorkbook ActiveWorkbook { get; }

		/// <summary>
		/// Getting the rendering modes
		/// </summary>
		RenderingMode RenderingMode { get; }

		/// <summary>
		/// This and the settings that follow are plain read-write values. A caller that changes one
		/// for a batch of work can read the old value first and write it back afterwards.
		/// </summary>
		bool ScreenUpdating { get; set; }

		bool DisplayAlerts { get; set; }

		/// <summary>
		/// Returns nothing. To learn which sheet that is, GetFirstVisibleSheetName returns its name
		/// as a string.
		/// </summary>
		void ActivateFirstVisibleSheet();

		/// <summary>
		/// Get the first visible woorksheet
		/// </summary>
		/// <returns>The first visible Excel Worksheet</returns>
		string GetFirstVisibleSheetName();

		bool EnableEvents { get; set; }

		bool DisplayStatusBar { get; set; }

		/// <summary>
		/// Takes an XlCalculation value. EnableCalculation further down is a separate member that
		/// takes a bool.
		/// </summary>
		XlCalculation Calculation { get; set; }

		/// <summary>
		/// Typed as XlMousePointer, so only values of that enumeration can be assigned.
		/// </summary>
		XlMousePointer Cursor { get; set; }

		bool FreezePanes { get; set; }

		bool Split { get; set; }

		void DeleteWeltadorRangeRanges();

		/// <summary>
		/// workbook defaults to null, so a two-argument call compiles; what a null workbook
		/// resolves to is left to the implementation.
		/// </summary>
		void SetSheetVisibility( IExcelWorksheet worksheet, XlSheetVisibility visibility,
											IExcelWorkbook workbook = null );

		/// <summary>
		/// The two flags are independent, so one call can report either condition, both of them, or
		/// neither.
		/// </summary>
		void PrintWarningMessageToEndUser( bool tooManyRowsAtServer, bool baPivotDetected );

		/// <summary>
		/// Takes no arguments, so the sheets it works on must be identified from state held by the
		/// implementing object.
		/// </summary>
		void DeleteGeneratedSheetsForSheetRepeaters();

		/// <summary>
		/// No list is passed in, so the list it works from must be held by the implementing object.
		/// </summary>
		void RemoveGeneratedExcelSheetsInRemoveList();

		/// <summary>
		/// dest is passed by ref, so the implementation may replace the caller's worksheet
		/// reference with another object. Use dest after the call, not a copy of the reference
		/// taken before it.
		/// </summary>
		void Copy( IExcelWorksheet src, ref IExcelWorksheet dest );

		/// <summary>
		/// Same ref contract as Copy: re-read dest after the call, because the reference may now
		/// point to a different worksheet object.
		/// </summary>
		void CopySheetContent( IExcelWorksheet src, ref IExcelWorksheet dest );

		/// <summary>
		/// Replace the font function/source data range address with the OS language supported
		/// </summary>
		/// <param name="address">The font function source data range address</param>
		/// <returns>The OS language supported address</returns>
		string FormatSourceDataForLocalLanguage( string address );

		/// <summary>
		/// Replace OS language supported address with the font function supported address
		/// </summary>
		string ReFormatAddressForLocalLanguage( string address );

		/// <summary>
		/// Returns a value of this library's own ExcelApplicationVersion enumeration, not a version
		/// string.
		/// </summary>
		Enumerations.ExcelApplicationVersion GetExcelApplicationVersion(  );
		/// <summary>
		/// Both the source and target reference styles are explicit arguments, so converting a
		/// result back means a second call with the two styles swapped.
		/// </summary>
		string ConvertFormula(string formula, XlReferenceStyle fromReferenceStyle, XlReferenceStyle toReferenceStyle, XlReferenceType referenceType);

		/// <summary>
		/// Gets the DataTable function name based on the language corrent language.
		/// </summary>
		/// <returns>Returns the correct DataTable function name</returns>
		string GetDataTableFunctionName();
		void ChangeToDesignMode();
		/// <summary>
		/// A method taking a bool, distinct from the Calculation property above, which takes an
		/// XlCalculation value.
		/// </summary>
		void EnableCalculation( bool value );
		void RemoveBaConnection();
		void ReleaseMemory();
		/// <summary>
		/// Union has one overload per argument count, from two ranges here up to thirty (r0 to r29)
		/// at the end, and no params array. Because each overload returns an IExcelRange, more than
		/// thirty ranges can be joined by passing a returned union back in as one argument, for
		/// example Union(Union(r0, ..., r29), r30).
		/// </summary>
		IExcelRange Union(IExcelRange r0, IExcelRange r1);

		/// <summary>
		/// Three-range form; each following overload adds exactly one more range parameter.
		/// </summary>
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14);
		IExcelRange Union(IExcelRange r0, IExcelRange r1,IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15);
		/// <summary>
		/// Eighteen-range form; from here on the overloads also put a space after r1's comma, with
		/// no change in meaning.
		/// </summary>
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26, IExcelRange r27);
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26, IExcelRange r27, IExcelRange r28);
		/// <summary>
		/// The largest form, with thirty ranges; this interface declares no overload with more.
		/// </summary>
		IExcelRange Union(IExcelRange r0, IExcelRange r1, IExcelRange r2, IExcelRange r3, IExcelRange r4, IExcelRange r5, IExcelRange r6, IExcelRange r7, IExcelRange r8, IExcelRange r9, IExcelRange r10, IExcelRange r11, IExcelRange r12, IExcelRange r13, IExcelRange r14, IExcelRange r15, IExcelRange r16, IExcelRange r17, IExcelRange r18, IExcelRange r19, IExcelRange r20, IExcelRange r21, IExcelRange r22, IExcelRange r23, IExcelRange r24, IExcelRange r25, IExcelRange r26, IExcelRange r27, IExcelRange r28, IExcelRange r29);
	}
}
