using System.ComponentModel;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Core;
using Weltador.Elredor.ThemeManager;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms {
    /// <summary>
    /// Implements the common features of all ELREDOR user controls.
    /// </summary>
    public class ElredorUserControl : ElredorLocalizedUserControl, IElredorUpdatable, IElredorThemeable, IElredorFrameworkControlContainer {
        private System.ComponentModel.Container components = null;
        private bool useThemes = true;
        private bool autoHandleUpdatable = true;

        /// <summary>
        /// Constructor of the class.
        /// </summary>
        public ElredorUserControl() {
            // this initialization is required for the win form designer
            InitializeComponent();
        }

        /// <summary>
        /// Overrides Dispose to clean up the user control.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Method overridden to detect handle creation and hook the user control to the Elredor theming
        /// manager.
        /// </summary>        
        protected override void OnHandleCreated(EventArgs e) {
            base.OnHandleCreated(e);
            // Themes are applied once the window handle exists and only outside the designer.
            if (!DesignMode) {
                ElredorThemeManager.ApplyThemeOnControl(this);                
            }
        }

        #region ReadOnly feature

        private const string ELREDOR_READONLY = "ReadOnly";
        private bool readOnly;
        private System.EventHandler readOnlyChanged;

        /// <summary>
        /// EventHandler for ReadOnly event.
        /// </summary>
        public event System.EventHandler ReadOnlyChanged
        {
            add {
                EventHandler prev;
                EventHandler next;

                // Lock-free subscribe: the combined delegate is stored only if the field has not
                // changed since it was read; otherwise the loop retries.
                do {
                    prev = readOnlyChanged;
                    next = (EventHandler)Delegate.Combine(prev, value);
                } while (System.Threading.Interlocked.CompareExchange(ref readOnlyChanged, next, prev) != prev);
            }
            remove {
                EventHandler prev, next;

                // Same compare-and-swap retry as add, so a concurrent add or remove is never lost.
                do {
                    prev = readOnlyChanged;
                    next = (EventHandler)Delegate.Remove(prev, value);
                } while (System.Threading.Interlocked.CompareExchange(ref readOnlyChanged, next, prev) != prev);
            }
        }               

        /// <summary>
        /// Sets the readOnly state of the user control.
        /// </summary>
        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Category("Behavior")]
        [Description("Indicates whether the user control is read-only.")]        
        public bool ReadOnly 
        {
            get 
            {
                return readOnly;
            }
            set 
            {
                // The event fires only on a real change; setting the current value again does
                // nothing.
                if (readOnly != value) 
                {
                    readOnly = value;

                    OnReadOnlyChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Sets the readOnly state of the user control. When readonly state is changed, our internal method fires the
        /// ReadOnlyChanged event.
        /// </summary>
        protected virtual void OnReadOnlyChanged(EventArgs e)
        {
            // Child state is pushed only at run time, so the designer does not serialize disabled
            // children.
            if(!DesignMode)
            {
                SuspendLayout();

                PropertyDescriptor pd;
                Control child;
                int childCnt = Controls.Count;
                bool readOnly = this.ReadOnly;

                // Only direct children are visited; nested controls depend on their own container
                // passing the state down.
                for (int i = 0; i < childCnt; i++) 
                {
                    child = Controls[i];
                    // Children with a "ReadOnly" property receive it directly; others fall back to
                    // Enabled, inverted, which also greys them out.
                    pd = TypeDescriptor.GetProperties(child)[ELREDOR_READONLY];

                    if (pd != null) 
                    {
                        pd.SetValue(child, readOnly);
                    }
                    else 
                    {
                        pd = TypeDescriptor.GetProperties(child)["Enabled"];
                        if (pd != null) 
                        {
                            pd.SetValue(child, !readOnly);
                        }
                    }
                }
                // Passing false skips an immediate layout pass, since only ReadOnly or Enabled
                // values were changed.
                ResumeLayout(false);
            }

            // Handlers are raised in design mode too, after the children are updated at run time.
            if(readOnlyChanged != null)
            {
                readOnlyChanged(this, e);
            }
        }

        /// <summary>
        /// Gets or sets whether the user control is updatable.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("Determines whether the controls is updatable or not.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        public virtual bool Updatable {
            get {
                return !ReadOnly;
            }
            set {
                // Updatable is the inverse of ReadOnly, so a change is needed only when the two
                // are currently equal; setting true clears ReadOnly.
                if (ReadOnly == value)
                {
                    ReadOnly = !value;
                }
            }
        }

        /// <summary>
        /// Property specifies whether the updatable state of the control is automatically handled.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether the updatable state of the control is automatically handled or not.\r\n" + 
            "Note that this is only valid when the control is data bound.")]
        [DefaultValue(true)]
        public virtual bool AutoHandleUpdatable {
            get {
                return autoHandleUpdatable;
            }
            set {
                if (value != autoHandleUpdatable) {
                    autoHandleUpdatable = value;
                }
            }
        }

        #endregion ReadOnly feature


        #region Theming support

        /// <summary>
        /// Specifies whether the themes are turned on, on the user control. That means, at this level you can
        /// turnoff the usage of themes or vice verse.
        /// </summary>
        [Category("Appearence")]
        [Description("Specifies whether the themes should be used.")]
        [DefaultValue(true)]
        public virtual bool UseThemes {
            get {
                return useThemes;
            }
            set {
                if (useThemes != value) {
                    useThemes = value;
                    // Only real changes are passed on to the children.
                    ElredorThemeManager.SetUseThemesForChildren(this, useThemes);
                }
            }
        }


        /// <summary>
        /// Sets the theme.
        /// </summary>
        public virtual void SetTheme() {
            // With themes off, colors set in the designer or by code stay untouched.
            if (UseThemes) {
                this.BackColor = ElredorThemedStyles.Common.Background;
                this.ForeColor = ElredorThemedStyles.Common.Foreground;
                ElredorThemeManager.ApplyThemeToPrimaryControls(this);
            }
        }

        #endregion Theming support

        #region IElredorFrameworkControlContainer Members

        /// <summary>
        /// Returns the container info
        /// </summary>
        public ElredorContainerInfo ContainerInfo {
            get {
                ElredorContainerInfo info = new ElredorContainerInfo();
                info.IsContextAware = true;
                info.UseCustomControlCollection = false;
                return info;
            }
        }

        /// <summary>
        /// Returns a string describing context of this control.
        /// </summary>
        /// <returns></returns>
        public string GetContext(Control control) {
            // The context is this control's type name, whatever control is passed in.
            return this.GetType().ToString();
        }

        public List<IElredorFrameworkControl> GetCustomFrameworkControls() {
            return null;
        }

        #endregion
    }
}
