/*
 * Shows a borderless, top-most popup with What's-This help text for the control under a screen
 * point. ShowWhatsThisText walks down the control tree from the form, or from a given control, to
 * the deepest control hit. It then resolves a help text by trying framework controls, SAL
 * containers, labels and container lookups, all of which end in the field description service.
 * Show(Point, string) fills the rich text box, sizes the window to the text within 70% of the
 * screen's working area, places it beside the point and fades it in on a timer. Key presses and
 * deactivation start a fade-out, and the form disposes itself once its opacity reaches zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Support for specifying What's-This information for controls and the display of context-sensitive Help.
    /// </summary>
    [ToolboxItem(false)]
    public class ElredorWhatsThis : ElredorLocalizedForm, IElredorExplorerForm
    {       
        /// <summary>
        /// Static, so one resolved service is shared by every instance of the popup.
        /// </summary>
        private static IElredorFieldDescriptionService fieldDescriptionService = null;

        /// <summary>
        /// Resolves the service from the application's service registry on first access and returns
        /// the cached instance after that.
        /// </summary>
        private static IElredorFieldDescriptionService FieldDescriptionService
        {
            get 
            {
                if (fieldDescriptionService == null) {

                    // Get concrete implementation from Framework
                    fieldDescriptionService = IElredorApplication.ElredorApplication.Services.GetServiceProvider<IElredorFieldDescriptionService>();
                }
                return ElredorWhatsThis.fieldDescriptionService; 
            }                  
        }

        public string NoTopicExist{
            get { return Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.ExplorerHelpNoTopicExist; }
        }

        private const int DESC_MARGIN = 10;
        private const int MAX_TEXTLENGTH = 1000;
        /// <summary>
        /// Lower bound for the client width computed in CalculateSize, so even a one-word message
        /// gets a 100-pixel-wide window.
        /// </summary>
        private const int MIN_WIDTH = 100;

        private Container components;
        private Form currentForm;
        private bool fadeIn;
        private Timer fadeTimer;

        RichTextBox richTextBoxWhatsThis;
        TextBox textBoxDummy;
        private Panel panel1;
        private Control control;

        /// <summary>
        /// Static copy of the last value assigned through the Capture property below, shared by all
        /// instances.
        /// </summary>
        public static bool CaptureMode;

        /// <summary>
        /// Hides Control.Capture: only assignments made through this type update CaptureMode, and
        /// code that sets Capture through a Control reference bypasses it.
        /// </summary>
        public bool Capture
        {
            get { return base.Capture; }
            set
            {
                base.Capture = value;
                ElredorWhatsThis.CaptureMode = value;
            }
        }
        // Contructor
        public ElredorWhatsThis(Form form)
        {            
            // Must run first, because the following lines set properties on the rich text box and
            // the panel that it creates.
            this.InitializeComponent();
            this.currentForm = form;
            this.fadeTimer = new System.Windows.Forms.Timer();
            this.richTextBoxWhatsThis.DetectUrls = true;

            this.richTextBoxWhatsThis.BackColor = Color.LightYellow;
            this.panel1.BackColor = Color.LightYellow;            
            this.BackColor = Color.LightYellow;
            this.richTextBoxWhatsThis.ForeColor = SystemColors.InfoText;

            this.richTextBoxWhatsThis.ReadOnly = true;
            // The window starts fully transparent and only becomes visible as Fade(true) raises
            // the opacity in steps of 0.1.
            this.Opacity = 0;
            ShowInTaskbar = false;            
            // Manual placement is needed so that the Location computed by PositionPopup in Show
            // takes effect.
            this.StartPosition = FormStartPosition.Manual;            
        }

        /// <summary>
        /// The given control becomes the starting point of the hit test in ShowWhatsThisText
        /// instead of the form.
        /// </summary>
        public ElredorWhatsThis(Form currentForm, Control control):this(currentForm)
        {            
            this.control = control;
        }

        /// <summary>
        /// The explorer's form becomes currentForm, and the Explorer property later reads it back
        /// as IElredorExplorer.
        /// </summary>
        public ElredorWhatsThis(IElredorExplorer elredorExplorer) : this(elredorExplorer.ExplorerForm) {
        }

        public ElredorWhatsThis(IElredorExplorer elredorExplorer, Control control) 
            : this(elredorExplorer.ExplorerForm)
        {
            this.control = control;
        }

        public void Show(Point target, string info)
        {
            if(ElredorString.HasValue(info))
            {
                // Text that starts with an RTF header is loaded as RTF. If the loaded RTF contains
                // a font entry with charset 2, the content is reloaded as plain text, which drops
                // its formatting.
                if(info.StartsWith(@"{\rtf1"))
                {                   
                    this.richTextBoxWhatsThis.Rtf = info;                    
                    if(richTextBoxWhatsThis.Rtf.Contains(@"fcharset2 ;"))
                    {
                        string text = richTextBoxWhatsThis.Text;
                        richTextBoxWhatsThis.Clear();
                        richTextBoxWhatsThis.Text = text;
                    }
                }
                else
                {
                    this.richTextBoxWhatsThis.Text = info;
                }
            }
            else
            {
                // Null or empty info shows the no-topic resource text instead of leaving the box
                // blank.
                this.richTextBoxWhatsThis.Text = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.ExplorerHelpNoTopicExist;  
            }

            String messageText = richTextBoxWhatsThis.Text;
            if (messageText.Contains("http://"))
            {
                messageText = messageText.Replace("http://", "");
            }

            Size newSize = CalculateSize(messageText, target);
            Size maxSize = MaxSize(target);
            // If either dimension overflows, the window takes the full maximum size in both
            // dimensions and scrolls vertically. For example, measured 400x900 against a maximum
            // of 994x700 gives 994x700 with a scroll bar.
            if (newSize.Width > maxSize.Width || newSize.Height > maxSize.Height)
            {
                ClientSize = maxSize;
                richTextBoxWhatsThis.ScrollBars = RichTextBoxScrollBars.Vertical;
            }
            else
            {
                ClientSize = newSize;   
            }                    
            // PositionPopup uses the current window width and height, so ClientSize has to be set
            // before this call.
            Location = this.PositionPopup(target);                 
            this.BringToFront();
            this.Show();                
            this.Fade(true);            
            // Focusing the panel routes the next key to its KeyPress and PreviewKeyDown handlers,
            // which close the tip.
            panel1.Focus();
        }

        public void Show(Control ctrl)
        {   
            // Hit-tests at the centre of the control, converted to screen coordinates. For a
            // 200x40 control that is client point (100,20). currentForm and control are reset so
            // the descent starts at ctrl itself.
            Rectangle oRectangle = ctrl.ClientRectangle;
            Point oPoint = new Point(oRectangle.Width / 2, oRectangle.Height / 2);
            Point target = ctrl.PointToScreen(oPoint);            
            this.currentForm = ctrl.FindForm();
            this.control = ctrl;
            this.ShowWhatsThisText(target);
        }

        internal static ElredorLabel FindConnectedLabel(Control ctrl)
        {
            // Looks for the sibling whose TabIndex is one less than ctrl's, for example 4 for a
            // control with TabIndex 5. If several siblings share that index, the first one in
            // Controls order is tested. A control with TabIndex 0 finds no match, because TabIndex
            // is never negative.
            if (ctrl.Parent != null && ctrl.Parent.Controls.Count > 0)
            {
                // The label is taken to be the sibling whose TabIndex is exactly one less; returns
                // null if that sibling is not an ElredorLabel.
                int prevTabIndex = ctrl.TabIndex - 1;
                foreach (Control c in ctrl.Parent.Controls)
                {
                    if (c.TabIndex == prevTabIndex)
                        return c as ElredorLabel;
                }
            }
            return null;
        }

        private static string GetWhatsThis(string context, string controlName)
        {            
            // The service is resolved on first use through the FieldDescriptionService property.
            return FieldDescriptionService.GetWhatsThis(context, controlName);
        }

        #region Events

        /// <summary>
        /// Any key typed into the popup, the panel or the dummy text box closes the tip.
        /// </summary>
        private void whatsThis_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.CloseTip();            
        }

        private void whatsThis_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            this.CloseTip();                  
        }

        /// <summary>
        /// Starts the fade-out; the form is disposed only when the timer brings the opacity to
        /// zero. Clearing control makes the next hit test start from the form.
        /// </summary>
        private void CloseTip()
        {
            this.Fade(false);
            control = null;
            if (currentForm != null)
            {
                this.currentForm.Cursor = Cursors.Arrow;
            }
        }

        #endregion

        #region Methods

        // Helper function
        private Font RTFFont()
        {
            string text = this.richTextBoxWhatsThis.Rtf;
            Font font = this.richTextBoxWhatsThis.Font;
            // SelectionFont reflects the formatting at the selection and is null when the
            // selection spans several fonts; in that case the control's Font is used.
            if (this.richTextBoxWhatsThis.SelectionFont != null)
            {
                font = this.richTextBoxWhatsThis.SelectionFont;
            }
            return font;
        }
        // find maximum height
        private Size MaxSize(Point target)
        {            
            Graphics g = Graphics.FromHwnd(this.Handle);

            Rectangle screenSize = Screen.FromPoint(target).WorkingArea;

            // Each limit is 70% of the larger distance from the target to an edge of the working
            // area. For a working area at X 0 with width 1920 and a target at X 500, the width
            // limit is max(500, 1420) * 0.7 = 994.
            int maxWidth = Convert.ToInt32(Math.Max(target.X - screenSize.X, screenSize.Width - (target.X - screenSize.X)) * 0.7);
            int maxHeight = Convert.ToInt32(Math.Max(target.Y - screenSize.Y, screenSize.Height - (target.Y - screenSize.Y)) * 0.7);

            return new Size(maxWidth, maxHeight);
        }

        private Size CalculateSize(string message, Point target)
        {
            Graphics g = Graphics.FromHwnd(this.Handle);
            Size maxSize = MaxSize(target);
            // The measurement wraps at the maximum width, so only the height can exceed the limit
            // here. The caller compares both dimensions against MaxSize.
            SizeF newSizeF = g.MeasureString(message, RTFFont(), maxSize.Width);

            int width = (int)(Math.Round(newSizeF.Width));
            int height = (int)(Math.Round(newSizeF.Height));
            // Estimates the line count from the measured height. For example, a height of 45 with
            // a 15-pixel font gives 3 lines, and the final height is 45 + 3 + 3 = 51.
            int nrOfCarriageRetuns = (int)Math.Ceiling((double)height / RTFFont().Height);

            height = height + nrOfCarriageRetuns + 3;
            if (width < MIN_WIDTH) width = MIN_WIDTH;

            return new Size(width, height);
        }

        void Fade(bool fadeIn)
        {
            // Sets the direction and starts a 25 ms timer. fadeTimer_Tick changes the opacity one
            // step per tick and unhooks itself when the opacity reaches 0 or 1.
            this.fadeTimer.Interval = 25;
            this.fadeIn = fadeIn;
            this.fadeTimer.Tick += new EventHandler(this.fadeTimer_Tick);
            this.fadeTimer.Enabled = true;
        }

        private Point PositionPopup(Point target)
        {            
            Rectangle screenSize = Screen.FromPoint(target).WorkingArea;

            // A target nearer the top of the screen than the window is tall gets the window 8
            // pixels below it. Otherwise the window's bottom edge sits at the target. The check
            // compares the absolute Y value, not the distance from the working area's top.
            int y = (target.Y < (base.Height) ? target.Y + 8 : target.Y - base.Height);
            // If the space to the right of the target is narrower than the window, the window
            // moves to the left with an 8-pixel gap. For example, with right edge 1920, target X
            // 1800 and width 300, 120 < 300 gives x = 1800 - 308 = 1492.
            int x = (screenSize.Right - target.X < base.Width ? target.X - (base.Width + 8) : target.X);
            return new Point(x, y);
        }

        /// <summary>
        /// For every comma-separated context, the method follows the chain from a feature in a
        /// customized assembly to its original and appends each original's full name. For example,
        /// customized A with original B gives "A,B". The chain stops at a non-customized feature,
        /// at an unknown name or when the original resolves to itself.
        /// </summary>
        private string GetLayeredContext(string context)
        {
            char separator = ',';

            string resultContext = context;
            List<string> contexts = new List<string>(context.Split(separator));
            foreach(string currentContext in contexts)
            {
                ElredorFeatureInfo customFeatureInfo = IElredorApplication.ElredorApplication.Dictionary.GetFeatureFromFullname(currentContext);
                while(customFeatureInfo != null && customFeatureInfo.Assembly.IsCustomizedAssembly)
                {
                    ElredorFeatureInfo origFeatureInfo = IElredorApplication.ElredorApplication.Dictionary.GetFeatureFromUniqueName(IElredorApplication.ElredorApplication.Dictionary.FindOriginalInstanceName(customFeatureInfo.UniqueName));
                    if(origFeatureInfo.UniqueName == customFeatureInfo.UniqueName)
                        break;

                    resultContext += separator + origFeatureInfo.FullName;
                    customFeatureInfo = origFeatureInfo;
                }
            }
            return resultContext;
        }

        private static string AppendHeader(string rtfText, string header)
        {
            // The font is created before Rtf is assigned, so its family comes from the new box's
            // default selection font, not from rtfText.
            ElredorRichTextBox rtfTextBox = new ElredorRichTextBox();
            FontStyle newStyle = FontStyle.Bold; 
            Font newFont = new Font(rtfTextBox.SelectionFont.FontFamily, 10, newStyle);

            rtfTextBox.Rtf = rtfText;            
            rtfTextBox.AppendText(Environment.NewLine);

            int oldLength = rtfTextBox.TextLength;
            rtfTextBox.Select(rtfTextBox.TextLength, 0);
            // Line breaks inside the header are removed so that it is appended as a single line.
            // The appended header text is then selected and set to bold 10 point.
            rtfTextBox.AppendText(header.Replace("\r\n", "") + Environment.NewLine);            
            rtfTextBox.Select(oldLength, header.Length);            
            rtfTextBox.SelectionFont = newFont;

            return rtfTextBox.Rtf;            
        }

        private static string AppendParagraph(string rtfText, string header, string rtfParagraph)
        {
            return null;
        }
       
        #endregion


        // Event Handlers       
        private void fadeTimer_Tick(object sender, EventArgs e)
        { 
            // The timer is stopped at the start of each tick and restarted only while the opacity
            // is strictly between 0 and 1. Fading in takes about 10 ticks of 0.1, and fading out
            // from full opacity takes 5 ticks of 0.2.
            this.fadeTimer.Enabled = false;
            
            this.Opacity += (fadeIn ? 0.1 : -0.2);

            if (this.Opacity <= 0 || this.Opacity >= 1)
            {
                this.fadeTimer.Tick -= new EventHandler(this.fadeTimer_Tick);
                // Reaching the bound while fading out disposes the popup, which ends its life
                // after CloseTip or deactivation.
                if (!this.fadeIn)
                {                    
                    this.Dispose(true);                    
                }
            }
            else
            {
                this.fadeTimer.Enabled = true;
            }
        }

        private void richTextBox1_Enter(object sender, System.EventArgs e)
        {
            // Moves focus from the rich text box to the dummy text box, whose KeyPress handler
            // closes the tip.
            textBoxDummy.Focus();        
        }

        private void richTextBoxWhatsThis_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.CloseTip(); 
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // The form and control references are released here, so Explorer returns null
                // after disposal.
                this.currentForm = null;
                this.control = null;

                fadeTimer.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }                
            }
            base.Dispose(disposing);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // While the mouse is captured, a click resolves help at the click point after the
            // right-to-left transform. base.OnMouseDown is not called, so the MouseDown event is
            // not raised.
            if (this.Capture)
            {                
                this.ShowWhatsThisText(ElredorRightToLeftUtilities.TransformX(new Point(e.X, e.Y), this));
            }
        }

        /// <summary>
        /// Set to false while ShowWhatsThisText resolves a topic, so a deactivation in that window
        /// does not fade the popup out. It is set back to true before Show.
        /// </summary>
        private bool deactivateOk = true;

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (deactivateOk)
            {
                control = null;
                Fade(false);
            }
        }

        private bool BottomLevelControl(Control control)
        {
            // The descent stops at these composite controls, so their inner child controls are
            // never hit-tested on their own.
            return control is ElredorReferenceBox || control is ElredorReferenceCollectionBox || control is NumericUpDown || control is ElredorDateTimePicker || control is ElredorRichTextBox || control is PropertyGrid;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ShowWhatsThisText(Point pt)
        {
            // A point outside the form, or a missing form, only resets the cursor and shows
            // nothing.
            if (currentForm == null || !currentForm.Bounds.Contains(pt.X, pt.Y))
            {
                deactivateOk = true;
                if (currentForm != null)
                    currentForm.Cursor = Cursors.Arrow;
                return;
            }

            // The walk starts at the given control or at the form. The innermost ContainerControl
            // found so far becomes the default context holder.
            control = (control != null ? control : currentForm);
            ContainerControl containerControl = control as ContainerControl;
            if (containerControl == null)
                containerControl = currentForm;

            ContainerControl prevContainerControl = containerControl;

            while (control != null && !BottomLevelControl(control))
            {
                Control prevControl = control;
                // Descends through the child under the point, skipping invisible and transparent
                // children. prevContainerControl keeps the container from one level up.
                Control c = control.GetChildAtPoint(control.PointToClient(pt), GetChildAtPointSkip.Invisible | GetChildAtPointSkip.Transparent);

                if (c == null)
                    break;

                prevContainerControl = containerControl;
                ContainerControl containerNext = c as ContainerControl;

                // A container whose type is named SearchFieldContainer ends the walk with no
                // container. Only the control-based lookups below can then apply.
                if ((containerNext != null) && containerNext.GetType().Name.Equals("SearchFieldContainer"))     
                {
                    control = containerNext;
                    containerControl = null;
                    break;
                }

                // Split containers and non-container children do not replace the current
                // container.
                containerControl = (containerNext == null || containerNext.GetType().Name.Equals("SplitContainer") ? containerControl : containerNext);

                // If a child container's active control, other than a SalQuickTabs type, has a
                // child under the point, the walk continues into that active control instead of
                // the hit child.
                if ((containerNext != null) && containerNext.ActiveControl != null && !(containerNext.ActiveControl.GetType().Name.EndsWith("SalQuickTabs")))
                {
                    Control active = containerNext.ActiveControl;

                    if (active.GetChildAtPoint(active.PointToClient(pt)) != null)
                    {
                        c = containerNext.ActiveControl;
                        containerControl = c is ContainerControl ? (c as ContainerControl) : containerControl;
                    }            
                }

                control = c;
            }

            string helpTopicID = String.Empty;
            deactivateOk = false;
            // When the deepest control is itself the container, the container one level up is used
            // as its context.
            if (control == containerControl)
                containerControl = prevContainerControl;

            // Such a container shows its own help, so this popup stays hidden.
            if (containerControl is IElredorWhatsThisImplementer)
            {
                ((IElredorWhatsThisImplementer)containerControl).ShowWhatsThis();
                currentForm.Cursor = Cursors.Arrow;
                deactivateOk = true;
                return;
            }

            // The lookups are tried in order and the first matching branch decides: framework
            // control, SAL container mapping, label, the control as a lookup container, the
            // container itself, and finally the container's parent.
            if (control is IElredorFrameworkControl)
            {
                helpTopicID = GetWhatsThisForFrameworkControl(control as IElredorFrameworkControl);
            }
            else
            {
                IElredorSalControlContainer container = GetSalContainer(control);
                ElredorSalFrameworkControl frameworkControl;

                if ((container != null) && container.TryGetSalFrameworkControl(control, out frameworkControl))
                {
                    helpTopicID = GetWhatsThisForFrameworkControl(frameworkControl);
                }
                else if (control is Label)
                {
                    // A label has no framework id, so its context is unprefixed and layered, and
                    // its Name is used as the key.
                    String context = GetLayeredContext(UnPrefixContext(control.GetContext()));
                    if (!String.IsNullOrEmpty(context))
                    {
                        helpTopicID = GetWhatsThis(context, control.Name);
                    }
                }
                else if (control is IElredorWhatsThisContainerControl)
                {
                    IElredorWhatsThisContainerControl wtControl = control as IElredorWhatsThisContainerControl;
                    // GetTranslatableAt expects client coordinates of the control that is asked. A
                    // null id leaves helpTopicID unset.
                    pt = control.PointToClient(pt);                
                    object idAtPoint = wtControl.GetTranslatableAt(pt.X, pt.Y);
                    if (idAtPoint != null)
                        helpTopicID = GetWhatsThis(containerControl, idAtPoint);

                }
                else if (containerControl is IElredorWhatsThisContainerControl)
                {
                    IElredorWhatsThisContainerControl wtcontainerControl = containerControl as IElredorWhatsThisContainerControl;
                    pt = containerControl.PointToClient(pt);                
                    object idAtPoint = wtcontainerControl.GetTranslatableAt(pt.X, pt.Y);
                    if (idAtPoint != null)
                        helpTopicID = GetWhatsThis(containerControl, idAtPoint);
                }
                else if (containerControl != null && containerControl.Parent != null && containerControl.Parent is IElredorWhatsThisContainerControl)
                {
                    IElredorWhatsThisContainerControl wtcontainerControl = containerControl.Parent as IElredorWhatsThisContainerControl;
                    pt = containerControl.Parent.PointToClient(pt);                
                    object idAtPoint = wtcontainerControl.GetTranslatableAt(pt.X, pt.Y);
                    if (idAtPoint != null)
                        helpTopicID = GetWhatsThis(containerControl.Parent, idAtPoint);
                }
            }

            // A null result selects the no-topic text and any other value the not-available text.
            // The outcome is traced with the container type and control name.
            if (ElredorString.IsEmpty(helpTopicID))
            {
                string NoTopicText = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.ExplorerHelpNotAvailable;
                if (helpTopicID == null)
                {
                    NoTopicText = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.ExplorerHelpNoTopicExist;
                }

                ElredorTrace.WriteLine("WhatsThis", String.Format("{0}: {1}.{2}", NoTopicText, containerControl != null ? containerControl.GetType().FullName : "", control.Name));

                helpTopicID = NoTopicText;
            }

            this.deactivateOk = true;
            // The popup appears at the current cursor position, not at pt.
            this.Show(Cursor.Position, helpTopicID);
            currentForm.Cursor = Cursors.Arrow;
        }

        private string GetWhatsThisForFrameworkControl(IElredorFrameworkControl control)
        {
            // Strips the '#' prefix and adds the original contexts of customized features before
            // the lookup.
            string context = UnPrefixContext(control.GetContext());

            context = GetLayeredContext(context);

            string controlName = control.WhatsThisControlId;
            ElredorTrace.WriteLine("WhatsThis", string.Format("WhatsThis requested for: {0}.{1}", context, controlName));

            // A missing context or control id returns an empty string, which the caller turns into
            // the not-available text.
            if (string.IsNullOrEmpty(context) || string.IsNullOrEmpty(controlName))
                return string.Empty;

            string desc = GetWhatsThis(context, controlName);

            if(string.IsNullOrEmpty(desc))
                desc = GetWhatsThisForAlternativeContext(control, controlName);

            return desc;
        }

        private static string GetWhatsThisForAlternativeContext(IElredorFrameworkControl control, string controlName)
        {
            IList<String> baseContexts = control.GetBaseContext();
            // Tries the base contexts in list order and returns the first non-empty text. A null
            // list or no match gives an empty string.
            if (baseContexts == null)
                return string.Empty;

            foreach (string cntx in baseContexts)
            {
                string desc = GetWhatsThis(cntx, controlName);
                if (!string.IsNullOrEmpty(desc))
                    return desc;

            }

            return string.Empty;
        }

        private IElredorSalControlContainer GetSalContainer(Control c)
        {
            // Starts at the parent, so c itself is never returned even if it implements
            // IElredorSalControlContainer.
            Control parent = c.Parent;

            while (parent != null && !(parent is IElredorSalControlContainer))
                parent = parent.Parent;

            return parent as IElredorSalControlContainer;
        }

        private string UnPrefixContext(string context)
        {
            // Removes the text from the leading '#' to the next '#' wherever it appears. For
            // example, "#abc#Form1.Field" becomes "Form1.Field".
            if (context.StartsWith("#"))
            {
                string prefixStr = context.Substring(0, context.IndexOf('#', 1) + 1);
                return context = context.Replace(prefixStr, "");
            }

            return context;
        }

        public static string GetInstanceName(Control declaringControl, object variableObject)
        {
            if (declaringControl == null)
                return null;

            // A tab page or MultiPanelPage climbs two parents, from the page through its tab host
            // to the owner. A group box climbs one, so that the field search runs on the declaring
            // control.
            if (declaringControl is TabPage || declaringControl is MultiPanelPage)
                declaringControl = declaringControl.Parent.Parent;

            if (declaringControl is GroupBox)
                declaringControl = declaringControl.Parent;

            // Finds fields declared on the control's own type. Private fields of base classes are
            // not returned, and the field type must equal the object's exact type.
            FieldInfo[] variables = declaringControl.GetType().GetFields(
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);

            foreach (FieldInfo variable in variables)
            {
                if (variable.FieldType.Equals(variableObject.GetType()))
                {
                    object instance = variable.GetValue(declaringControl);

                    if (instance != null && instance.Equals(variableObject))
                    {
                        return variable.Name;
                    }
                }
            }

            // Falls back to direct child controls only and returns the Name of the matching child.
            foreach (Control cntrl in declaringControl.Controls)
            {
                if (Object.Equals(cntrl, variableObject))
                {
                    return cntrl.Name;
                }
            }

            return null;
        }

        public static string GetContext(Control declaringControl)
        {
            string context = declaringControl.GetType().FullName;

            // Controls from that namespace take their context from the type of the form that
            // contains them, when there is one.
            if (context.StartsWith("Weltador.Elredor.ApplicationForms"))
            {
                Form frm = declaringControl.FindForm();

                if (frm != null)
                    context = frm.GetType().FullName;
            }

            return context;
        }

        private string GetWhatsThis(Control declaringControl, object variableObject)
        {
            // A framework control resolves through its own context and id, ignoring
            // declaringControl.
            if (variableObject is IElredorFrameworkControl)
                return GetWhatsThisForFrameworkControl(variableObject as IElredorFrameworkControl);

            if (declaringControl != null)
            {
                string context = GetContext(declaringControl);
                string baseContext = declaringControl.GetType().BaseType.FullName;

                // A nested type name uses '+'. The '+' becomes '.' and "TableWindow" is removed,
                // and nested table window names are treated like table contexts below.
                bool isNested = context.IndexOf('+') > 0 && context.IndexOf("TableWindow") > 0;

                if (context.IndexOf('+') > 0)
                {
                    context = context.Replace('+', '.');
                    context = context.Replace("TableWindow", "");
                }

                if (ElredorString.HasValue(context))
                {
                    String instanceName = GetInstanceName(declaringControl, variableObject);

                    if (ElredorString.HasValue(instanceName))
                    {
                        String cntx = string.Empty;
                        String prefix = "";
                        // Splits context plus instance into levels, and idx is the number of
                        // leading levels used as the lookup context. For example, "App.frmMain"
                        // with "txtName" gives idx 2, context "App.frmMain" and key "txtName".
                        String[] levels = (context + "." + instanceName).Split('.');
                        int idx = 0;

                        if (context.Contains("Properties.Resources"))
                            idx = levels.Length;
                        else if (context.Contains(".tbl") || isNested)
                        {
                            // A table context keeps the table name in the key. For example,
                            // "App.frmX.tblItems" with "colName" looks up "App.frmX" with key
                            // "tblItems.colName".
                            idx = levels.Length - 2;
                            prefix = levels[idx] + ".";
                        }
                        else if (context.Contains(".dlg") && context.Contains(".tbw"))
                        {
                            // If the .tbw part comes first, idx stays 0 and the lookup context is
                            // empty.
                            if (context.IndexOf(".dlg") < context.IndexOf(".tbw"))
                            {
                                idx = levels.Length - 2;
                                prefix = levels[idx] + ".";
                            }
                        }
                        else
                            idx = levels.Length - 1;

                        for (int i = 0; i < idx; i++)
                        {
                            if (i == 0)
                                cntx += levels[i];
                            else
                                cntx += "." + levels[i];
                        }

                        // If the derived context finds nothing, the declaring control's base type
                        // name is tried with the same key.
                        String tooltip = GetWhatsThis(cntx, prefix + instanceName);

                        if (string.IsNullOrEmpty(tooltip))
                            tooltip = GetWhatsThis(baseContext, prefix + instanceName);

                        return tooltip;
                    }
                }
            }

            return null;
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Weltador.Elredor.Windows.Forms.ElredorWhatsThis));
            this.panel1 = new System.Windows.Forms.Panel();
            this.richTextBoxWhatsThis = new System.Windows.Forms.RichTextBox();
            this.textBoxDummy = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.richTextBoxWhatsThis);
            this.panel1.Controls.Add(this.textBoxDummy);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.whatsThis_KeyPress);
            this.panel1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.whatsThis_PreviewKeyDown);
            // 
            // richTextBoxWhatsThis
            // 
            this.richTextBoxWhatsThis.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBoxWhatsThis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBoxWhatsThis, "richTextBoxWhatsThis");
            this.richTextBoxWhatsThis.Name = "richTextBoxWhatsThis";
            this.richTextBoxWhatsThis.ReadOnly = true;
            this.richTextBoxWhatsThis.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBoxWhatsThis_KeyPress);
            // 
            // textBoxDummy
            // 
            resources.ApplyResources(this.textBoxDummy, "textBoxDummy");
            this.textBoxDummy.Name = "textBoxDummy";
            this.textBoxDummy.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.whatsThis_KeyPress);
            // 
            // ElredorWhatsThis
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ElredorWhatsThis";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.whatsThis_KeyPress);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        public IElredorExplorer Explorer
        {
            // Null when the form is not an explorer, or after disposal has cleared it.
            get { return currentForm as IElredorExplorer;  }
        }

        #endregion

    }
}
