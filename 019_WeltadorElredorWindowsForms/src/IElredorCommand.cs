namespace Weltador.Elredor.Windows.Forms
{
  /// <summary>
  /// Associates a <see cref="ElredorCommand"/> with a predefined location id.
  /// </summary>
  public interface IElredorCommand
  {
    /// <summary>
    /// Nothing here checks that the location id and the command agree; callers must set both.
    /// </summary>
    string PreDefinedLocationId { get; set; }

    ElredorCommand Command { get; set; }
  }
}
