/*
 * Converts values between the add-in's own Excel enumerations, reached through the Interface
 * alias, and the same-named enumerations of the Excel and Office interop libraries, in both
 * directions. Each static method is one switch over its argument, so no state is shared and the
 * methods can be called in any order. Methods named ToVsto take an Interface value and return the
 * interop value, and methods named ToInterface go the other way. Since a C# enum variable can hold
 * any integer, some inputs match no case. Most methods then return a fixed fallback member, while
 * the chart-type pair and the interface-side shape-type conversion throw instead.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Interface = Weltador.Application.Br.ExcelInterface;

namespace Weltador.Application.Br.ExcelInterface.Vsto.Enumerations
{
   /// <summary>
   /// Holds only static methods with no fields, so callers never create an instance. Each enum pair
   /// is kept in step by hand: adding a member to either enumeration needs a new case here, or the
   /// value silently takes the method's fallback (or throws, for chart types).
   /// </summary>
   public class EnumUtil
   {
      /// <summary>
      /// Maps each of the three Interface selection modes to its interop member of the same name.
      /// The matching reverse conversion is ToInterfaceXlEnableSelection further down, and both
      /// directions list the same three members, so a listed value survives a round trip unchanged.
      /// </summary>
      public static XlEnableSelection ToVstoXlEnableSelection(
         Interface.Enumerations.XlEnableSelection interfaceXlEnableSelection)
      {
         switch (interfaceXlEnableSelection)
         {
            case Interface.Enumerations.XlEnableSelection.XlNoSelection: return XlEnableSelection.xlNoSelection;
            case Interface.Enumerations.XlEnableSelection.XlNoRestrictions: return XlEnableSelection.xlNoRestrictions;
            case Interface.Enumerations.XlEnableSelection.XlUnlockedCells: return XlEnableSelection.xlUnlockedCells;
         }

         // Reached only when no case matched, for example a value cast from an integer outside the
         // listed members. It then becomes xlNoSelection, the same fallback the reverse method
         // uses, so an unmatched value ends as no selection on both sides.
         return XlEnableSelection.xlNoSelection;
      }


      /// <summary>
      /// Converts an insert shift direction to the interop member of the same name, for right or
      /// down. This class converts shift directions for inserts in this direction only; delete
      /// directions use the separate XlDeleteShiftDirection pair.
      /// </summary>
      public static XlInsertShiftDirection ToVstoXlInsertShiftDirection(
         Interface.Enumerations.XlInsertShiftDirection interfaceXlInsertShiftDirection)
      {
         switch (interfaceXlInsertShiftDirection)
         {
            case Interface.Enumerations.XlInsertShiftDirection.XlShiftToRight: return XlInsertShiftDirection.xlShiftToRight;
            case Interface.Enumerations.XlInsertShiftDirection.XlShiftDown: return XlInsertShiftDirection.xlShiftDown;
         }

         // Any value other than the two listed falls back to xlShiftDown. A caller that passes an
         // unexpected value therefore gets cells pushed downward rather than an error, which a
         // maintainer should keep in mind when adding members to the Interface enumeration.
         return XlInsertShiftDirection.xlShiftDown;
      }


      /// <summary>
      /// Converts an Interface slicer sort order to the interop order with the same name, covering
      /// ascending, descending and data-source order.
      /// </summary>
      public static XlSlicerSort ToVstoXlSlicerSort(
         Interface.Enumerations.XlSlicerSort interfaceXlSlicerSort)
      {
         switch (interfaceXlSlicerSort)
         {
            case Interface.Enumerations.XlSlicerSort.XlSlicerSortAscending: return XlSlicerSort.xlSlicerSortAscending;
            case Interface.Enumerations.XlSlicerSort.XlSlicerSortDataSourceOrder: return XlSlicerSort.xlSlicerSortDataSourceOrder;
            case Interface.Enumerations.XlSlicerSort.XlSlicerSortDescending: return XlSlicerSort.xlSlicerSortDescending;

            // Unmatched input becomes ascending here, while the reverse method falls back to
            // descending. As a worked trace, an unmatched interop value goes to Interface
            // descending and then back to xlSlicerSortDescending, not to ascending.
            default: return XlSlicerSort.xlSlicerSortAscending;
         }
      }


      /// <summary>
      /// Reverse of ToVstoXlSlicerSort over the same three members, so xlSlicerSortAscending
      /// becomes the Interface ascending member and converts back to xlSlicerSortAscending.
      /// </summary>
      public static Interface.Enumerations.XlSlicerSort ToInterfaceXlSlicerSort(
         XlSlicerSort vstoXlSlicerSort)
      {
         switch (vstoXlSlicerSort)
         {
            case XlSlicerSort.xlSlicerSortAscending: return Interface.Enumerations.XlSlicerSort.XlSlicerSortAscending;
            case XlSlicerSort.xlSlicerSortDataSourceOrder: return Interface.Enumerations.XlSlicerSort.XlSlicerSortDataSourceOrder;
            case XlSlicerSort.xlSlicerSortDescending: return Interface.Enumerations.XlSlicerSort.XlSlicerSortDescending;
         }

         // Fallback for interop values not covered by a case. It is descending, which differs from
         // the ascending fallback of the forward method, so code relying on the default sort order
         // must check which direction it calls.
         return Interface.Enumerations.XlSlicerSort.XlSlicerSortDescending;
      }


      /// <summary>
      /// Maps the three Interface calculation modes, manual, automatic and semiautomatic, to the
      /// interop mode of the same name.
      /// </summary>
      public static XlCalculation ToVstoXlCalculation(
         Interface.Enumerations.XlCalculation interfaceXlCalculation)
      {
         switch (interfaceXlCalculation)
         {
            case Interface.Enumerations.XlCalculation.XlCalculationManual: return XlCalculation.xlCalculationManual;
            case Interface.Enumerations.XlCalculation.XlCalculationAutomatic: return XlCalculation.xlCalculationAutomatic;
            case Interface.Enumerations.XlCalculation.XlCalculationSemiautomatic: return XlCalculation.xlCalculationSemiautomatic;
         }

         // Any unmatched Interface value ends up as automatic calculation, which matches the
         // fallback of ToInterfaceXlCalculation, so an unknown mode is treated as automatic on
         // both sides.
         return XlCalculation.xlCalculationAutomatic;
      }


      /// <summary>
      /// Converts an interop mouse pointer to the Interface pointer of the same name for the four
      /// listed shapes: default, I-beam, northwest arrow and wait.
      /// </summary>
      public static Interface.Enumerations.XlMousePointer ToInterfaceXlMousePointer(
         XlMousePointer vstoXlMousePointer)
      {
         switch (vstoXlMousePointer)
         {
            case XlMousePointer.xlDefault: return Interface.Enumerations.XlMousePointer.XlDefault;
            case XlMousePointer.xlIBeam: return Interface.Enumerations.XlMousePointer.XlIBeam;
            case XlMousePointer.xlNorthwestArrow: return Interface.Enumerations.XlMousePointer.XlNorthwestArrow;
            case XlMousePointer.xlWait: return Interface.Enumerations.XlMousePointer.XlWait;
         }

         // An interop pointer outside the four listed members reads back as the default pointer,
         // so the Interface side never sees a pointer shape it has no member for.
         return Interface.Enumerations.XlMousePointer.XlDefault;
      }


      /// <summary>
      /// Reverse of ToInterfaceXlMousePointer over the same four members. A pointer read from Excel
      /// and converted back therefore returns unchanged when it is one of these four.
      /// </summary>
      public static XlMousePointer ToVstoXlMousePointer(
         Interface.Enumerations.XlMousePointer interfaceXlMousePointer)
      {
         switch (interfaceXlMousePointer)
         {
            case Interface.Enumerations.XlMousePointer.XlDefault: return XlMousePointer.xlDefault;
            case Interface.Enumerations.XlMousePointer.XlIBeam: return XlMousePointer.xlIBeam;
            case Interface.Enumerations.XlMousePointer.XlNorthwestArrow: return XlMousePointer.xlNorthwestArrow;
            case Interface.Enumerations.XlMousePointer.XlWait: return XlMousePointer.xlWait;
         }

         // Unmatched Interface values set the default pointer, the same fallback as the opposite
         // direction.
         return XlMousePointer.xlDefault;
      }


      /// <summary>
      /// Converts an interop calculation mode back to the Interface mode, for the same three
      /// members that ToVstoXlCalculation handles.
      /// </summary>
      public static Interface.Enumerations.XlCalculation ToInterfaceXlCalculation(
         XlCalculation vstoXlCalculation)
      {
         switch (vstoXlCalculation)
         {
            case XlCalculation.xlCalculationManual: return Interface.Enumerations.XlCalculation.XlCalculationManual;
            case XlCalculation.xlCalculationAutomatic: return Interface.Enumerations.XlCalculation.XlCalculationAutomatic;
            case XlCalculation.xlCalculationSemiautomatic: return Interface.Enumerations.XlCalculation.XlCalculationSemiautomatic;
         }

         // Interop values other than manual, automatic and semiautomatic read back as automatic,
         // matching the forward fallback.
         return Interface.Enumerations.XlCalculation.XlCalculationAutomatic;
      }


      /// <summary>
      /// Maps the four Interface reference types, which combine absolute or relative addressing of
      /// rows and columns, to the interop member of the same name.
      /// </summary>
      public static XlReferenceType ToVstoXlReferenceType(
         Interface.Enumerations.XlReferenceType interfaceXlReferenceType)
      {
         switch (interfaceXlReferenceType)
         {
            case Interface.Enumerations.XlReferenceType.XlAbsolute: return XlReferenceType.xlAbsolute;
            case Interface.Enumerations.XlReferenceType.XlAbsRowRelColumn: return XlReferenceType.xlAbsRowRelColumn;
            case Interface.Enumerations.XlReferenceType.XlRelative: return XlReferenceType.xlRelative;
            case Interface.Enumerations.XlReferenceType.XlRelRowAbsColumn: return XlReferenceType.xlRelRowAbsColumn;
         }

         // Unmatched Interface values become fully relative references. The reverse conversion
         // falls back to relative as well.
         return XlReferenceType.xlRelative;
      }


      /// <summary>
      /// Reverse conversion for reference types, over the same four members. It shares its name
      /// with the calculation conversion above, and the compiler picks between them by the
      /// argument's type: an XlReferenceType argument reaches this method, an XlCalculation
      /// argument the other one.
      /// </summary>
      public static Interface.Enumerations.XlReferenceType ToInterfaceXlCalculation(
         XlReferenceType vstoXlReferenceType)
      {
         switch (vstoXlReferenceType)
         {
            case XlReferenceType.xlAbsolute: return Interface.Enumerations.XlReferenceType.XlAbsolute;
            case XlReferenceType.xlAbsRowRelColumn: return Interface.Enumerations.XlReferenceType.XlAbsRowRelColumn;
            case XlReferenceType.xlRelative: return Interface.Enumerations.XlReferenceType.XlRelative;
            case XlReferenceType.xlRelRowAbsColumn: return Interface.Enumerations.XlReferenceType.XlRelRowAbsColumn;
         }

         // Interop reference types that match no case read back as relative, the same fallback as
         // ToVstoXlReferenceType.
         return Interface.Enumerations.XlReferenceType.XlRelative;
      }


      /// <summary>
      /// Converts where a chart is placed, as a new sheet, as an object or automatically, to the
      /// interop member of the same name.
      /// </summary>
      public static XlChartLocation ToVstoXlChartLocation(
         Interface.Enumerations.XlChartLocation interfaceXlChartLocation)
      {
         switch (interfaceXlChartLocation)
         {
            case Interface.Enumerations.XlChartLocation.XlLocationAsNewSheet: return XlChartLocation.xlLocationAsNewSheet;
            case Interface.Enumerations.XlChartLocation.XlLocationAsObject: return XlChartLocation.xlLocationAsObject;
            case Interface.Enumerations.XlChartLocation.XlLocationAutomatic: return XlChartLocation.xlLocationAutomatic;

            // This method places its fallback inside the switch as a default label, while others
            // return after the switch; both forms behave the same. Unmatched input here becomes
            // automatic placement.
            default: return XlChartLocation.xlLocationAutomatic;
         }
      }


      /// <summary>
      /// Reverse of ToVstoXlChartLocation over the same three placements, so a listed location
      /// survives a round trip unchanged.
      /// </summary>
      public static Interface.Enumerations.XlChartLocation ToInterfaceXlChartLocation(
         XlChartLocation vstoXlChartLocation)
      {
         switch (vstoXlChartLocation)
         {
            case XlChartLocation.xlLocationAsNewSheet: return Interface.Enumerations.XlChartLocation.XlLocationAsNewSheet;
            case XlChartLocation.xlLocationAsObject: return Interface.Enumerations.XlChartLocation.XlLocationAsObject;
            case XlChartLocation.xlLocationAutomatic: return Interface.Enumerations.XlChartLocation.XlLocationAutomatic;
         }

         // An interop placement outside the three listed reads back as automatic, the same
         // fallback as the forward method.
         return Interface.Enumerations.XlChartLocation.XlLocationAutomatic;
      }


      /// <summary>
      /// Converts an interop selection mode back to the Interface mode, the reverse of
      /// ToVstoXlEnableSelection, over the same three members.
      /// </summary>
      public static Interface.Enumerations.XlEnableSelection ToInterfaceXlEnableSelection(
         XlEnableSelection vstoInterfaceXlEnableSelection)
      {
         switch (vstoInterfaceXlEnableSelection)
         {
            case XlEnableSelection.xlNoSelection: return Interface.Enumerations.XlEnableSelection.XlNoSelection;
            case XlEnableSelection.xlNoRestrictions: return Interface.Enumerations.XlEnableSelection.XlNoRestrictions;
            case XlEnableSelection.xlUnlockedCells: return Interface.Enumerations.XlEnableSelection.XlUnlockedCells;

            // Unmatched interop values read back as no selection, which is also the forward
            // fallback.
            default: return Interface.Enumerations.XlEnableSelection.XlNoSelection;
         }
      }


      /// <summary>
      /// Maps the two Interface delete shift directions, up and to the left, to their interop
      /// members. ToInterfaceXlDeleteShiftDirection handles the opposite direction over the same
      /// two values.
      /// </summary>
      public static XlDeleteShiftDirection ToVstoXlDeleteShiftDirection(
         Interface.Enumerations.XlDeleteShiftDirection interfaceXlDeleteShiftDirection)
      {
         switch (interfaceXlDeleteShiftDirection)
         {
            case Interface.Enumerations.XlDeleteShiftDirection.XlShiftUp: return XlDeleteShiftDirection.xlShiftUp;
            case Interface.Enumerations.XlDeleteShiftDirection.XlShiftToLeft: return XlDeleteShiftDirection.xlShiftToLeft;

            // Unmatched input shifts cells to the left. Both directions of this pair share that
            // fallback.
            default: return XlDeleteShiftDirection.xlShiftToLeft;
         }
      }


      /// <summary>
      /// Converts between the A1 and R1C1 reference styles. This class converts reference styles
      /// only toward the interop side.
      /// </summary>
      public static XlReferenceStyle ToVstoXlReferenceStyle(
         Interface.Enumerations.XlReferenceStyle interfaceXlReferenceStyle)
      {
         switch (interfaceXlReferenceStyle)
         {
            case Interface.Enumerations.XlReferenceStyle.XlA1: return XlReferenceStyle.xlA1;
            case Interface.Enumerations.XlReferenceStyle.XlR1C1: return XlReferenceStyle.xlR1C1;
            // Any value other than the two listed becomes A1 style, so an unexpected value still
            // yields a usable style rather than an error.
            default: return XlReferenceStyle.xlA1;
         }
      }


      /// <summary>
      /// Converts an interop delete shift direction back to the Interface member of the same name,
      /// for up and to the left.
      /// </summary>
      public static Interface.Enumerations.XlDeleteShiftDirection ToInterfaceXlDeleteShiftDirection(
         XlDeleteShiftDirection vstoInterfaceXlDeleteShiftDirection)
      {
         switch (vstoInterfaceXlDeleteShiftDirection)
         {
            case XlDeleteShiftDirection.xlShiftUp: return Interface.Enumerations.XlDeleteShiftDirection.XlShiftUp;
            case XlDeleteShiftDirection.xlShiftToLeft: return Interface.Enumerations.XlDeleteShiftDirection.XlShiftToLeft;
         }

         // Interop values other than the two listed read back as shift to the left, matching the
         // forward fallback.
         return Interface.Enumerations.XlDeleteShiftDirection.XlShiftToLeft;
      }


      /// <summary>
      /// Converts only the two special color indexes, none and automatic. Every other Interface
      /// value, including any numbered palette entry the Interface enumeration may define, ends as
      /// automatic.
      /// </summary>
      public static XlColorIndex ToVstoXlColorIndex(
         Interface.Enumerations.XlColorIndex interfaceXlColorIndex)
      {
         switch (interfaceXlColorIndex)
         {
            case Interface.Enumerations.XlColorIndex.XlColorIndexNone: return XlColorIndex.xlColorIndexNone;
            case Interface.Enumerations.XlColorIndex.XlColorIndexAutomatic: return XlColorIndex.xlColorIndexAutomatic;
         }

         // The fallback is automatic, so for example a value cast from an integer that matches
         // neither case comes out as xlColorIndexAutomatic, not as the palette color that integer
         // might otherwise suggest.
         return XlColorIndex.xlColorIndexAutomatic;
      }


      /// <summary>
      /// Reverse of ToVstoXlColorIndex for the same two special indexes.
      /// </summary>
      public static Interface.Enumerations.XlColorIndex ToInterfaceXlColorIndex(
         XlColorIndex vstoInterfaceXlColorIndex)
      {
         switch (vstoInterfaceXlColorIndex)
         {
            case XlColorIndex.xlColorIndexNone: return Interface.Enumerations.XlColorIndex.XlColorIndexNone;
            case XlColorIndex.xlColorIndexAutomatic: return Interface.Enumerations.XlColorIndex.XlColorIndexAutomatic;
         }

         // Any interop color index other than none reads back as automatic, so a specific palette
         // color read from Excel is not preserved through this method.
         return Interface.Enumerations.XlColorIndex.XlColorIndexAutomatic;
      }


      /// <summary>
      /// Maps the eight Interface line styles, from continuous through slant dash-dot and including
      /// none, to the interop member with the same name.
      /// </summary>
      public static XlLineStyle ToVstoXlLineStyle(
         Interface.Enumerations.XlLineStyle interfaceXlLineStyle)
      {
         switch (interfaceXlLineStyle)
         {
            case Interface.Enumerations.XlLineStyle.XlContinuous: return XlLineStyle.xlContinuous;
            case Interface.Enumerations.XlLineStyle.XlDash: return XlLineStyle.xlDash;
            case Interface.Enumerations.XlLineStyle.XlDashDot: return XlLineStyle.xlDashDot;
            case Interface.Enumerations.XlLineStyle.XlDashDotDot: return XlLineStyle.xlDashDotDot;
            case Interface.Enumerations.XlLineStyle.XlDot: return XlLineStyle.xlDot;
            case Interface.Enumerations.XlLineStyle.XlDouble: return XlLineStyle.xlDouble;
            case Interface.Enumerations.XlLineStyle.XlLineStyleNone: return XlLineStyle.xlLineStyleNone;
            case Interface.Enumerations.XlLineStyle.XlSlantDashDot: return XlLineStyle.xlSlantDashDot;

            // Unmatched input draws a continuous line. The reverse method uses the same fallback,
            // so unknown styles become continuous in both directions.
            default: return XlLineStyle.xlContinuous;
         }
      }


      /// <summary>
      /// Reverse of ToVstoXlLineStyle over the same eight members, so a listed style such as
      /// xlDashDot reads back as the Interface dash-dot member and converts back unchanged.
      /// </summary>
      public static Interface.Enumerations.XlLineStyle ToInterfaceXlLineStyle(
         XlLineStyle vstoInterfaceXlLineStyle)
      {
         switch (vstoInterfaceXlLineStyle)
         {
            case XlLineStyle.xlContinuous: return Interface.Enumerations.XlLineStyle.XlContinuous;
            case XlLineStyle.xlDash: return Interface.Enumerations.XlLineStyle.XlDash;
            case XlLineStyle.xlDashDot: return Interface.Enumerations.XlLineStyle.XlDashDot;
            case XlLineStyle.xlDashDotDot: return Interface.Enumerations.XlLineStyle.XlDashDotDot;
            case XlLineStyle.xlDot: return Interface.Enumerations.XlLineStyle.XlDot;
            case XlLineStyle.xlDouble: return Interface.Enumerations.XlLineStyle.XlDouble;
            case XlLineStyle.xlLineStyleNone: return Interface.Enumerations.XlLineStyle.XlLineStyleNone;
            case XlLineStyle.xlSlantDashDot: return Interface.Enumerations.XlLineStyle.XlSlantDashDot;
         }

         // An interop line style that matches none of the eight cases reads back as continuous
         // rather than raising an error.
         return Interface.Enumerations.XlLineStyle.XlContinuous;
      }


      /// <summary>
      /// Converts sheet visibility among hidden, very hidden and visible. Each case returns at
      /// once, so the order of the cases does not matter.
      /// </summary>
      public static XlSheetVisibility ToVstoXlSheetVisibility(
         Interface.Enumerations.XlSheetVisibility interfaceXlSheetVisibility)
      {
         switch (interfaceXlSheetVisibility)
         {
            case Interface.Enumerations.XlSheetVisibility.XlSheetHidden:
               return XlSheetVisibility.xlSheetHidden;

            case Interface.Enumerations.XlSheetVisibility.XlSheetVeryHidden:
               return XlSheetVisibility.xlSheetVeryHidden;

            case Interface.Enumerations.XlSheetVisibility.XlSheetVisible:
               return XlSheetVisibility.xlSheetVisible;
         }

         // Unmatched input makes the sheet visible, which is also the fallback of
         // ToInterfaceXlSheetVisibility.
         return XlSheetVisibility.xlSheetVisible;
      }


      /// <summary>
      /// Converts an interop sheet visibility back to the Interface member of the same name, over
      /// the same three states as the forward method.
      /// </summary>
      public static Interface.Enumerations.XlSheetVisibility ToInterfaceXlSheetVisibility(
         XlSheetVisibility vstoInterfaceXlSheetVisibility)
      {
         switch (vstoInterfaceXlSheetVisibility)
         {
            case XlSheetVisibility.xlSheetHidden: return Interface.Enumerations.XlSheetVisibility.XlSheetHidden;
            case XlSheetVisibility.xlSheetVeryHidden: return Interface.Enumerations.XlSheetVisibility.XlSheetVeryHidden;
            case XlSheetVisibility.xlSheetVisible: return Interface.Enumerations.XlSheetVisibility.XlSheetVisible;
         }

         // Interop visibility values that match no case read back as visible.
         return Interface.Enumerations.XlSheetVisibility.XlSheetVisible;
      }


      /// <summary>
      /// Maps each listed Interface chart type to the interop chart type of the same name. Unlike
      /// most methods in this class, there is no fallback, so callers must pass only listed members
      /// or handle the exception thrown by the default label.
      /// </summary>
      public static XlChartType ToVstoXlChartType(
         Interface.Enumerations.XlChartType interfaceXlChartType)
      {
         switch (interfaceXlChartType)
         {
            case Interface.Enumerations.XlChartType.XlArea:
               return XlChartType.xlArea;
            case Interface.Enumerations.XlChartType.XlAreaStacked:
               return XlChartType.xlAreaStacked;
            case Interface.Enumerations.XlChartType.XlAreaStacked100:
               return XlChartType.xlAreaStacked100;
            case Interface.Enumerations.XlChartType.XlBarClustered:
               return XlChartType.xlBarClustered;
            case Interface.Enumerations.XlChartType.XlBarOfPie:
               return XlChartType.xlBarOfPie;
            case Interface.Enumerations.XlChartType.XlBarStacked:
               return XlChartType.xlBarStacked;
            case Interface.Enumerations.XlChartType.XlBarStacked100:
               return XlChartType.xlBarStacked100;
            case Interface.Enumerations.XlChartType.XlBubble:
               return XlChartType.xlBubble;
            case Interface.Enumerations.XlChartType.XlBubble3DEffect:
               return XlChartType.xlBubble3DEffect;
            case Interface.Enumerations.XlChartType.XlColumnClustered:
               return XlChartType.xlColumnClustered;
            case Interface.Enumerations.XlChartType.XlColumnStacked:
               return XlChartType.xlColumnStacked;
            case Interface.Enumerations.XlChartType.XlColumnStacked100:
               return XlChartType.xlColumnStacked100;
            case Interface.Enumerations.XlChartType.XlConeBarClustered:
               return XlChartType.xlConeBarClustered;
            case Interface.Enumerations.XlChartType.XlConeBarStacked:
               return XlChartType.xlConeBarStacked;
            case Interface.Enumerations.XlChartType.XlConeBarStacked100:
               return XlChartType.xlConeBarStacked100;
            case Interface.Enumerations.XlChartType.XlConeCol:
               return XlChartType.xlConeCol;
            case Interface.Enumerations.XlChartType.XlConeColClustered:
               return XlChartType.xlConeColClustered;
            case Interface.Enumerations.XlChartType.XlConeColStacked:
               return XlChartType.xlConeColStacked;
            case Interface.Enumerations.XlChartType.XlConeColStacked100:
               return XlChartType.xlConeColStacked100;
            case Interface.Enumerations.XlChartType.XlCylinderBarClustered:
               return XlChartType.xlCylinderBarClustered;
            case Interface.Enumerations.XlChartType.XlCylinderBarStacked:
               return XlChartType.xlCylinderBarStacked;
            case Interface.Enumerations.XlChartType.XlCylinderBarStacked100:
               return XlChartType.xlCylinderBarStacked100;
            case Interface.Enumerations.XlChartType.XlCylinderCol:
               return XlChartType.xlCylinderCol;
            case Interface.Enumerations.XlChartType.XlCylinderColClustered:
               return XlChartType.xlCylinderColClustered;
            case Interface.Enumerations.XlChartType.XlCylinderColStacked:
               return XlChartType.xlCylinderColStacked;
            case Interface.Enumerations.XlChartType.XlCylinderColStacked100:
               return XlChartType.xlCylinderColStacked100;
            case Interface.Enumerations.XlChartType.XlDoughnut:
               return XlChartType.xlDoughnut;
            case Interface.Enumerations.XlChartType.XlDoughnutExploded:
               return XlChartType.xlDoughnutExploded;
            case Interface.Enumerations.XlChartType.XlLine:
               return XlChartType.xlLine;
            case Interface.Enumerations.XlChartType.XlLineMarkers:
               return XlChartType.xlLineMarkers;
            case Interface.Enumerations.XlChartType.XlLineMarkersStacked:
               return XlChartType.xlLineMarkersStacked;
            case Interface.Enumerations.XlChartType.XlLineMarkersStacked100:
               return XlChartType.xlLineMarkersStacked100;
            case Interface.Enumerations.XlChartType.XlLineStacked:
               return XlChartType.xlLineStacked;
            case Interface.Enumerations.XlChartType.XlLineStacked100:
               return XlChartType.xlLineStacked100;
            case Interface.Enumerations.XlChartType.XlPie:
               return XlChartType.xlPie;
            case Interface.Enumerations.XlChartType.XlPieExploded:
               return XlChartType.xlPieExploded;
            case Interface.Enumerations.XlChartType.XlPieOfPie:
               return XlChartType.xlPieOfPie;
            case Interface.Enumerations.XlChartType.XlPyramidBarClustered:
               return XlChartType.xlPyramidBarClustered;
            case Interface.Enumerations.XlChartType.XlPyramidBarStacked:
               return XlChartType.xlPyramidBarStacked;
            case Interface.Enumerations.XlChartType.XlPyramidBarStacked100:
               return XlChartType.xlPyramidBarStacked100;
            case Interface.Enumerations.XlChartType.XlPyramidCol:
               return XlChartType.xlPyramidCol;
            case Interface.Enumerations.XlChartType.XlPyramidColClustered:
               return XlChartType.xlPyramidColClustered;
            case Interface.Enumerations.XlChartType.XlPyramidColStacked:
               return XlChartType.xlPyramidColStacked;
            case Interface.Enumerations.XlChartType.XlPyramidColStacked100:
               return XlChartType.xlPyramidColStacked100;
            case Interface.Enumerations.XlChartType.XlRadar:
               return XlChartType.xlRadar;
            case Interface.Enumerations.XlChartType.XlRadarFilled:
               return XlChartType.xlRadarFilled;
            case Interface.Enumerations.XlChartType.XlRadarMarkers:
               return XlChartType.xlRadarMarkers;
            case Interface.Enumerations.XlChartType.XlStockHLC:
               return XlChartType.xlStockHLC;
            case Interface.Enumerations.XlChartType.XlStockOHLC:
               return XlChartType.xlStockOHLC;
            case Interface.Enumerations.XlChartType.XlStockVHLC:
               return XlChartType.xlStockVHLC;
            case Interface.Enumerations.XlChartType.XlStockVOHLC:
               return XlChartType.xlStockVOHLC;
            case Interface.Enumerations.XlChartType.XlSurface:
               return XlChartType.xlSurface;
            case Interface.Enumerations.XlChartType.XlSurfaceTopView:
               return XlChartType.xlSurfaceTopView;
            case Interface.Enumerations.XlChartType.XlSurfaceTopViewWireframe:
               return XlChartType.xlSurfaceTopViewWireframe;
            case Interface.Enumerations.XlChartType.XlSurfaceWireframe:
               return XlChartType.xlSurfaceWireframe;
            case Interface.Enumerations.XlChartType.XlXYScatter:
               return XlChartType.xlXYScatter;
            case Interface.Enumerations.XlChartType.XlXYScatterLines:
               return XlChartType.xlXYScatterLines;
            case Interface.Enumerations.XlChartType.XlXYScatterLinesNoMarkers:
               return XlChartType.xlXYScatterLinesNoMarkers;
            case Interface.Enumerations.XlChartType.XlXYScatterSmooth:
               return XlChartType.xlXYScatterSmooth;
            case Interface.Enumerations.XlChartType.XlXYScatterSmoothNoMarkers:
               return XlChartType.xlXYScatterSmoothNoMarkers;
            case Interface.Enumerations.XlChartType.Xl3DArea:
               return XlChartType.xl3DArea;
            case Interface.Enumerations.XlChartType.Xl3DAreaStacked:
               return XlChartType.xl3DAreaStacked;
            case Interface.Enumerations.XlChartType.Xl3DAreaStacked100:
               return XlChartType.xl3DAreaStacked100;
            case Interface.Enumerations.XlChartType.Xl3DBarClustered:
               return XlChartType.xl3DBarClustered;
            case Interface.Enumerations.XlChartType.Xl3DBarStacked:
               return XlChartType.xl3DBarStacked;
            case Interface.Enumerations.XlChartType.Xl3DBarStacked100:
               return XlChartType.xl3DBarStacked100;
            case Interface.Enumerations.XlChartType.Xl3DColumn:
               return XlChartType.xl3DColumn;
            case Interface.Enumerations.XlChartType.Xl3DColumnClustered:
               return XlChartType.xl3DColumnClustered;
            case Interface.Enumerations.XlChartType.Xl3DColumnStacked:
               return XlChartType.xl3DColumnStacked;
            case Interface.Enumerations.XlChartType.Xl3DColumnStacked100:
               return XlChartType.xl3DColumnStacked100;
            case Interface.Enumerations.XlChartType.Xl3DLine:
               return XlChartType.xl3DLine;
            case Interface.Enumerations.XlChartType.Xl3DPie:
               return XlChartType.xl3DPie;
            case Interface.Enumerations.XlChartType.Xl3DPieExploded:
               return XlChartType.xl3DPieExploded;

            // Any Interface chart type without a case ends here. The exception carries the
            // parameter name and the offending value, with a null message so the framework's
            // default text is used; a new member added to the Interface enumeration throws here
            // until a matching case is added.
            default:
               throw new ArgumentOutOfRangeException(nameof(interfaceXlChartType), interfaceXlChartType, null);
         }
      }


      /// <summary>
      /// Reverse of ToVstoXlChartType, listing the same chart types in the same order, so a listed
      /// type converts there and back unchanged. Chart types read from Excel that are not listed
      /// here cause an exception instead of a fallback.
      /// </summary>
      public static Interface.Enumerations.XlChartType ToInterfaceXlChartType(
         XlChartType vstoInterfaceXlChartType)
      {
         switch (vstoInterfaceXlChartType)
         {
            case XlChartType.xlArea:
               return Interface.Enumerations.XlChartType.XlArea;
            case XlChartType.xlAreaStacked:
               return Interface.Enumerations.XlChartType.XlAreaStacked;
            case XlChartType.xlAreaStacked100:
               return Interface.Enumerations.XlChartType.XlAreaStacked100;
            case XlChartType.xlBarClustered:
               return Interface.Enumerations.XlChartType.XlBarClustered;
            case XlChartType.xlBarOfPie:
               return Interface.Enumerations.XlChartType.XlBarOfPie;
            case XlChartType.xlBarStacked:
               return Interface.Enumerations.XlChartType.XlBarStacked;
            case XlChartType.xlBarStacked100:
               return Interface.Enumerations.XlChartType.XlBarStacked100;
            case XlChartType.xlBubble:
               return Interface.Enumerations.XlChartType.XlBubble;
            case XlChartType.xlBubble3DEffect:
               return Interface.Enumerations.XlChartType.XlBubble3DEffect;
            case XlChartType.xlColumnClustered:
               return Interface.Enumerations.XlChartType.XlColumnClustered;
            case XlChartType.xlColumnStacked:
               return Interface.Enumerations.XlChartType.XlColumnStacked;
            case XlChartType.xlColumnStacked100:
               return Interface.Enumerations.XlChartType.XlColumnStacked100;
            case XlChartType.xlConeBarClustered:
               return Interface.Enumerations.XlChartType.XlConeBarClustered;
            case XlChartType.xlConeBarStacked:
               return Interface.Enumerations.XlChartType.XlConeBarStacked;
            case XlChartType.xlConeBarStacked100:
               return Interface.Enumerations.XlChartType.XlConeBarStacked100;
            case XlChartType.xlConeCol:
               return Interface.Enumerations.XlChartType.XlConeCol;
            case XlChartType.xlConeColClustered:
               return Interface.Enumerations.XlChartType.XlConeColClustered;
            case XlChartType.xlConeColStacked:
               return Interface.Enumerations.XlChartType.XlConeColStacked;
            case XlChartType.xlConeColStacked100:
               return Interface.Enumerations.XlChartType.XlConeColStacked100;
            case XlChartType.xlCylinderBarClustered:
               return Interface.Enumerations.XlChartType.XlCylinderBarClustered;
            case XlChartType.xlCylinderBarStacked:
               return Interface.Enumerations.XlChartType.XlCylinderBarStacked;
            case XlChartType.xlCylinderBarStacked100:
               return Interface.Enumerations.XlChartType.XlCylinderBarStacked100;
            case XlChartType.xlCylinderCol:
               return Interface.Enumerations.XlChartType.XlCylinderCol;
            case XlChartType.xlCylinderColClustered:
               return Interface.Enumerations.XlChartType.XlCylinderColClustered;
            case XlChartType.xlCylinderColStacked:
               return Interface.Enumerations.XlChartType.XlCylinderColStacked;
            case XlChartType.xlCylinderColStacked100:
               return Interface.Enumerations.XlChartType.XlCylinderColStacked100;
            case XlChartType.xlDoughnut:
               return Interface.Enumerations.XlChartType.XlDoughnut;
            case XlChartType.xlDoughnutExploded:
               return Interface.Enumerations.XlChartType.XlDoughnutExploded;
            case XlChartType.xlLine:
               return Interface.Enumerations.XlChartType.XlLine;
            case XlChartType.xlLineMarkers:
               return Interface.Enumerations.XlChartType.XlLineMarkers;
            case XlChartType.xlLineMarkersStacked:
               return Interface.Enumerations.XlChartType.XlLineMarkersStacked;
            case XlChartType.xlLineMarkersStacked100:
               return Interface.Enumerations.XlChartType.XlLineMarkersStacked100;
            case XlChartType.xlLineStacked:
               return Interface.Enumerations.XlChartType.XlLineStacked;
            case XlChartType.xlLineStacked100:
               return Interface.Enumerations.XlChartType.XlLineStacked100;
            case XlChartType.xlPie:
               return Interface.Enumerations.XlChartType.XlPie;
            case XlChartType.xlPieExploded:
               return Interface.Enumerations.XlChartType.XlPieExploded;
            case XlChartType.xlPieOfPie:
               return Interface.Enumerations.XlChartType.XlPieOfPie;
            case XlChartType.xlPyramidBarClustered:
               return Interface.Enumerations.XlChartType.XlPyramidBarClustered;
            case XlChartType.xlPyramidBarStacked:
               return Interface.Enumerations.XlChartType.XlPyramidBarStacked;
            case XlChartType.xlPyramidBarStacked100:
               return Interface.Enumerations.XlChartType.XlPyramidBarStacked100;
            case XlChartType.xlPyramidCol:
               return Interface.Enumerations.XlChartType.XlPyramidCol;
            case XlChartType.xlPyramidColClustered:
               return Interface.Enumerations.XlChartType.XlPyramidColClustered;
            case XlChartType.xlPyramidColStacked:
               return Interface.Enumerations.XlChartType.XlPyramidColStacked;
            case XlChartType.xlPyramidColStacked100:
               return Interface.Enumerations.XlChartType.XlPyramidColStacked100;
            case XlChartType.xlRadar:
               return Interface.Enumerations.XlChartType.XlRadar;
            case XlChartType.xlRadarFilled:
               return Interface.Enumerations.XlChartType.XlRadarFilled;
            case XlChartType.xlRadarMarkers:
               return Interface.Enumerations.XlChartType.XlRadarMarkers;
            case XlChartType.xlStockHLC:
               return Interface.Enumerations.XlChartType.XlStockHLC;
            case XlChartType.xlStockOHLC:
               return Interface.Enumerations.XlChartType.XlStockOHLC;
            case XlChartType.xlStockVHLC:
               return Interface.Enumerations.XlChartType.XlStockVHLC;
            case XlChartType.xlStockVOHLC:
               return Interface.Enumerations.XlChartType.XlStockVOHLC;
            case XlChartType.xlSurface:
               return Interface.Enumerations.XlChartType.XlSurface;
            case XlChartType.xlSurfaceTopView:
               return Interface.Enumerations.XlChartType.XlSurfaceTopView;
            case XlChartType.xlSurfaceTopViewWireframe:
               return Interface.Enumerations.XlChartType.XlSurfaceTopViewWireframe;
            case XlChartType.xlSurfaceWireframe:
               return Interface.Enumerations.XlChartType.XlSurfaceWireframe;
            case XlChartType.xlXYScatter:
               return Interface.Enumerations.XlChartType.XlXYScatter;
            case XlChartType.xlXYScatterLines:
               return Interface.Enumerations.XlChartType.XlXYScatterLines;
            case XlChartType.xlXYScatterLinesNoMarkers:
               return Interface.Enumerations.XlChartType.XlXYScatterLinesNoMarkers;
            case XlChartType.xlXYScatterSmooth:
               return Interface.Enumerations.XlChartType.XlXYScatterSmooth;
            case XlChartType.xlXYScatterSmoothNoMarkers:
               return Interface.Enumerations.XlChartType.XlXYScatterSmoothNoMarkers;
            case XlChartType.xl3DArea:
               return Interface.Enumerations.XlChartType.Xl3DArea;
            case XlChartType.xl3DAreaStacked:
               return Interface.Enumerations.XlChartType.Xl3DAreaStacked;
            case XlChartType.xl3DAreaStacked100:
               return Interface.Enumerations.XlChartType.Xl3DAreaStacked100;
            case XlChartType.xl3DBarClustered:
               return Interface.Enumerations.XlChartType.Xl3DBarClustered;
            case XlChartType.xl3DBarStacked:
               return Interface.Enumerations.XlChartType.Xl3DBarStacked;
            case XlChartType.xl3DBarStacked100:
               return Interface.Enumerations.XlChartType.Xl3DBarStacked100;
            case XlChartType.xl3DColumn:
               return Interface.Enumerations.XlChartType.Xl3DColumn;
            case XlChartType.xl3DColumnClustered:
               return Interface.Enumerations.XlChartType.Xl3DColumnClustered;
            case XlChartType.xl3DColumnStacked:
               return Interface.Enumerations.XlChartType.Xl3DColumnStacked;
            case XlChartType.xl3DColumnStacked100:
               return Interface.Enumerations.XlChartType.Xl3DColumnStacked100;
            case XlChartType.xl3DLine:
               return Interface.Enumerations.XlChartType.Xl3DLine;
            case XlChartType.xl3DPie:
               return Interface.Enumerations.XlChartType.Xl3DPie;
            case XlChartType.xl3DPieExploded:
               return Interface.Enumerations.XlChartType.Xl3DPieExploded;

            // Interop chart types outside the listed cases throw with the parameter name and
            // value, so code that reads a chart's type from a workbook must be prepared for this
            // exception when the workbook uses a type not listed above.
            default:
               throw new ArgumentOutOfRangeException(nameof(vstoInterfaceXlChartType), vstoInterfaceXlChartType, null);
         }
      }


      /// <summary>
      /// Converts an Interface shape type to the Office interop shape type. Both the single case
      /// and the default return msoChart, so every input, listed or not, yields msoChart.
      /// </summary>
      public static Microsoft.Office.Core.MsoShapeType ToVstoMsoShapeType(
         Interface.Enumerations.MsoShapeType interfaceMsoShapeType)
      {
         switch (interfaceMsoShapeType)
         {
            case Interface.Enumerations.MsoShapeType.MsoChart: return Microsoft.Office.Core.MsoShapeType.msoChart;
            // Because the default returns the same member as the single case, passing any other
            // Interface shape type still produces msoChart rather than an error. A new shape type
            // needs its own case here before it can map to anything else.
            default: return Microsoft.Office.Core.MsoShapeType.msoChart;
         }
      }

      /// <summary>
      /// Converts an Office interop shape type back to the Interface enumeration. Only msoChart has
      /// a case, so this direction is stricter than ToVstoMsoShapeType, which never throws.
      /// </summary>
      public static Interface.Enumerations.MsoShapeType ToInterfaceMsoShapeType(
         Microsoft.Office.Core.MsoShapeType vstoInterfaceMsoShapeType)
      {
         switch (vstoInterfaceMsoShapeType)
         {
            case Microsoft.Office.Core.MsoShapeType.msoChart:
               return Interface.Enumerations.MsoShapeType.MsoChart;
            // Any shape type other than msoChart throws NotSupportedException, so callers
            // iterating over mixed shapes must filter for charts before converting, or catch this
            // exception.
            default:
               throw new NotSupportedException();
         }
      }
   }
}
