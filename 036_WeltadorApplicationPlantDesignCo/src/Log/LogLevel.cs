namespace Weltador.Application.PlantDesign.CommonControls.Log
{
	/// <summary>
	/// Severity of a log entry, set by the LogManager method that wrote it.
	/// </summary>
	public enum LogLevel
	{
		Information,
		Warning,
		Error
	}
}
