namespace Weltador.Application.PlantDesign.CommonControls.Task
{
	/// <summary>
	/// State of a running task as the views report it to the main window.
	/// </summary>
	public enum TaskState
	{
		Running,
		Completed,
		Aborted,
		COMPLETE,
		ERROR,
		INFO
	}
}
