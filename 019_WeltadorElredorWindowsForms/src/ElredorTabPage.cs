using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.ThemeManager;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Tab page that pushes its ReadOnly state down to its direct child controls and keeps a list
    /// of error notes raised by controls it contains.
    /// </summary>
    public class ElredorTabPage : ElredorTabPageBase, IElredorUIClue, IElredorUpdatable
    {
	   private bool readOnly = false;
	   private bool autoHandleUpdatable;
	   private ErrorClueManager errorClueManager;

	   /// <summary>
	   /// Raised when VisibleChanged is fired. When already visible and Visible
	   /// property is set again, the VisibleChanged event is fired, but the
	   /// IsVisible property stays TRUE and therefore the event result may be arbitrary.
	   /// Therefore this event must be used instead.
	   /// </summary>
	   /// <event cref="VisibleChanged"/>
	   public event EventHandler VisibleChanged;

	   public ElredorTabPage()
	   {
		  this.errorClueManager = new ErrorClueManager();
	   }

	   [Category("Behavior")]
	   [Description("Specifies whether the control is read only.")]
	   [DefaultValue("false")]
	   public bool ReadOnly
	   {
		  get
		  {
			 return this.readOnly;
		  }
		  set
		  {
			 if (this.readOnly != value)
			 {
				this.readOnly = value;
				this.OnReadOnlyChanged();
			 }
		  }
	   }

	   /// <event cref="ReadOnlyChanged"/> 
	   public event EventHandler ReadOnlyChanged;
	   internal event EventHandler ErrorStateChange;

	   /// <summary>
	   /// Created on the first visibility change and reused; disposed with the page.
	   /// </summary>
	   private Timer visibleChangedTimer;

	   protected override void Dispose(bool disposing)
	   {
		  if (disposing && this.visibleChangedTimer != null)
		  {
			 this.visibleChangedTimer.Dispose();
		  }
		  base.Dispose(disposing);
	   }

	   [
	   EditorBrowsable(EditorBrowsableState.Never),
	   Browsable(false)
	   ]
	   protected override void OnVisibleChanged(EventArgs e)
	   {
		  base.OnVisibleChanged(e);

		  // Restarting the 20 ms timer on every change means a burst of VisibleChanged calls
		  // yields one VisibleChanged event from this class, raised 20 ms after the last one.
		  if (this.visibleChangedTimer == null)
		  {
			 this.visibleChangedTimer = new Timer();
			 this.visibleChangedTimer.Interval = 20;
			 this.visibleChangedTimer.Tick += new EventHandler(visibleChangedTimer_Tick);
		  }

		  this.visibleChangedTimer.Stop();
		  this.visibleChangedTimer.Start();
	   }

	   private void visibleChangedTimer_Tick(object sender, EventArgs e)
	   {
		  // One-shot: the timer is stopped before raising the event so it fires once per burst.
		  this.visibleChangedTimer.Enabled = false;
		  if (this.VisibleChanged != null)
		  {
			 this.VisibleChanged(this, new EventArgs());
		  }
	   }

	   /// <summary>
	   /// Applies the state only to direct children, not to nested controls. A child implementing
	   /// IElredorUpdatable wins over a ReadOnly property, and a control with neither is disabled
	   /// instead. The event is raised in design mode too.
	   /// </summary>
	   protected virtual void OnReadOnlyChanged()
	   {
		  if (!this.DesignMode)
		  {
			 this.SuspendLayout();
			 Control control;
			 IElredorUpdatable updatable;
			 PropertyDescriptor prop;
			 int count = this.Controls.Count;
			 bool fisk = this.ReadOnly;
			 for (int i = 0; i < count; i++)
			 {
				control = this.Controls[i];
				updatable = control as IElredorUpdatable;
				// Looked up through TypeDescriptor so any control exposing a ReadOnly property
				// works without a shared interface.
				prop = TypeDescriptor.GetProperties(control)["ReadOnly"];
				if (updatable != null)
				{
				    updatable.Updatable = !fisk;
				}
				else if (prop != null)
				{
				    prop.SetValue(control, fisk);
				}
				else
				{
				    control.Enabled = !fisk;
				}
			 }
			 // False skips an immediate layout pass; the children only changed state, not size or
			 // position.
			 this.ResumeLayout(false);
		  }
		  if (this.ReadOnlyChanged != null)
		  {
			 this.ReadOnlyChanged(this, EventArgs.Empty);
		  }
	   }

	   protected void OnErrorStateChange(EventArgs e)
	   {
		  if (this.ErrorStateChange != null)
		  {
			 this.ErrorStateChange(this, e);
		  }
	   }

	   #region IElredorUIClue Members

	   /// <summary>
	   /// Adds the supplied error message related to the supplied control to the collection of 
	   /// error messages relating to this TabPage.
	   /// </summary>
	   public void AddErrorClue(Control sourceControl, string info)
	   {
		  // Finds the nearest enclosing ElredorTabPage. The note is kept only when that page is this
		  // one, so a control inside a nested tab page is not counted by the outer page. A null
		  // sourceControl throws here.
		  Control currentParent = sourceControl.Parent;
		  ElredorTabPage parentElredorTabPage = null;

		  while (currentParent != null)
		  {
			 parentElredorTabPage = currentParent as ElredorTabPage;
			 if (parentElredorTabPage != null)
			 {
				break;
			 }
			 currentParent = currentParent.Parent;
		  }

		  // Equals with a null argument is false, so a control with no ElredorTabPage ancestor is
		  // ignored.
		  if (this.Equals(parentElredorTabPage))
		  {
			 // No duplicate check: adding twice for the same control keeps two notes, both removed
			 // together later.
			 this.errorClueManager.AddErrorClue(sourceControl, info);
			 this.OnErrorStateChange(EventArgs.Empty);
		  }
	   }

	   /// <summary>
	   /// Removes the error relating to the supplied control from the 
	   /// error messages of this tab
	   /// </summary>
	   public void RemoveErrorClue(Control sourceControl)
	   {
		  // The event is raised only when at least one note was removed, so removing an unknown
		  // control is silent.
		  if (this.errorClueManager.RemoveErrorClue(sourceControl))
		  {
			 this.OnErrorStateChange(EventArgs.Empty);
		  }
	   }
	   #endregion

	   #region IElredorUpdatable Members
	   [
	   Category("Behavior"),
	   DefaultValue("true"),
	   Browsable(false),
	   EditorBrowsable(EditorBrowsableState.Never),
	   Description("Specifies whether the Updatable property should be handled automatically")
	   ]
	   public bool AutoHandleUpdatable
	   {
		  get
		  {
			 return this.autoHandleUpdatable;
		  }
		  set
		  {
			 this.autoHandleUpdatable = value;
		  }
	   }

	   [
	   Category("Behavior"),
	   DefaultValue("true"),
	   Description("Specifies whether the control is updatable.")
	   ]
	   public bool Updatable
	   {
		  get
		  {
			 // Updatable is just the inverse of ReadOnly; setting it goes through ReadOnly and
			 // raises ReadOnlyChanged.
			 return !this.ReadOnly;
		  }
		  set
		  {
			 this.ReadOnly = !value;
		  }
	   }
	   #endregion

	   #region ErrorClueManager (sub-Class)
	   /// <summary>
	   /// Ordered list of error notes. Each note keeps its source control so all notes of one
	   /// control can be removed at once.
	   /// </summary>
	   private class ErrorClueManager : CollectionBase
	   {
		  public bool TabHasErrors
		  {
			 get
			 {
				if (this.Count > 0)
				{
				    return true;
				}
				return false;
			 }
		  }

		  public ErrorClueManager()
		  {
		  }

		  /// <summary>
		  /// One line per note, each ending in "\n"; an empty list gives an empty string.
		  /// </summary>
		  public string GetTabError()
		  {
			 StringBuilder messages = new StringBuilder();
			 for (int i = 0; i < this.InnerList.Count; i++)
			 {
				messages.Append(((ErrorClue)this.InnerList[i]).Message);
				messages.Append("\n");
			 }
			 return messages.ToString();
		  }

		  public void AddErrorClue(Control sourceControl, string message)
		  {
			 this.InnerList.Add(new ErrorClue(sourceControl, message));
		  }

		  public bool RemoveErrorClue(Control sourceControl)
		  {
			 bool hasControl = false;
			 for (int i = 0; i < this.InnerList.Count; i++)
			 {
				if (((ErrorClue)this.InnerList[i]).SourceControl.Equals(sourceControl))
				{
				    this.InnerList.RemoveAt(i);
				    // Steps back after RemoveAt so the element shifted into index i is checked
				    // too; without it adjacent duplicates would be skipped.
				    i--;
				    hasControl = true;
				}
			 }
			 return hasControl;
		  }


		  private class ErrorClue 
		  {
			 private Control sourceControl;
			 private string message;

			 public ErrorClue(Control sourceControl, string message)
			 {
				this.sourceControl = sourceControl;
				this.message = message;
			 }

			 public Control SourceControl
			 {
				get
				{
				    return this.sourceControl;
				}
			 }

			 public string Message
			 {
				get
				{
				    return this.message;
				}
			 }
		  }
	   }

	   #endregion

    }
}
