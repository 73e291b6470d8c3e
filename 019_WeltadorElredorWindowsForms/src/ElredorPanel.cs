using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// Panel that can switch its child controls to read-only.
	/// </summary>
	[ToolboxBitmap(typeof(ElredorPanel), "ElredorPanel.gif")]
	[ToolboxItem(true)]
	public class ElredorPanel : Panel, IElredorUpdatable, IElredorThemeable
	{
		private Container components = null;
		private bool readOnly = false;
		
		private EventHandler _eventReadOnlyChanged;
		private bool autoHandleUpdatable = true;

		#region Constructors & Destructors
		public ElredorPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region Overrides
		/// <summary>
		/// The window styles are passed through the right-to-left helper before the handle is
		/// created.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				return ElredorRightToLeftUtilities.AppendStyles(base.CreateParams);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Events
		public event EventHandler ReadOnlyChanged
		{
			// The handler is combined with the current list and stored only if no other thread
			// changed the field in the meantime; otherwise it retries, so concurrent adds are not
			// lost.
			add
			{
				EventHandler eh;
				do
				{
					eh = _eventReadOnlyChanged;
					EventHandler temp = (EventHandler)(Delegate.Combine(eh, value));
					if(System.Threading.Interlocked.CompareExchange(ref _eventReadOnlyChanged, temp, eh) == eh) break;
				}	
				while(true);
			}

			// Same retry loop as add, so concurrent removes are not lost either.
			remove
			{
				EventHandler eh;
				do
				{
					eh = _eventReadOnlyChanged;
					EventHandler temp = (EventHandler)(Delegate.Remove(eh, value));
					if(System.Threading.Interlocked.CompareExchange(ref _eventReadOnlyChanged, temp, eh) == eh) break;
				}	
				while(true);
			}
		}
		#endregion

		#region Properties
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(false)]
		[Description("Indicates whether the panel is read-only.")]
		[Category("Behavior")]
		public bool ReadOnly
		{
			get
			{
				return readOnly;
			}
			set
			{
				// Setting the same value again neither walks the children nor raises the event.
				if (readOnly != value)
				{
					readOnly = value;
					OnReadOnlyChanged(EventArgs.Empty);
				}
			}
		}
		#endregion

		#region Event Methods
		protected virtual void OnReadOnlyChanged(EventArgs e)
		{
			// In the designer the children keep their own settings; the event is still raised.
			if (!DesignMode)
			{
				
				// Layout is suspended while every child changes state, so the panel lays out once
				// rather than once per child.
				SuspendLayout();

				PropertyDescriptor pd;
				Control control;
				// Only direct children are visited; a nested panel passes the state on through its
				// own ReadOnly or Updatable.
				int count = Controls.Count;
				bool _ReadOnly = this.ReadOnly;

				for (int i = 0; i < count; i++)
				{
					control = Controls[i];

					IElredorUpdatable IU = control as IElredorUpdatable;
                    pd = TypeDescriptor.GetProperties(control)["ReadOnly"];

					// Priority: a framework updatable control gets Updatable, then any control
					// with a ReadOnly property gets that, and only otherwise is the control
					// disabled.
					if (IU != null)
						IU.Updatable = !_ReadOnly;
					else if (pd != null)
						pd.SetValue(control, _ReadOnly);
					else
						control.Enabled = !_ReadOnly;	
				}

				ResumeLayout(false);
			}
			
			// Reads the field once and invokes that copy.
			if (_eventReadOnlyChanged != null)
				_eventReadOnlyChanged(this, e);
		}
		#endregion

		#region Private Methods
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region IElredorUpdatable Members

		/// <summary>
		/// Determines whether the controls is updatable or not.
		/// </summary>
		/// <remarks>
		/// On set, automaticaly sets the <see cref="ElredorPanel.ReadOnly"/> property to the opposite of the value set.
		/// On get, returns the opposite of the <see cref="ElredorPanel.ReadOnly"/> property.
		/// </remarks>
		[DefaultValue(true)]
		[Category("Behavior")]
		[Description("Determines whether the controls is updatable or not.")]
		[RefreshProperties(RefreshProperties.All)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Updatable
		{
			get
			{
				return !ReadOnly;	
			}
			set
			{
				// Acts only when the value differs, so Updatable is always the opposite of
				// ReadOnly and the event fires once per real change.
				if(ReadOnly == value)
				{
					ReadOnly = !value;
				}
			}
		}

		/// <summary>
		/// Determines whether the updatable state of the control is automatically handled or not.
		/// Note that this is only valid when the control is data bound.
		/// </summary>
		[DefaultValue(true)]
		[Category("Behavior")]
		[Description("Determines whether the updatable state of the control is automatically handled or not.\r\nNote that this is only valid when the control is data bound.")]
		public bool AutoHandleUpdatable
		{
			get
			{
				return autoHandleUpdatable;
			}
			set
			{
				// Only stores the flag; nothing on this panel reads it.
				if (value != autoHandleUpdatable)
				{
					autoHandleUpdatable = value;
				}
			}
		}

		#endregion

		#region IElredorThemeableControl Members

		/// <summary>
		/// Sets the theme.
		/// </summary>
		public virtual void SetTheme()
		{
			this.BackColor = ThemeManager.ElredorThemedStyles.Common.Background;
			this.ForeColor = ThemeManager.ElredorThemedStyles.Common.Foreground;
		}

		#endregion
	}
}
