using Weltador.Elredor.Core;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// The base class for all forms in a Foundation Explorer application. 
   /// </summary>
   public class ElredorForm : ElredorLocalizedForm, IElredorThemedContainer, IElredorThemeable, IElredorUpdatable, IElredorCommandManager
   {
      private System.ComponentModel.Container components = null;
      private IElredorExplorer explorer = null;

      private bool readOnly = false;
      public event EventHandler ReadOnlyChanged;
      private bool autoHandleUpdatable = true;

      public readonly ElredorCommandManager CommandManager = new ElredorCommandManager();

      /// <summary>
      /// Initializes a new instance of the ElredorForm class.
      /// </summary>
      protected ElredorForm()
      {
         InitializeComponent();
         CommandManager.Parent = this;
      }

      /// <summary>
      /// Initializes a new instance of the ElredorForm class with an IElredorExplorer interface to be associated with the form.
      /// </summary>
      /// <param name="explorer">An instance of the IElredorExplorer interface to be associated with the form.</param>
      public ElredorForm(IElredorExplorer explorer)
         : this()
      {
         // The call through this() runs InitializeComponent and sets the command manager's parent
         // before the explorer is stored.
         this.explorer = explorer;
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Gets or sets a value indicating whether editing is enabled in the control.
      /// </summary>
      [DefaultValue("false"), Category("Behavior"), Description("Specifies whether the control is read only.")]
      public bool ReadOnly
      {
         get
         {
            return this.readOnly;
         }
         set
         {
            // Children are updated and the event is raised only when the value actually changes;
            // assigning the same value does nothing.
            if (this.readOnly != value)
            {
               this.readOnly = value;

               OnReadOnlyChanged();
            }
         }
      }

      /// <summary>
      /// Gets or sets the explorer associated with this form.
      /// </summary>
      [Browsable(false)]
      public virtual IElredorExplorer Explorer
      {
         get { return explorer; }
         set { explorer = value; }
      }

      /// <summary>
      /// Raises the <see cref="ReadOnlyChanged"/> event.
      /// </summary>
      protected virtual void OnReadOnlyChanged()
      {
         // At design time the children are left untouched and only ReadOnlyChanged is raised, so
         // the designer keeps the values set on each field.
         if (!DesignMode)
         {
            this.SuspendLayout();
            int n = Controls.Count;
            bool b = this.ReadOnly;
            for (int i = 0; i < n; i++)
            {
               Control c = Controls[i];
               IElredorUpdatable u = c as IElredorUpdatable;
               // Only direct children are visited. A child that implements IElredorUpdatable, such as
               // ElredorGroupBox, gets the inverted flag and passes it on to its own children. Other
               // children get a public ReadOnly property set through TypeDescriptor, or failing
               // that have Enabled cleared.
               PropertyDescriptor p = TypeDescriptor.GetProperties(c)["ReadOnly"];
               if (u != null)
                  u.Updatable = !b;
               else if (p != null)
                  p.SetValue(c, b);
               else
                  c.Enabled = !b;
            }
            // ResumeLayout(false) skips an immediate layout pass, because only edit state changed,
            // not sizes.
            this.ResumeLayout(false);
         }
         // This is raised even in design mode, after the children have been updated.
         if (ReadOnlyChanged != null)
            ReadOnlyChanged(this, EventArgs.Empty);
      }

      private void ElredorForm_Load(object sender, System.EventArgs e)
      {
      }

      protected override void WndProc(ref Message m)
      {
         try
         {
            base.WndProc(ref m);
         }
         catch (System.Exception ex)
         {
            // Any exception thrown while a message is processed is shown to the user and
            // swallowed, so the form's message loop keeps running.
            ElredorSystemException excep = new ElredorSystemException("Error in WndProc", ex);
            excep.Show();
         }
      }

      protected override void OnHandleCreated(EventArgs e)
      {
         base.OnHandleCreated(e);
         if (!DesignMode)
         {
            // The theme is applied once the window handle exists, and never in the designer.
            Weltador.Elredor.ThemeManager.ElredorThemeManager.ApplyThemeOnControl(this);
         }
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         if (!DesignMode)
         {
            // The saved size is restored only when an application instance is present; otherwise
            // the designed size stays.
            if (IElredorApplication.ElredorApplication != null)
               IElredorApplication.ElredorApplication.UserProfileOptions.ApplySavedDialogSize(this);
         }
      }

      protected override void OnClosing(CancelEventArgs e)
      {
         // Closing handlers run first, and the size is saved whether or not they cancel the close.
         base.OnClosing(e);
         if (IElredorApplication.ElredorApplication != null)
            IElredorApplication.ElredorApplication.UserProfileOptions.SaveDialogSize(this);
      }

      #region [Windows Form Designer generated code.]
	  
      /// <summary>
      /// This method is used to initialize the properties of the Form class. 
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // ElredorForm
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
         this.AutoScaleMode = AutoScaleMode.Dpi;
         this.ClientSize = new System.Drawing.Size(292, 266);
         this.Name = "ElredorForm";
         this.Text = "ElredorForm";
         this.Load += new System.EventHandler(this.ElredorForm_Load);
         this.ResumeLayout(false);
      }
      #endregion

      #region IElredorLocalized Members
      new public string Name
      {
         get { return base.Name; }
         set
         {
            base.Name = value;
            // Assigning Name also pins AutoScaleDimensions to 96x96 DPI.
            base.AutoScaleDimensions = new SizeF(96, 96);
         }
      }

      new public AutoScaleMode AutoScaleMode
      {
         get { return base.AutoScaleMode; }
         set
         {
            // Only Dpi is accepted; any other scaling mode assigned here is silently ignored.
            if (value == AutoScaleMode.Dpi)
            {
               base.AutoScaleMode = AutoScaleMode.Dpi;
            }
         }
      }

      new public SizeF AutoScaleDimensions
      {
         get { return base.AutoScaleDimensions; }
         set
         {
            // Whatever is assigned is replaced with 96x96, so scaling is always measured against
            // 96 DPI.
            base.AutoScaleDimensions = new SizeF(96, 96);
         }
      }
      #endregion

      #region IElredorUpdatable Members
      /// <summary>
      /// Indicates whether updatable state should be handled automatically or not.
      /// </summary>
      [DefaultValue("true"), Category("Behavior"), Description("Specifies whether the Updatable property should be handled automatically"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
      public bool AutoHandleUpdatable
      {
         get { return autoHandleUpdatable; }
         set { autoHandleUpdatable = value; }
      }

      /// <summary>
      /// Indicates whether the form is enabled or not. Inverse of ReadOnly.
      /// </summary>
      [DefaultValue("true"), Category("Behavior"), Description("Specifies whether the control is updatable.")]
      public bool Updatable
      {
         get
         {
            return !ReadOnly;
         }
         set
         {
            // Updatable is the inverse of ReadOnly and goes through its setter, so it has the same
            // propagation and event.
            this.ReadOnly = !value;
         }
      }
      #endregion

      #region IElredorCommandManager Members
      ElredorCommandManager IElredorCommandManager.CommandManager
      {
         get { return CommandManager; }
      }
      #endregion
      #region IElredorThemeable Members

      public virtual void SetTheme()
      {
         // With UseThemes false, neither the form nor its primary controls are restyled.
         if (UseThemes)
         {
            this.BackColor = ElredorThemedStyles.Feature.Background;
            ElredorThemeManager.ApplyThemeToPrimaryControls(this);
         }
      }

      bool useThemes = true;
      [DefaultValue(true)]
      public bool UseThemes
      {
         get { return useThemes; }
         set
         {
            if (useThemes != value)
            {
               useThemes = value;
               // Children are told only when the value changes.
               ElredorThemeManager.SetUseThemesForChildren(this, useThemes);
            }
         }
      }
      #endregion
   }
}
