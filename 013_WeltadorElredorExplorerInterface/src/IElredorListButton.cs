using Weltador.Elredor.Data;
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Delegate base for list state changed.
   /// </summary>
   /// <param name="sender"></param>
   /// <param name="e"></param>
   public delegate void ListButtonStateChangedDelegate(object sender, ListButtonStateEventArgs e);
}
