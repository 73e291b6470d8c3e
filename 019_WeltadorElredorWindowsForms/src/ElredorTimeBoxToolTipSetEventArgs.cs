namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Represents the method that will handle the ElredorToolTipSets event of a ElredorTimeBox.
  /// </summary>
  public delegate void ElredorToolTipSetEventHandler(object sender, ElredorToolTipSetEventArgs e);
}
