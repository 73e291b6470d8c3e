using System;

namespace Weltador.Application.PlantDesign.CommonControls.Task
{
	/// <summary>
	/// A change of the state of the active task, with its description.
	/// </summary>
	public class ActiveTaskStateArgs : EventArgs
	{
		private TaskState state;
		private string stateDesc;

		public ActiveTaskStateArgs(TaskState state) : this(state, "")
		{
		}

		public ActiveTaskStateArgs(TaskState state, string stateDesc)
		{
			this.state = state;
			this.stateDesc = stateDesc;
		}

		public TaskState State
		{
			get { return state; }
		}

		public string StateDesc
		{
			get { return stateDesc; }
		}
	}
}
