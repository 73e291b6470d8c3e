namespace Weltador.Application.PlantDesign.CommonControls.Task
{
	/// <summary>
	/// A header task is a group title; a default task is a clickable entry under it.
	/// </summary>
	public enum TaskStyle
	{
		Default,
		Header
	}
}
