/*
 * Declares the handler signature for main data source change events.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
   public delegate void MainDataSourceChangedEventHandler(object sender, MainDataSourceChangedEventArgs e);
}
