using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Delegate for the ParameterValuesChanged event.
   /// </summary>
   /// <param name="sender"></param>
   /// <param name="e"></param>
   public delegate void ReportParameterValuesChanged(object sender, EventArgs e);
}
