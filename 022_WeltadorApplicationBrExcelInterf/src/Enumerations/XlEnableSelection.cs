namespace Weltador.Application.Br.ExcelInterface.Enumerations
{
   /// <summary>
   /// Zero means no restriction, so a default value of this enum allows any selection.
   /// </summary>
   public enum XlEnableSelection
   {
      xlNoSelection = -4142,
      xlNoRestrictions = 0,
      xlUnlockedCells = 1,

      // Other spellings of the same values, as callers use them.
      XlNoSelection = xlNoSelection,
      XlNoRestrictions = xlNoRestrictions,
      XlUnlockedCells = xlUnlockedCells
   }
}
