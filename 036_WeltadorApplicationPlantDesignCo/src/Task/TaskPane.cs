using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.CommonControls.Task
{
	/// <summary>
	/// The task list of the main window: headers as titles, the other tasks as links under them.
	/// A click raises TaskClick with the task as sender and HelpKeyWordSetter with its key.
	/// </summary>
	public class TaskPane : UserControl
	{
		public delegate void ActiveHelpHandler(object sender, String name);

		private ArrayList tasks = new ArrayList();
		private LocalizeEngine translator;
		private bool enableHelp = true;
		private string urlHelpBase;

		public event EventHandler TaskClick;
		public event ActiveHelpHandler HelpKeyWordSetter;

		public TaskPane()
		{
			AutoScroll = true;
		}

		public ArrayList Tasks
		{
			get { return tasks; }
		}

		public LocalizeEngine Translator
		{
			get { return translator; }
			set { translator = value; }
		}

		/// <summary>
		/// While false, a click names no help page through HelpKeyWordSetter.
		/// </summary>
		public bool EnableHelp
		{
			get { return enableHelp; }
			set { enableHelp = value; }
		}

		public string URL_Help_Base
		{
			get { return urlHelpBase; }
			set { urlHelpBase = value; }
		}

		/// <summary>
		/// Builds the links from Tasks, top to bottom in their order; invisible tasks are left out.
		/// </summary>
		public void InitializeTaskPane()
		{
			SuspendLayout();
			Controls.Clear();
			int top = 4;
			foreach (Task task in tasks)
			{
				if (!task.Visible)
					continue;
				Control control;
				if (task.Style == TaskStyle.Header)
				{
					Label label = new Label();
					label.Font = new Font(Font, FontStyle.Bold);
					label.Location = new Point(4, top + 4);
					control = label;
					top += 4;
				}
				else
				{
					LinkLabel link = new LinkLabel();
					link.Location = new Point(20, top);
					link.Tag = task;
					link.Enabled = task.Enable;
					link.LinkClicked += new LinkLabelLinkClickedEventHandler(Link_LinkClicked);
					control = link;
				}
				control.Text = task.Text;
				control.Name = task.Key;
				control.AutoSize = true;
				Controls.Add(control);
				top += 20;
			}
			ResumeLayout();
		}

		private void Link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			PerformTaskClick((Task)((Control)sender).Tag);
		}

		/// <summary>
		/// Does what a click on the task's link does.
		/// </summary>
		public void PerformTaskClick(Task task)
		{
			if (enableHelp && HelpKeyWordSetter != null)
				HelpKeyWordSetter(this, task.Key);
			if (TaskClick != null)
				TaskClick(task, EventArgs.Empty);
		}
	}
}
