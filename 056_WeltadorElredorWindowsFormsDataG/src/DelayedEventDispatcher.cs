/*
 * Delays calling a stored delegate until a Windows Forms timer ticks, so a burst of raised events
 * can either collapse into one call or be replayed one by one after the delay. Raise stores each
 * event argument in a table keyed by its timer, and the tick handler reads it back. The owner and
 * method must be set before a timer ticks, because the handler reads both.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	[TypeConverter(typeof(EventConverter))]
	public class DelayedEventDispatcher : IDisposable
	{
		/// <summary>
		/// Single reused timer for AbortPrevious mode; restarting it pushes the pending call back.
		/// </summary>
		private Timer abortTimer;
		private bool abortPrevious = true;
		internal Delegate method;
		internal DelayedEventCollectionBase owner;
		private int delay = 100;
		private string eventName = "";
		/// <summary>
		/// Maps each timer to the argument its tick delivers.
		/// </summary>
		Hashtable eventHash = new Hashtable();

		public DelayedEventDispatcher()
		{
		}

		public DelayedEventDispatcher(string eventName, Delegate method)
		{
			this.EventName = eventName;
			this.method = method;
		}

		public DelayedEventDispatcher(string eventName, Delegate method, int delay, bool abortPrevious) : this(eventName, method)
		{
			this.delay = delay;
			this.abortPrevious = abortPrevious;
		}

		public DelayedEventDispatcher(string eventName, int delay, bool abortPrevious)
		{
			this.EventName = eventName;
			this.delay = delay;
			this.abortPrevious = abortPrevious;
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
                if (abortTimer != null)
                {
                    abortTimer.Dispose();
                    abortTimer = null;
                }

                if (eventHash != null)
                {
                    foreach (object key in eventHash.Keys)
                    {
                        Timer timer = key as Timer;
                        if (timer != null)
                        {
                            timer.Dispose();
                        }
                    }
                }
			}

			eventHash = null;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		[Description("Delay in milliseconds."), DefaultValue(100)]
		public int Delay
		{
			set
			{
				delay = value;
			}
			get
			{
				return delay;
			}
		}

		[Editor("Weltador.Elredor.Windows.Forms.DataGrid.Design.EventDown, Weltador.Elredor.Windows.Forms.DataGrid.Design", typeof(UITypeEditor)), Description("Name of the event."), DefaultValue("")]
		public string EventName
		{
			set
			{
				this.eventName = value;
			}
			get
			{
				return this.eventName;
			}
		}

		[Browsable(false), Description("Name of the event.")]
		public string Name
		{
			get
			{
				return this.eventName;
			}
		}

		[DefaultValue(true), Description("Abort the previous event invoke.")]
		public bool AbortPrevious
		{
			set
			{
				this.abortPrevious = value;
			}
			get
			{
				return this.abortPrevious;
			}
		}

		internal void Raise(object eventArgs)
		{
			if (abortPrevious)
			{
				if (abortTimer == null)
				{
					abortTimer = new Timer();
					abortTimer.Tick += new EventHandler(timer_Tick);
					// First raise registers the timer; later raises overwrite its argument
					// instead.
					eventHash.Add(abortTimer, eventArgs);
				}
				else
				{
					eventHash[abortTimer] = eventArgs;
				}
				// Stopping before starting restarts the countdown: with a delay of 100, raises at
				// 0 ms and 60 ms give one call at about 160 ms with the second argument.
				abortTimer.Stop();
				abortTimer.Interval = this.delay;
				abortTimer.Start();
			}
			else
			{
				// Without aborting, each raise gets its own timer, so three raises produce three
				// calls, each with its own argument.
				Timer noAbortTimer = new Timer();
				noAbortTimer.Interval = this.delay;
				noAbortTimer.Tick += new EventHandler(timer_Tick);
				eventHash.Add(noAbortTimer, eventArgs);
				noAbortTimer.Start();
			}
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			Timer t = (Timer)sender;
			// Disabling makes the timer fire once per start rather than repeatedly.
			t.Enabled = false;
			method.DynamicInvoke(new object[]{this.owner.ctrl, eventHash[t]});
		}
	}
}
