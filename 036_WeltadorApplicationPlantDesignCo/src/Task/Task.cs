using System.ComponentModel;
using System.Drawing;

namespace Weltador.Application.PlantDesign.CommonControls.Task
{
	/// <summary>
	/// One entry of a TaskPane: the Key names the task when it is clicked.
	/// </summary>
	public class Task : Component
	{
		private Image image;
		private string key = "";
		private TaskStyle style = TaskStyle.Default;
		private object tag;
		private string text = "";
		private bool visible = true;
		private bool enable = true;

		public Image Image
		{
			get { return image; }
			set { image = value; }
		}

		public string Key
		{
			get { return key; }
			set { key = value; }
		}

		public TaskStyle Style
		{
			get { return style; }
			set { style = value; }
		}

		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		/// <summary>
		/// A task that is not enabled is shown but cannot be clicked.
		/// </summary>
		public bool Enable
		{
			get { return enable; }
			set { enable = value; }
		}
	}
}
