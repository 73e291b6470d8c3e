using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using Weltador.Elredor.Windows.Forms.Commands;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Summary description for ElredorCommands.
   /// </summary>
   [ToolboxItem(false), DesignTimeVisible(false), DesignerSerializer(typeof(Weltador.Elredor.Windows.Forms.Commands.CommandSerializer), typeof(System.ComponentModel.Design.Serialization.CodeDomSerializer))]
   public class ElredorCommand : Component, IElredorImageResource, IElredorThemeable
   {
      #region Name of command components
      /// <summary>
      /// Name of the command object that shows a Chart.
      /// </summary>
      public static readonly string CommandNameChart = "__command_chart_$";

      /// <summary>
      /// Name of the command object that subscribes to the action platfom
      /// </summary>
      public static readonly string CommandNameSubscribe = "__command_subscribe_$";
      /// <summary>
      /// Name of the command object that unsubscribes to the action platfom
      /// </summary>
      public static readonly string CommandNameUnsubscribe = "__command_unsubscribe_$";

      #endregion
      #region Events
      /// <summary>
      /// Occurs when the Execute method is called on the ElredorCommand.
      /// </summary>
      public event ElredorCommandExecuteHandler Execute;
      /// <summary>
      /// Occurs when the Inquire method is called on the ElredorCommand.
      /// </summary>
      public event ElredorCommandInquireHandler Inquire;
      /// <summary>
      /// Occurs when the Caption property on the ElredorCommand is changed.
      /// </summary>
      [Browsable(false)]
      public event EventHandler CaptionChanged;
      /// <summary>
      /// Occurs when the Enabled property on the ElredorCommand is changed.
      /// </summary>
      [Browsable(false)]
      public event EventHandler EnabledChanged;
      /// <summary>
      /// Occurs when the Visible property on the ElredorCommand is changed.
      /// </summary>
      [Browsable(false)]
      public event EventHandler VisibleChanged;
      /// <summary>
      /// Occurs when the Check property on the ElredorCommand is changed.
      /// </summary>
      internal event EventHandler CheckedChanged;
      /// <summary>
      /// Occurs when the ImageIndex property on the ElredorCommand is changed.
      /// </summary>
      internal event EventHandler ImageIndexChanged;
      /// <summary>
      /// Occurs when the ImageList property on the ElredorCommandManager is changed.
      /// </summary>
      internal event EventHandler ImageListChanged;
      /// <summary>
      /// Occurs when the ImageResource property on the ElredorCommand is changed.
      /// </summary>
      internal event EventHandler ImageResourceChanged;
      /// <summary>
      /// Occurs when the ToolTip property on the ElredorCommand is changed.
      /// </summary>
      internal event EventHandler ToolTipChanged;
      /// <summary>
      /// Occurs when the Visible property on the ElredorCommand is changed.
      /// </summary>
      internal event EventHandler VisibleInternalChanged;
      #endregion
      #region Class private members
      private bool enabled = true;
      private bool visible = true;
      private ElredorCommandEventSourceCollection inquireNotifiers = new ElredorCommandEventSourceCollection();
      private int imgIndex = -1;

      private bool suspendInquire = false;
      private bool pendingInquire = false;
      private object pendingObject = null;
      private EventArgs pendingEventArgs = null;

      private object enabledState = null;
      private object tag = null;

      private bool enabledCache = false;
      private bool disabledWhenDirty = false;
      private bool enabledDuringServerCall = false;
      private bool isSet = false;

      private bool isChecked;
      private ElredorCommandManager manager;
      private System.Drawing.Image resouceImage;

      private string imageResource;
      private string caption;
      private string toolTip;
      private string poName;
      private bool poGrantChecked;
      private System.ComponentModel.Container components = null;
      private CommandEventCategory commandType;
      private string name;
      private List<WeakReference> commanders;

      private List<Action<Object>> methodsToPostExecute = null;
      #endregion

      #region Constructor/Destructor
      /// <summary>
      /// Initializes a new instance of the Weltador.Elredor.Windows.Forms.ElredorCommand class.
      /// </summary>
      public ElredorCommand()
      {
         // This call is required by the Windows.Forms Designer.
         InitializeComponent();
      }

      /// <summary>
      /// Initializes a new instance of the Weltador.Elredor.Windows.Forms.ElredorCommand class using the specified container.
      /// </summary>
      public ElredorCommand(System.ComponentModel.IContainer container)
         : this()
      {
         if (container == null)
         {
            throw new ArgumentNullException("container");
         }
         container.Add(this);
      }

      /// <summary>
      /// libera os recursos
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (manager != null)
            {
               // Detach from the manager so the manager's event does not keep this command
               // reachable after disposal.
               manager.ImageListChanged -= new System.EventHandler(manager_ImageListChanged);
               manager = null;
            }

            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }
      #endregion

      #region Methods

      /// <summary>
      /// Is raised when the Execute method is called on the ElredorCommand.
      /// </summary>
      /// <param name="component"></param>
      public void OnExecute(Component component)
      {
         if (Execute == null)
            return;

         // Create a copy of the subscriber list before raising the event.  Later on we will
         // iterate through this list starting from the bottom and return eventdata.handled
         // for each subscriber.
         Delegate[] subscribers = Execute.GetInvocationList();

         ElredorCommandExecuteEventArgs ed = new ElredorCommandExecuteEventArgs(this);

         try
         {
            // Reset before the loop so that only PostExecute calls made by this run's handlers are
            // collected. The finally block clears the list again, even when a handler throws.
            methodsToPostExecute = null;
            // Last subscriber is the first to get the message.
            for (int i = subscribers.Length - 1; i > -1; i--)
            {
               Delegate d = subscribers[i];
               ElredorCommandExecuteHandler e = d as ElredorCommandExecuteHandler;
               e(component, ed);

               if (ed.Handled)
                  break; // some subscriber has marked the message as handled we dont wnat to inform the other subscribers about this event.
            }  // end for loop

            // Queued actions run only after the last handler that was reached has returned. This
            // lets an action dispose the component without cutting a handler short. If a handler
            // throws, nothing queued runs.
            DoPostExecuteMethods(component, methodsToPostExecute);
         }
         finally
         {
            methodsToPostExecute = null;
         }

      }  // end method

      /// <summary>
      /// Is raised when the Inquire method is called on the ElredorCommand.
      /// </summary>
      /// <param name="component"></param>
      protected void OnInquire(Component component, object innerSender, EventArgs innerEventArgs)
      {
         if (Inquire == null)
            return;

         // Once the grant check is set, inquiries are never raised, and nothing is queued either.
         if (POGrantChecked)
            return;

         // Focus suspension applies only to commands with the DataBinding category. While any
         // registered commander control has focus, inquiries are held back until that control
         // loses focus.
         if (((commandType & CommandEventCategory.DataBinding) > 0) && suspendInquire == false && commanders != null)
         {
            // Walks backwards so RemoveAt does not skip the next entry. Dead weak references,
            // meaning commanders that were collected, are pruned here.
            for (int i = commanders.Count - 1; i >= 0; i--)
            {
               if (!commanders[i].IsAlive)
               {
                  commanders.RemoveAt(i);
               }
               else
               {
                  Control ctr = commanders[i].Target as Control;
                  // The suspendInquire test stops the loop once one focused control is found, so
                  // LostFocus is attached to at most one control per pass.
                  if (ctr != null && suspendInquire == false)
                  {
                     if (ctr.Focused)
                     {
                        ctr.LostFocus += new EventHandler(commander_LostFocus);
                        suspendInquire = true;
                     }
                  }
               }
            }
         }

         // Only the latest held-back request is kept. Each new call overwrites the sender and
         // args, so clearing SuspendInquire replays one inquiry, not all of them.
         if (suspendInquire)
         {
            pendingInquire = true;
            pendingObject = innerSender;
            pendingEventArgs = innerEventArgs;
            return;
         }

         Delegate[] subscribers = Inquire.GetInvocationList();

         ElredorCommandInquireEventArgs ed = new ElredorCommandInquireEventArgs();
         ed.InnerEventArgs = innerEventArgs;
         ed.InnerSender = innerSender;

         // Last subscriber is the first to get the message.
         for (int i = subscribers.Length - 1; i > -1; i--)
         {
            Delegate d = subscribers[i];
            ElredorCommandInquireHandler e = d as ElredorCommandInquireHandler;
            e(component, ed);

            if (ed.Handled)
               return; // some subscriber has marked the message as handled we dont wnat to inform the other subscribers about this event.
         }  // end for loop

      }  // end method

      /// <summary>
      /// Is raised when the Enabled property on the ElredorCommand is changed.
      /// </summary>
      internal void OnEnabledChanged()
      {
         if (EnabledChanged != null)
         {
            EnabledChanged(this, new EventArgs());
         }

      }  // end method

      /// <summary>
      /// Is raised when the Visible property on the ElredorCommand is changed.
      /// </summary>
      internal void OnVisibleChanged()
      {
         if (VisibleChanged != null)
         {
            VisibleChanged(this, new EventArgs());
         }

      }  // end method

      internal void OnVisibleInternalChanged()
      {
         if (VisibleInternalChanged != null)
         {
            VisibleInternalChanged(this, new EventArgs());
         }

      }  // end method

      /// <summary>
      /// Is raised when the Check property on the ElredorCommand is changed.
      /// </summary>
      internal void OnCheckedChanged()
      {
         if (CheckedChanged != null)
         {
            CheckedChanged(this, new EventArgs());
         }

      }  // end method

      /// <summary>
      /// Is raised when the Caption property on the ElredorCommand is changed.
      /// </summary>
      internal void OnCaptionChanged()
      {
         if (CaptionChanged != null)
         {
            CaptionChanged(this, new EventArgs());
         }

      }  // end method

      /// <summary>
      /// Is raised when the ToolTip property on the ElredorCommand is changed.
      /// </summary>
      internal void OnToolTipChanged()
      {
         if (ToolTipChanged != null)
         {
            ToolTipChanged(this, new EventArgs());
         }

      }  // end method

      /// <summary>
      /// Is raised when the ImageIndex property on the ElredorCommand is changed.
      /// </summary>
      internal void OnImageIndexChanged()
      {
         if (ImageIndexChanged != null)
         {
            ImageIndexChanged(this, new EventArgs());
         }

      }  // end method

      /// <summary>
      /// Is raised when the ImageResource property on the ElredorCommand is changed.
      /// </summary>
      internal void OnImageResourceChanged()
      {
         if (ImageResourceChanged != null)
            ImageResourceChanged(this, EventArgs.Empty);
      }  // end method

      // handles when the commander loses focus
      private void commander_LostFocus(object sender, EventArgs e)
      {
         ((Control)sender).LostFocus -= new EventHandler(commander_LostFocus);
         SuspendInquire = false;
      }

      private void manager_ImageListChanged(object sender, EventArgs e)
      {
         if (ImageListChanged != null)
            ImageListChanged(sender, e);
      }

      private void DoPostExecuteMethods(Component component, List<Action<object>> methods)
      {
         if (methods == null)
            return;

         // The list is reversed in place, so actions run last-queued first. Example: queuing A,
         // then B, then C runs C, B, A. This matches the newest-first order used for subscribers.
         methods.Reverse();

         foreach (Action<object> method in methods)
            method(component);
      }

      /// <summary>
      /// Allows methods to execute on this instance of ElredorCommand after the Execute 
      /// method has been called and all callsubscribers have executed. Typically
      /// the method executes an component's methods which might have to dispose
      /// the component itself.
      /// </summary>
      /// <param name="method">Typically: 
      /// <c>component => { component.Dispose(); }</c>
      /// using this mehthod in a ElredorCommand.Execute event handler will allow 
      /// the code to be executed after the Execute method has exited.</param>
      public void PostExecute(Action<object> method)
      {
         // The list exists only while OnExecute is running. A call made outside an Execute handler
         // creates a list that the next OnExecute throws away before its loop, so that action
         // never runs.
         if (methodsToPostExecute == null)
            methodsToPostExecute = new List<Action<object>>();

         methodsToPostExecute.Add(method);
      }

      #endregion

      #region Properties

      /// <summary>
      /// Gets or sets the name of this instance when inside a container.
      /// </summary>
      /// <value>The name.</value>
      [Browsable(false)]
      public string Name
      {
         get
         {
            // At design time the name always comes from the site when one is present, and is never
            // null. At run time the stored value is returned unchanged.
            if (DesignMode)
            {
               if (this.Site != null)
               {
                  name = this.Site.Name;
               }

               if (name == null)
                  name = "";
            }
            return name;
         }
         set
         {
            name = value;
         }
      }

      /// <summary>
      /// Gets a value indicating whether this command has active (live) command subscribers that are capable of receiving messages.
      /// </summary>
      [Localizable(false), Browsable(false),
   DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      internal bool Live
      {
         get
         {
            // Counts entries whose weak references may be dead. Dead entries are pruned only while
            // an inquiry walks the list.
            return (commanders != null && commanders.Count > 0);
         }
      }

      /// <summary>
      /// Gets or sets the categories for which the command are going to act. A subscriber can be added to one or more of the categories.
      /// </summary>
      [Category("Behavior")]
      [DefaultValue(CommandEventCategory.None)]
      [Description("Connect the command to a specific set of event categories")]
      public CommandEventCategory EventCategory
      {
         get
         {
            return commandType;
         }
         set
         {
            if (commandType != value)
            {
               commandType = value;
               // Setting the DataBinding category writes the field directly, so the control starts
               // disabled without raising EnabledChanged.
               if (((commandType & CommandEventCategory.DataBinding) > 0))
               {
                  enabled = false;
               }
            }
         }

      }  // end property

      /// <summary>
      /// REMARK: don't remove or change signature. Companion modules uses reflection to set this property!
      /// </summary>
      [Category("Behavior"),
         Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         DefaultValue(null)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public object EnabledState
      {
         get { return enabledState; }
         set { enabledState = value; }
      }

      /// <summary>
      /// Specificies if the command should suspend inquire events from raised when viewing a view.
      /// </summary>
      /// <value>The suspend command inquire.</value>
      [Category("Behavior"),
         Browsable(false),
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         DefaultValue(false)]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public bool SuspendInquire
      {
         set
         {
            suspendInquire = value;
            // Turning suspension off replays at most one stored inquiry. Pending state is cleared
            // before the replay so that a replay which suspends again can store a new request. The
            // sender and args are nulled only after the call returns.
            if (!value && pendingInquire)
            {
               pendingInquire = false;
               OnInquireEventFired(pendingObject, pendingEventArgs);
               pendingObject = null;
               pendingEventArgs = null;
            }
         }
      }

      /// <summary>
      /// Gets or sets the user defined data that is associated with the ElredorCommand.
      /// </summary>
      [Category("Data"),
      Browsable(false),
      Description("User defined data associated with the ElredorCommand."),
      DefaultValue(null)]
      public object Tag
      {
         get { return tag; }
         set { tag = value; }
      }

      /// <summary>
      /// Gets or sets a value indicating whether the ElredorCommand should be checked. The visual appearance are handled by the connected controls.
      /// </summary>
      [Category("Apperance"), DefaultValue(false), Description("Gets or sets a value indicating whether the ElredorCommand should be checked. The visual appearance are handled by the connected controls.")]
      public bool Checked
      {
         get
         {
            return isChecked;
         }
         set
         {
            if (isChecked != value)
            {
               isChecked = value;
               OnCheckedChanged();
            }
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether the ElredorCommand should be disabled when the data source is dirty. Not applicable for APF-Forms.
      /// </summary>
      [Category("Behavior"), DefaultValue(false), Description("Gets or sets a value indicating whether the ElredorCommand should be disabled when the data source is dirty. Not applicable for APF-Forms.")]
      public bool DisabledWhenDirty
      {
         get
         {
            return disabledWhenDirty;
         }
         set
         {
            if (disabledWhenDirty != value)
            {
               disabledWhenDirty = value;
            }
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether the ElredorCommand should be enabled during a server call. Typically a command which will execute another server call should never be enabled during a server call. Nor a command navigating to another feature or opening a modal dialog.
      /// Note: Set this property to True with care!
      /// </summary>
      [Category("Behavior"), DefaultValue(false), Description("Gets or sets a value indicating whether the ElredorCommand should be enabled during a server call. Typically a command which will execute another server call should never be enabled during a server call. Nor a command navigating to another feature or opening a modal dialog. Note: Set this property to True with care!"), EditorBrowsable(EditorBrowsableState.Advanced)]
      public bool EnabledDuringServerCall
      {
         get
         {
            return this.enabledDuringServerCall;
         }
         set
         {
            if (enabledDuringServerCall != value)
            {
               enabledDuringServerCall = value;
            }
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether the connected controls should be enabled or not.
      /// </summary>
      [Category("Apperance"),
       DefaultValue(true),
       Description("Gets or sets a value indicating whether the connected controls should be enabled or not.")]
      public bool Enabled
      {
         get
         {
            return this.enabled;
         }
         set
         {
            if (enabled != value)
            {
               enabled = value;
               this.OnEnabledChanged();
            }
         }
      }

      /// <summary>
      /// Gets or sets a value indicating whether the connected controls should be visible or not.
      /// </summary>
      [Category("Apperance"), DefaultValue(true), Description("Gets or sets a value indicating whether the connected controls should be visible or not.")]
      public bool Visible
      {
         get
         {
            return this.visible;
         }
         set
         {
            if (visible != value)
            {
               visible = value;
               OnVisibleChanged();
            }
         }
      }

      [DefaultValue(true), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
      public bool VisibleInternal
      {
         get { return visible; }
         // Shares the field with Visible but raises only the internal event, so public
         // VisibleChanged subscribers are not notified.
         set
         {
            if (visible != value)
            {
               visible = value;
               OnVisibleInternalChanged();
            }
         }
      }


      /// <summary>
      /// Gets or sets the an collection of events that raise the OnInquire method.
      /// </summary>
      [Category("Behavior"), Description("A collection of events that raise the OnInquire method if they are raised."), Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorEventPickerDesigner, Weltador.Elredor.Windows.Forms.CommonControls.Design", typeof(UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public ElredorCommandEventSourceCollection InquireNotifiers
      {
         get
         {
            return this.inquireNotifiers;
         }
         set
         {
            if (!object.ReferenceEquals(this.inquireNotifiers, value))
            {
               this.inquireNotifiers = value;
            }
         }
      }

      /// <summary>
      /// Gets or sets the ElredorCommandManager that handles this ElredorCommand.
      /// </summary>
      [Browsable(false), Description("Gets the ElredorCommandManager that handles this ElredorCommand")]
      public ElredorCommandManager Parent
      {
         get
         {
            return manager;
         }
      }

      /// <summary>
      /// Gets or sets the index of the image that is connected to the ElredorCommand, the visual appearance are handled by the connected controls. The ImageList is connected to the parent ElredorCommandManger.
      /// </summary>
      [Category("Apperance"), Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design,Version=1.0.3300.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor)), TypeConverterAttribute(typeof(System.Windows.Forms.ImageIndexConverter)), Description("Gets or sets the index of the image that is connected to the ElredorCommand, the visual appearance are handled by the connected controls. The ImageList is connected to the parent ElredorCommandManger."), DefaultValueAttribute(-1)]
      public int ImageIndex
      {
         get
         {
            return this.imgIndex;
         }
         set
         {
            if (this.imgIndex != value)
            {
               this.imgIndex = value;
               this.OnImageIndexChanged();
            }
         }
      }

      internal Image Image
      {
         get
         {
            Image img = null;
            img = ((IElredorImageResource)this).GetResource();

            if (img == null)
            {
               // The theme resource image takes priority. The manager's image list is used only
               // when no resource image exists and the index is within 0 to Count-1. Otherwise the
               // result is null.
               if (Parent != null && Parent.ImageList != null && ImageIndex >= 0 && ImageIndex < Parent.ImageList.Images.Count)
                  img = Parent.ImageList.Images[ImageIndex];
            }

            return img;
         }
      }

      /// <summary>
      /// Gets or sets the caption for the ElredorCommand.
      /// </summary>
      [Localizable(true), Category("Apperance"), Description("Gets or sets the caption/text for the ElredorCommand.")]
      public string Caption
      {
         get
         {
            return this.caption;
         }
         set
         {
            if (this.caption != value)
            {
               this.caption = value;
               this.OnCaptionChanged();
            }
         }
      }

      /// <summary>
      /// Gets or sets the ToolTip for the ElredorCommand. The connected controls decides whether the ToolTip should be shown or not.
      /// </summary>
      [Localizable(true), Browsable(true), Category("Apperance"), Description("Gets or sets the ToolTip for the ElredorCommand. The connected controls decides whether the ToolTip should be shown or not."), DefaultValue(null)]
      public string ToolTip
      {
         get
         {
            return toolTip;
         }
         set
         {
            if (this.toolTip != value)
            {
               this.toolTip = value;
               this.OnToolTipChanged();
            }
         }
      }

      /// <summary>
      /// Gets or sets the ElredorPONameType,"PO name can be used to define security for a Command
      /// </summary>
      [Browsable(true), DefaultValue(null), Description("Gets or sets the Presentaion Object Name. If the Presentaion Object isn't granted to the user, the connected controls will be hidden.")]
      public string POName
      {
         get
         {
            return this.poName;
         }
         set
         {
            this.poName = value;
         }
      }

      /// <summary>
      /// Offine support: used to check if the PO-Name of the Command is granted. If not the controls attached to the Command should be hidden.
      /// </summary>
      [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool POGrantChecked
      {
         get
         {
            return this.poGrantChecked;
         }
         set
         {
            poGrantChecked = value;
         }
      }
      #endregion

      #region PublicMethods

      /// <summary>
      /// entry point for the component to setup relevant proxies and managers
      /// </summary>
      /// <param name="parent"></param>
      internal void SetParent(ElredorCommandManager parent)
      {
         this.manager = parent;

         if (manager != null)
         {
            // Removing before adding keeps exactly one subscription when the same manager is set
            // again. A previous, different manager stays subscribed.
            manager.ImageListChanged -= new EventHandler(manager_ImageListChanged);
            manager.ImageListChanged += new EventHandler(manager_ImageListChanged);
         }
      }

      public void RegisterCommander(System.ComponentModel.Component commander)
      {
         if (commanders == null)
            commanders = new List<WeakReference>();

         // Compares live targets, so the same commander is registered only once. Controls are held
         // weakly so that registering does not keep them alive.
         foreach (WeakReference r in commanders)
         {
            if (object.Equals(r.Target, commander))
               return;
         }
         commanders.Add(new WeakReference(commander));
      }

      public void UnregisterCommander(System.ComponentModel.Component commander)
      {
         if (commanders == null)
            return;

         // Removes only the first match. Registration prevents duplicates.
         for (int i = 0; i < commanders.Count; i++)
         {
            if (object.Equals(commanders[i].Target, commander))
            {
               commanders.RemoveAt(i);
               return;
            }
         }
      }



      /// <summary>
      /// Is raised when an event has been fired that subscribes to the InquireNotifiers collections.
      /// </summary>
      /// <param name="e"></param>
      public virtual void OnInquireEventFired(object sender, System.EventArgs e)
      {
         this.OnInquire(this, sender, e);
      }

      /// <summary>
      /// Method set true if the enabled state of the commands isn't to be changed when set dirty.
      /// </summary>
      /// <param name="setDirty"></param>
      internal void SetDirty(bool setDirty)
      {
         // With DisabledWhenDirty off, dirty changes leave Enabled untouched.
         if (disabledWhenDirty)
         {
            // On the first dirty call, the current Enabled value is saved and the command is
            // disabled. Repeated dirty calls keep the first saved value because of isSet.
            if (setDirty && !isSet)
            {
               isSet = true;
               enabledCache = this.enabled;
               this.Enabled = false;
            }
            else if (!setDirty && isSet)
            {
               isSet = false;
               this.Enabled = enabledCache;
            }
         }
      }

      #endregion

      #region required designer stuff
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
      }
      #endregion
      #region IElredorImageResource
      /// <summary>
      /// Gets or sets the image resource string.
      /// </summary>
      /// <value></value>
      [
      Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorSingleThemeResourceEditor, Weltador.Elredor.Windows.Forms.CommonControls.Design", typeof(System.Drawing.Design.UITypeEditor)),
      Category("Apperance"),
      Description("Gets or sets the themeable resource string for the command."),
      Localizable(false),
      DefaultValue(null),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
      ]
      public string ImageResource
      {
         get
         {
            return imageResource;
         }
         set
         {
            if (imageResource != value)
            {
               imageResource = value;
               // ImageResourceChanged fires twice on a change: once inside SetTheme and once here.
               SetTheme();
               OnImageResourceChanged();
            }
         }
      }

      System.Drawing.Image IElredorImageResource.GetResource()
      {
         return this.resouceImage;
      }

      /// <summary>
      /// Setup theme for resource support.
      /// </summary>
      public void SetTheme()
      {
         // When ImageResource is empty, the previously loaded bitmap stays in place rather than
         // being cleared.
         if (ElredorString.HasValue(this.imageResource))
         {
            this.resouceImage = ElredorThemeManager.GetBitmap(this.imageResource, true);
         }
         OnImageResourceChanged();
      }
      #endregion
   }  // end class

   /// <summary>
   /// Summary description for ElredorToolbarCollection.
   /// </summary>
   public class ElredorCommandCollection : System.Collections.CollectionBase
   {
      #region Class Private Members
      private ElredorCommandManager owner;
      #endregion

      #region Constructor
      internal ElredorCommandCollection(ElredorCommandManager owner)
      {
         if (owner == null)
         {
            throw new ArgumentNullException("owner");
         }
         this.owner = owner;
      }
      #endregion

      #region Indexers

      /// <summary>
      /// Index to the collection
      /// </summary>
      public ElredorCommand this[int index]
      {
         get
         {
            return (ElredorCommand)this.List[index];
         }
      }
      #endregion

      #region Collection Methods

      /// <summary>
      /// Adds a ElredorCommand to the end of the collection.
      /// </summary>
      /// <param name="command">The ElredorCommand to be added to the end of the collection.</param>
      /// <returns>The position into which the new element was inserted.</returns>
      public int Add(ElredorCommand command)
      {
         // Uses Equals to reject duplicates. For ElredorCommand that means the same reference.
         if (-1 != this.List.IndexOf(command))
         {
            throw new InvalidOperationException("The class is already in the list.  Remove it and then re-add it.");
         }

         return base.List.Add(command);
      }

      /// <summary>
      /// Inserts a ElredorCommand into the collection at the specified location.
      /// </summary>
      /// <param name="index">The zero-based index location at which the ElredorCommand is to be inserted.</param>
      /// <param name="command">The ElredorCommand to insert into the collection.</param>
      public void Insert(int index, ElredorCommand command)
      {
         if (-1 != this.List.IndexOf(command))
         {
            throw new InvalidOperationException("The class is already in the list.  Remove it and then re-add it.");
         }
         this.List.Insert(index, command);
      }

      /// <summary>
      /// Removes the specified ElredorCommand from the collection.
      /// </summary>
      /// <param name="item">The ElredorCommand to remove from the collection.</param>
      public void Remove(ElredorCommand command)
      {
         this.List.Remove(command);
      }

      /// <summary>
      /// Copies the entire collection to a compatible one-dimensional ElredorCommand array, starting at the specified index
      /// </summary>
      /// <param name="commands"></param>
      /// <param name="index"></param>
      public void CopyTo(ElredorCommand[] commands, int index)
      {
         this.List.CopyTo(commands, index);
      }
      /// <summary>
      /// Determines whether a element is in the collection.
      /// </summary>
      /// <param name="command">The ElredorCommand to locate in the collection.</param>
      /// <returns>True if the item is found in the collection; otherwise, false.</returns>
      public bool Contains(ElredorCommand command)
      {
         return (this.List.Contains(command));
      }

      /// <summary>
      /// Retrieves the index of a specified ElredorCommand object in the collection.
      /// </summary>
      /// <param name="command">The ElredorCommand object for which the index is returned.</param>
      /// <returns>The index of a specified ElredorCommand object if found in the collection; otherwise, -1.</returns>
      public int IndexOf(ElredorCommand command)
      {
         return (this.List.IndexOf(command));
      }

      #endregion

      /// <summary>
      /// Is raised when an element has been inserted.
      /// </summary>
      /// <param name="index"></param>
      /// <param name="value"></param>
      protected override void OnInsertComplete(int index, object value)
      {
         // Each inserted command gets this collection's manager as its parent, so it receives
         // image list changes. Removing a command does not clear its parent.
         base.OnInsertComplete(index, value);
         ((ElredorCommand)value).SetParent(owner);
      }
   }  // end class
}  // end namespace

namespace Weltador.Elredor.Windows.Forms.Commands
{
   /// <summary>
   /// Defines an eventsource (component, eventname) that is coupled to a command via the InquireNotifier collection. If a source event is raised the command will raise it's Inquire event.
   /// </summary>
   [TypeConverter(typeof(CommandEventSourceConverter))]
   public class ElredorCommandEventSource
   {
      private string eventName;
      private System.ComponentModel.IComponent sourceComponent;
      private Type eventType;

      /// <summary>
      /// Gets/Sets the sourcecomponent to listen for events on.
      /// </summary>
      public System.ComponentModel.IComponent SourceComponent
      {
         get { return sourceComponent; }
         set
         {
            if (!object.ReferenceEquals(sourceComponent, value))
            {
               sourceComponent = value;
            }
         }
      }

      /// <summary>
      /// Gets the eventname to listen after.
      /// </summary>
      public string EventName
      {
         get { return eventName; }
      }

      /// <summary>
      /// Gets/Sets the eventCategory that the event have.
      /// </summary>
      [DefaultValue(null)]
      public Type EventType
      {
         get { return eventType; }
         set { eventType = value; }
      }

      /// <summary>
      /// Initializes a ElredorCommandEventSource class instance with a source and eventname.
      /// </summary>
      /// <param name="sourceComponent">The IComponent instance.</param>
      /// <param name="eventName">The event's name.</param>
      public ElredorCommandEventSource(System.ComponentModel.IComponent sourceComponent, string eventName, Type eventType)
      {
         this.eventName = eventName;
         this.sourceComponent = sourceComponent;
         this.eventType = eventType;
      }

      /// <summary>
      /// Initializes a ElredorCommandEventSource class instance with a source and eventname.
      /// </summary>
      /// <param name="sourceComponent">The IComponent instance.</param>
      /// <param name="eventName">The event's name.</param>
      public ElredorCommandEventSource(System.ComponentModel.IComponent sourceComponent, string eventName)
      {
         this.eventName = eventName;
         this.sourceComponent = sourceComponent;
      }

      /// <summary>
      /// Initializes a ElredorCommandEventSource class instance with only the eventname (I.e. no source component).
      /// </summary>
      /// <param name="eventName">The event's name.</param>
      public ElredorCommandEventSource(string eventName)
      {
         this.eventName = eventName;
      }

      /// <summary>
      /// Overrides the default Equals method on object.
      /// </summary>
      /// <param name="obj">The object to compare with</param>
      /// <returns>True if the ElredorCommandEventSource instance is equal to the one provided in the comparison, False otherwise.</returns>
      public override bool Equals(object obj)
      {
         ElredorCommandEventSource eventSource = obj as ElredorCommandEventSource;
         if (eventSource == null)
            return false;

         // Two sources are equal when they share the same component reference and event name. The
         // event type is ignored.
         return (object.ReferenceEquals(eventSource.sourceComponent, sourceComponent) && eventSource.EventName == EventName);
      }

      /// <summary>
      /// Overrides the default GetHashCode() method on object.
      /// </summary>
      /// <returns>The has code for the ElredorCommandEventSource instance.</returns>
      public override int GetHashCode()
      {
         // The hash is per instance while Equals compares values. Equal sources can therefore hash
         // differently, so avoid them as keys in hashing collections.
         return base.GetHashCode();
      }
   }

   /// <summary>
   /// a class that is use in a strong type collectioneditor. 
   /// </summary>
   public class ElredorCommandEventSourceCollection : System.Collections.CollectionBase
   {
      #region Constructor
      internal ElredorCommandEventSourceCollection()
      {
      }
      #endregion

      #region Indexers

      /// <summary>
      /// Index to the collection
      /// </summary>
      public ElredorCommandEventSource this[int index]
      {
         get
         {
            return (ElredorCommandEventSource)this.List[index];
         }
      }
      #endregion

      #region Collection Methods

      /// <summary>
      /// Adds a ElredorCommandEventSource to the end of the collection.
      /// </summary>
      /// <param name="command">The ElredorCommand to be added to the end of the collection.</param>
      /// <returns>The position into which the new element was inserted.</returns>
      public int Add(ElredorCommandEventSource eventSource)
      {
         // Duplicates are detected with ElredorCommandEventSource.Equals, meaning the same component
         // and event name.
         if (-1 != this.List.IndexOf(eventSource))
         {
            throw new InvalidOperationException("The class is already in the list.  Remove it and then re-add it.");
         }

         return base.List.Add(eventSource);
      }

      /// <summary>
      /// Inserts a ElredorCommandEventSource into the collection at the specified location.
      /// </summary>
      /// <param name="index">The zero-based index location at which the ElredorCommand is to be inserted.</param>
      /// <param name="command">The ElredorCommand to insert into the collection.</param>
      public void Insert(int index, ElredorCommandEventSource eventSource)
      {
         if (-1 != this.List.IndexOf(eventSource))
         {
            throw new InvalidOperationException("The class is already in the list.  Remove it and then re-add it.");
         }
         this.List.Insert(index, eventSource);
      }

      /// <summary>
      /// Removes the specified ElredorCommand from the collection.
      /// </summary>
      /// <param name="item">The ElredorCommand to remove from the collection.</param>
      public void Remove(ElredorCommandEventSource eventSource)
      {
         this.List.Remove(eventSource);
      }

      /// <summary>
      /// Copies the entire collection to a compatible one-dimensional ElredorCommandEventSource array, starting at the specified index
      /// </summary>
      /// <param name="commands">The destination array</param>
      /// <param name="index">The destination index.</param>
      public void CopyTo(ElredorCommandEventSource[] eventSources, int index)
      {
         this.List.CopyTo(eventSources, index);
      }

      /// <summary>
      /// Determines whether a element is in the collection.
      /// </summary>
      /// <param name="command">The ElredorCommand to locate in the collection.</param>
      /// <returns>True if the item is found in the collection; otherwise, false.</returns>
      public bool Contains(ElredorCommandEventSource eventSource)
      {
         return (this.List.Contains(eventSource));
      }

      /// <summary>
      /// Retrieves the index of a specified ElredorCommand object in the collection.
      /// </summary>
      /// <param name="command">The ElredorCommand object for which the index is returned.</param>
      /// <returns>The index of a specified ElredorCommand object if found in the collection; otherwise, -1.</returns>
      public int IndexOf(ElredorCommandEventSource eventSource)
      {
         return (this.List.IndexOf(eventSource));
      }

      #endregion
   }
}
namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// ElredorCommandExecuteEventArgs class
   /// </summary>
   public class ElredorCommandExecuteEventArgs : EventArgs
   {
      private bool handled = false;
      private ElredorCommand command;

      /// <summary>
      /// Initializes a ElredorCommandExecuteEventArgs class instance.
      /// </summary>
      public ElredorCommandExecuteEventArgs()
      {
         // A command set to null means the sender of the event gives no way to reach the command.
         this.command = null;
      }

      /// <summary>
      /// Initializes a ElredorCommandExecuteEventArgs class instance.
      /// </summary>
      public ElredorCommandExecuteEventArgs(ElredorCommand command)
      {
         this.command = command;
      }

      /// <summary>
      /// Gets or sets whether the current event being processed has been handled by a subscriber.
      /// </summary>
      public bool Handled
      {
         get { return handled; }
         set { handled = value; }
      }

      /// <summary>
      /// Gets the command in which the event subscriber is bound.
      /// </summary>
      public ElredorCommand Command
      {
         get { return command; }
      }
   }
}
