namespace Weltador.Application.PlantDesign.CommonControls.Log
{
	/// <summary>
	/// The part of the program run a log entry comes from.
	/// </summary>
	public enum LogFlow
	{
		General,
		Application,
		Aiim,
		ActivityRun,
		Analyze,
		At_Analyze,
		At_Serialization,
		Compare,
		DataTransfer,
		Deserialization,
		Deserialize,
		Export,
		ExportImport,
		FoundationAccess,
		FromInterface,
		FromUser,
		INSTANCE_IMPORT,
		Import,
		ImportToLocalDB,
		Incoming,
		Instance,
		MigrationProcess,
		PerformAction,
		PlantFramework,
		Serialization,
		Serialize,
		Server,
		User,
		Window
	}
}
