namespace Weltador.Application.PlantDesign.CommonControls.Log
{
	/// <summary>
	/// The kind of subject or channel a log entry is about.
	/// </summary>
	public enum LogType
	{
		Application,
		Both,
		BusinessObject,
		Company,
		Compare,
		CustomMessage,
		DataBase,
		Database,
		Display,
		ERROR,
		Error,
		Failure,
		File,
		Info,
		Instance,
		IntegrationManager,
		MessageBox,
		Object,
		Other,
		PlantClassRelation,
		Progress,
		Result,
		ServiceError,
		SingleBO,
		Soft,
		User,
		Warning,
		Windows,
		WriteToLogFile
	}
}
