/*
 * Lists log entries in four columns while subscribed to LogManager's LogWritten event, that is,
 * between Start and Stop. Stop also writes every listed entry to a file as a tab-separated line.
 * Each row keeps its Log in Tag, and Stop casts it back, so every row in Items must carry a Log
 * there. Entries raised on another thread are posted to the UI thread before the list is touched.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Weltador.Application.PlantDesign.XmlLocalization;

namespace Weltador.Application.PlantDesign.CommonControls.Log
{
	/// <summary>
	/// Shows the log entries written between Start and Stop, and saves them to a file at Stop.
	/// </summary>
	public class LogControl : UserControl
	{
		private ListView listView;
		private LocalizeEngine translator;
		/// <summary>
		/// This is true between Start and Stop. It keeps Start from subscribing twice and tells
		/// Dispose whether a handler is still attached.
		/// </summary>
		private bool running;

		public LogControl()
		{
			listView = new ListView();
			listView.Dock = DockStyle.Fill;
			listView.View = View.Details;
			listView.FullRowSelect = true;
			listView.Columns.Add("Time", 120);
			listView.Columns.Add("Level", 80);
			listView.Columns.Add("Message", 300);
			listView.Columns.Add("Details", 300);
			Controls.Add(listView);
		}

		public LocalizeEngine Translator
		{
			get { return translator; }
			set
			{
				translator = value;
				// Key order matches column order: Time, Level, Message, Details. When a key
				// translates to an empty string, the English header stays.
				string[] keys = { "TEXT_LOG_TIME", "TEXT_LOG_LEVEL", "TEXT_LOG_MESSAGE", "TEXT_LOG_DETAILS" };
				for (int i = 0; i < keys.Length; i++)
				{
					string text = translator.LoadString(keys[i]);
					if (text != "")
						listView.Columns[i].Text = text;
				}
			}
		}

		/// <summary>
		/// The entries shown, oldest first.
		/// </summary>
		public ListView.ListViewItemCollection Items
		{
			get { return listView.Items; }
		}

		public void Clear()
		{
			listView.Items.Clear();
		}

		public void Start()
		{
			// Calling Start a second time does not add a second handler, so each entry is still
			// listed once.
			if (!running)
				LogManager.Instance().LogWritten += new LogWrittenHandler(OnLogWritten);
			running = true;
		}

		/// <summary>
		/// Stops showing new entries and writes the shown ones to
		/// "{path}\{job}_{action}_{yyyyMMddHHmmss}.log".
		/// </summary>
		public void Stop(string job, string action, string path)
		{
			// A fresh delegate can remove the one added in Start because delegates compare equal
			// when they have the same target and method. Removing a handler that was never added
			// does nothing.
			LogManager.Instance().LogWritten -= new LogWrittenHandler(OnLogWritten);
			running = false;
			// With no folder, or a folder that does not exist, Stop only unsubscribes and writes
			// no file.
			if (path == null || path == "" || !Directory.Exists(path))
				return;
			// The time stamp goes down to the second. Two Stops with the same job and action in
			// the same second produce the same name, and StreamWriter(string) overwrites that
			// file.
			string fileName = Path.Combine(path, job + "_" + action + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".log");
			using (StreamWriter writer = new StreamWriter(fileName))
			{
				foreach (ListViewItem item in listView.Items)
				{
					Log log = (Log)item.Tag;
					// The file line has six fields, including Flow and Type, which the list does
					// not show. Its time uses the sortable "s" format, not the culture-dependent
					// ToString used in the list.
					writer.WriteLine(log.DateTime.ToString("s") + "\t" + log.Level + "\t" + log.Flow + "\t" + log.Type + "\t" + log.Message + "\t" + log.LongMessage);
				}
			}
		}

		private void OnLogWritten(object sender, Log log)
		{
			// BeginInvoke needs a window handle, so re-posting only happens once the handle
			// exists. The posted call runs this method again on the UI thread, where
			// InvokeRequired is false.
			if (InvokeRequired && IsHandleCreated)
			{
				BeginInvoke(new LogWrittenHandler(OnLogWritten), new object[] { sender, log });
				return;
			}
			ListViewItem item = new ListViewItem(new string[] { log.DateTime.ToString(), log.Level.ToString(), log.Message, log.LongMessage });
			item.Tag = log;
			listView.Items.Add(item);
		}

		protected override void Dispose(bool disposing)
		{
			// The handler is removed only if Start is still in effect, so the event no longer
			// calls into a disposed control.
			if (disposing && running)
				LogManager.Instance().LogWritten -= new LogWrittenHandler(OnLogWritten);
			base.Dispose(disposing);
		}
	}
}
