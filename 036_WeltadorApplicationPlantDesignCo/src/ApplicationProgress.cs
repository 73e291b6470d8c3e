/*
 * Passes progress of long runs to whoever subscribes. A caller gets the single shared object
 * through Instance, then reports a range with OnApplicationProgressStart, values with
 * OnApplicationProgressProgress, and the end with OnApplicationProgressFinnish. Each of these
 * raises its event only when at least one handler is attached.
 */
using System;

namespace Weltador.Application.PlantDesign.CommonControls
{
	public delegate void ApplicationProgressStartHandler(object sender, ApplicationProgressStartEventArgs e);
	public delegate void ApplicationProgressHandler(object sender, ApplicationProgressEventArgs e);

	/// <summary>
	/// The one progress of the program: long runs report here and the main window shows it.
	/// </summary>
	public class ApplicationProgress
	{
		/// <summary>
		/// This is the one object Instance hands out. It is created on the first call and then
		/// reused, so reporters and listeners always meet on the same events.
		/// </summary>
		private static ApplicationProgress instance;

		public event ApplicationProgressStartHandler ApplicationProgressStart;
		public event ApplicationProgressHandler ApplicationProgressProgress;
		public event EventHandler ApplicationProgressFinnish;

		/// <summary>
		/// The constructor is private, so Instance is the only way to get an object.
		/// </summary>
		private ApplicationProgress()
		{
		}

		public static ApplicationProgress Instance()
		{
			if (instance == null)
				instance = new ApplicationProgress();
			return instance;
		}

		public void OnApplicationProgressStart(int min, int max)
		{
			// With no handler attached, the report is dropped instead of throwing a
			// NullReferenceException; the other two On methods do the same.
			if (ApplicationProgressStart != null)
				ApplicationProgressStart(this, new ApplicationProgressStartEventArgs(min, max));
		}

		public void OnApplicationProgressProgress(int currentValue)
		{
			if (ApplicationProgressProgress != null)
				ApplicationProgressProgress(this, new ApplicationProgressEventArgs(currentValue));
		}

		public void OnApplicationProgressFinnish()
		{
			if (ApplicationProgressFinnish != null)
				ApplicationProgressFinnish(this, EventArgs.Empty);
		}
	}
}
