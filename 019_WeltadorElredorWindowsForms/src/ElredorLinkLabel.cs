/*
 * A themed link label that either raises the normal LinkClicked event or navigates an Elredor
 * explorer to its Url, depending on LinkClickBehaviour. InitializeComponent builds a context menu
 * with Open and Open in New Window items, bound to two commands held by a command manager.
 * ControlStandardContextMenu attaches that menu only while the behaviour is NavigateToUrl; the
 * choice is applied once the window handle exists and outside design mode. Left clicks and both
 * menu commands go through Navigate, which lets LinkNavigating subscribers rewrite the address
 * before it is passed to the explorer's navigation service.
 */
using Weltador.Elredor.Core;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace Weltador.Elredor.Windows.Forms
{
    [ToolboxBitmap(typeof(ElredorLinkLabel), "ElredorLinkLabel.gif")]
    public class ElredorLinkLabel : ElredorLocalizedLinkLabel, IElredorFrameworkControl, Weltador.Elredor.Windows.Forms.Interfaces.IElredorThemeable
    {
        private ElredorCommandManager elredorCommandManager;
        private ElredorCommand commandOpen;
        private ElredorCommand commandOpenInNewWindow;
        private ElredorContextMenuStrip mainContextMenu;
        private ElredorToolStripMenuItem menuItemOpen;
        private ElredorToolStripMenuItem menuItemOpenInNewWindow;
        private System.ComponentModel.IContainer components;

        // Properties
        private ElredorLinkLabelClickBehaviour linkClickBehaviour = ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked;
        /// <summary>
        /// When this is empty, Navigate does nothing and reports false.
        /// </summary>
        private string linkUrl = string.Empty;
        private bool useTheme = true;
        // End properties

        public event ElredorLinkLabelNavigateEventHandler? LinkNavigating;

        [Localizable(true)]
        public override string Text { get => base.Text; set => base.Text = value; }

        [Description("Decides the click behavior of the linklabel. Default a click will do a navigate to the url entered in the Url property.")]
        [DefaultValue(ElredorLinkLabelClickBehaviour.NavigateToUrl)]
        public ElredorLinkLabelClickBehaviour LinkClickBehaviour
        {
            get { return linkClickBehaviour; }
            set
            {
                linkClickBehaviour = value;
                // Before the handle exists the menu choice is deferred to OnHandleCreated, so
                // setting this property in the constructor does not touch ContextMenuStrip.
                if (IsHandleCreated && !DesignMode)
                {
                    ControlStandardContextMenu();
                }
            }
        }

        [DefaultValue(LinkBehavior.HoverUnderline)]
        public new LinkBehavior LinkBehavior
        {
            get => base.LinkBehavior;
            set => base.LinkBehavior = value;
        }

        [Description("A valid Url to navigate to when this linklabel is clicked.")]
        public string? Url
        {
            get => linkUrl;
            set => linkUrl = value;
        }

        [Description("If UseThems is set to true, it will apply the link color defined in the theme")]
        public bool UseTheme
        {
            get => useTheme;
            set => useTheme = value;
        }

        /// <summary>
        /// Each menu item is bound to a command whose Execute handler performs the navigation; the
        /// command manager collects both commands and the menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorLinkLabel));
            this.mainContextMenu = new ElredorContextMenuStrip(this.components);
            this.menuItemOpen = new ElredorToolStripMenuItem(this.components);
            this.commandOpen = new ElredorCommand(this.components);
            this.menuItemOpenInNewWindow = new ElredorToolStripMenuItem(this.components);
            this.commandOpenInNewWindow = new ElredorCommand(this.components);
            this.elredorCommandManager = new Weltador.Elredor.Windows.Forms.ElredorCommandManager(this.components);
            this.mainContextMenu.SuspendLayout();
            this.SuspendLayout();
            //
            // mainContextMenu
            //
            this.mainContextMenu.Items.AddRange(new ToolStripItem[] { this.menuItemOpen, this.menuItemOpenInNewWindow });
            this.mainContextMenu.Name = "mainContextMenu";
            resources.ApplyResources(this.mainContextMenu, "mainContextMenu");
            //
            // menuItemOpen
            //
            this.menuItemOpen.Command = this.commandOpen;
            this.menuItemOpen.Name = "menuItemOpen";
            resources.ApplyResources(this.menuItemOpen, "menuItemOpen");
            this.menuItemOpen.Text = "Open";
            //
            // commandOpen
            //
            resources.ApplyResources(this.commandOpen, "commandOpen");
            this.commandOpen.Execute += commandOpen_Execute;
            //
            // menuItemOpenInNewWindow
            //
            this.menuItemOpenInNewWindow.Command = this.commandOpenInNewWindow;
            this.menuItemOpenInNewWindow.Name = "menuItemOpenInNewWindow";
            resources.ApplyResources(this.menuItemOpenInNewWindow, "menuItemOpenInNewWindow");
            this.menuItemOpenInNewWindow.Text = "Open in New Window";
            //
            // commandOpenInNewWindow
            //
            resources.ApplyResources(this.commandOpenInNewWindow, "commandOpenInNewWindow");
            this.commandOpenInNewWindow.Execute += commandOpenInNewWindow_Execute;
            //
            // elredorCommandManager
            //
            this.elredorCommandManager.Commands.Add(this.commandOpen);
            this.elredorCommandManager.Commands.Add(this.commandOpenInNewWindow);
            this.elredorCommandManager.ContextMenus.Add(this.mainContextMenu);
            this.elredorCommandManager.ImageList = null;
            this.elredorCommandManager.Parent = null;
            resources.ApplyResources(this, "$this");
            this.mainContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public ElredorLinkLabel() : base()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            this.InitializeComponent();

            // This replaces the field's RaiseLinkLabelClicked initial value, so a new label
            // navigates by default, as its DefaultValue attribute states.
            this.LinkClickBehaviour = ElredorLinkLabelClickBehaviour.NavigateToUrl;
            this.LinkBehavior = LinkBehavior.HoverUnderline;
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
        /// Returns a subscriber's replacement address only when it differs from the one passed in;
        /// with no subscribers the input comes back unchanged.
        /// </summary>
        protected virtual string? OnLinkNavigating(string? url)
        {
            if (LinkNavigating != null)
            {
                ElredorLinkLabelNavigateEventArgs e = new ElredorLinkLabelNavigateEventArgs(url);
                LinkNavigating(this, e);
                if (e.Url != url)
                {
                    return e.Url;
                }
            }
            return url;
        }

        private void ControlStandardContextMenu()
        {
            if (this.linkClickBehaviour == ElredorLinkLabelClickBehaviour.NavigateToUrl)
            {
                base.ContextMenuStrip = mainContextMenu;
            }
            else
            {
                base.ContextMenuStrip = null;
            }
        }

        private bool Navigate(bool forceNew)
        {
            if (this.linkClickBehaviour == ElredorLinkLabelClickBehaviour.NavigateToUrl &&
                !string.IsNullOrEmpty(linkUrl))
            {
                // The hosting explorer form is preferred; when the label is not inside one, the
                // explorer of the current thread is used.
                IElredorExplorerForm? explorerForm = this.TopLevelControl as IElredorExplorerForm;
                if (explorerForm == null)
                {
                    explorerForm = IElredorApplication.GetExplorerFromCurrentThread().ExplorerForm as IElredorExplorerForm;
                }
                if (explorerForm != null)
                {
                    var finalUrl = OnLinkNavigating(linkUrl);
                    // An empty result, for example after a LinkNavigating handler cleared the
                    // address, cancels navigation and yields false.
                    if (!ElredorString.IsEmpty(finalUrl))
                    {
                        ElredorExplorerNavigationService.ElredorNavigationOptions? opt = new ElredorExplorerNavigationService.ElredorNavigationOptions();
                        opt.Repopulate = ElredorExplorerNavigationService.RepopulatePolicy.Detect;
                        // The ForceNew action opens a new window; otherwise the choice is left to
                        // the user's preference.
                        if (forceNew)
                        {
                            opt.OpenInNewWindow = ElredorExplorerNavigationService.NavigationOpenWindowAction.ForceNew;
                        }
                        else
                        {
                            opt.OpenInNewWindow = ElredorExplorerNavigationService.NavigationOpenWindowAction.UserPreference;
                        }
                        explorerForm.Explorer.Navigation.Navigate(new ElredorUrlAddress(finalUrl), opt);
                        return true;
                    }
                }
            }
            return false;
        }

        private void commandOpen_Execute(object? sender, ElredorCommandExecuteEventArgs e)
        {
            e.Handled = true;
            if (!Navigate(false))
            {
                // When navigation did not happen, a synthesized link click is raised. The
                // one-argument event args constructor reports the left button, so OnLinkClicked
                // below acts on it.
                this.OnLinkClicked(new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
            }
        }

        private void commandOpenInNewWindow_Execute(object? sender, ElredorCommandExecuteEventArgs e)
        {
            e.Handled = true;
            // Unlike Open, a navigation that does not happen here has no fallback.
            Navigate(true);
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            // Clicks with other buttons neither navigate nor raise LinkClicked.
            if (e.Button == MouseButtons.Left)
            {
                if (this.linkClickBehaviour == ElredorLinkLabelClickBehaviour.RaiseLinkLabelClicked)
                {
                    base.OnLinkClicked(e);
                }
                else
                {
                    // In NavigateToUrl mode, LinkClicked is raised only when navigation could not
                    // happen, such as with an empty Url or when no explorer form is found.
                    if (!Navigate(false))
                    {
                        base.OnLinkClicked(e);
                    }
                }
            }
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            // Applies the deferred context-menu choice; in design mode the standard menu is not
            // attached.
            if (!DesignMode)
            {
                ControlStandardContextMenu();
            }
        }

        #region Implementation of IElredorFrameworkControl

        public string? DisplayText
        {
            get { return this.Text; }
        }
        public string WhatsThisControlId
        {
            get { return this.Name; }
        }

        [Browsable(false)]
        public ElredorControlInfo? Info
        {
            get { return null; }
        }

        #endregion

        #region Implementation of IElredorThemable
        public void SetTheme()
        {
            // With UseTheme off, the link uses fixed blue instead of the theme's link color.
            if (UseTheme)
            {
                this.LinkColor = ElredorThemedStyles.Common.LinkForeColor;
            }
            else
            {
                this.LinkColor = Color.Blue;
            }
        }

        Control? IElredorFrameworkControl.Parent => this.Parent;

        #endregion
    }
}
