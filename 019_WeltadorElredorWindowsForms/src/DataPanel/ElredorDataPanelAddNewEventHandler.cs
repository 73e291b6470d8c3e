namespace Weltador.Elredor.Windows.Forms.DataPanel
{
  /// <summary>
  /// Represents the method that will handle the add new event of a ElredorDataPanel.
  /// </summary>
  internal delegate void ElredorDataPanelAddNewEventHandler(object sender, ElredorDataPanelAddNewEventArgs e);
}
