/*
 * Modal form that lets the user pick one of four link kinds and enter the link text, then packs
 * the result into an ElredorExtendedLinkText. The kinds are web address, mail address, in-place
 * expansion or comment, and collapsible rich-text section. Each constructor builds the designer
 * controls, runs ConfigureControls to create one input panel per kind at the same spot, sets
 * ActivationType, fills the display text and, when editing, the link text, then shows the matching
 * panel. The field currentFunction is the shared state: the four command handlers change it, and
 * HyperLink, LinkLength and ShowControlPanel all branch on it. On OK the display text is checked
 * and the link object is built, and OnClosing blocks closing until OK succeeds or Cancel runs.
 */
#region Using directives

using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;
using System;
using System.ComponentModel;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;

#endregion

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Inherits ElredorForm, whose CommandManager receives the dialog's commands, link buttons and
    /// context menu in InitializeComponent.
    /// </summary>
    internal class InsertLinkDialog : ElredorForm
    {

        /// <summary>
        /// Scheme prefix: HyperLink compares it case-insensitively when building a mail link, and
        /// strips it with a case-sensitive test when parsing one back.
        /// </summary>
        private const string mailtoTag_ = "mailto:";
        /// <summary>
        /// Key text removed from the part after the question mark when a stored mail link is split
        /// back into address and subject; the getter writes it with a leading question mark.
        /// </summary>
        private const string subjectTag_ = "subject=";

        private ElredorLabel elredorLblLinkTo;
        private ElredorLabel elredorLblDisplay;
        private ElredorTextBox elredorTbxDisplayText;
        private ElredorCommandButton elredorBtnOK;
        private ElredorCommandButton elredorBtnCancel;
        private ElredorPanel elredorPanelSide;
        private ElredorPanel elredorPnlDisplay;
        private ElredorPanel elredorPnlAddress;
        private ElredorPanel elredorPnl1;
        private ElredorPanel elredorPnlLinks;
        private ElredorPanel elredorPnlUrlControls;
        private ElredorPanel elredorPnlMailControls;
        private ElredorPanel elredorPnlSectionControls;
        private ElredorPanel elredorPnlExpansionControls;
        private ElredorPanel elredorPnlURL;
        private ElredorPanel elredorPnlMailAddress;
        private ElredorPanel elredorPnlCollapsibleSection;
        private ElredorPanel elredorPnlExpandableLink;
        private ElredorCommandButton elredorBtnLinkPage;
        private ElredorCommandButton elredorBtnLinkMail;
        private ElredorCommandButton elredorBtnExpandInPlace;
        private ElredorCommandButton elredorBtnCollapsibleSection;
        private ElredorLabel elredorLblBrowsed;
        private ElredorListBox elredorLbxBrowsedPages;
        private ElredorLabel elredorLblAddress;
        private ElredorTextBox elredorTbxAddress;
        private ElredorCommandButton elredorBtnBrowseWeb;
        /// <summary>
        /// Typed web addresses read from the current user's registry in ConfigureControls; they are
        /// bound to the browsed-pages list only when the list is not empty.
        /// </summary>
        private ArrayList recentWebPages;
        private ElredorLabel elredorLblMailAddress;
        private ElredorTextBox elredorTbxMailAddress;
        private ElredorLabel elredorLblMailSubject;
        private ElredorTextBox elredorTbxMailSubject;
        private ElredorLabel elredorLblRecentAddresses;
        private ElredorListBox elredorLbxRecentUsed;
        private ElredorLabel elredorLblExpandedText;
        private ElredorTextBox elredorTbxExpandedText;
        private ElredorLabel elredorLblSectionText;
        private ElredorRichTextBox elredorRtbSection;
        private ElredorCommand cmdLinkUrl;
        private ElredorCommand cmdLinkMailAddress;
        private ElredorCommand cmdExpandInPlace;
        private ElredorCommand cmdCollapsibleSection;
        private ElredorCommand cmdBrowseWeb;
        private ElredorCommand cmdOK;
        private ElredorCommand cmdCancel;
        
        private ElredorContextMenuStrip contextMenu1;

        /// <summary>
        /// Selected link kind. HyperLink, LinkLength and the visible input panel all branch on it,
        /// so it must be set before HyperLink is assigned, which every constructor does.
        /// </summary>
        private ElredorLinkActivationType currentFunction;
        /// <summary>
        /// Result for the caller: rebuilt by cmdOK_Execute, or reset to initialExtendedLinkText_ by
        /// Cancel. It stays null in the two constructors that take no link object until OK
        /// succeeds.
        /// </summary>
        private ElredorExtendedLinkText extendedLinkText_;
        /// <summary>
        /// Link object passed to the edit constructor; only that constructor assigns it, so in the
        /// other modes Cancel sets ExtendedLinkText back to null.
        /// </summary>
        private ElredorExtendedLinkText initialExtendedLinkText_;
        /// <summary>
        /// Only the first and third constructors change this; the selected-text constructor keeps
        /// Insert.
        /// </summary>
        private ElredorDialogOpenMode dialogOpenMode = ElredorDialogOpenMode.Insert;
        private bool isCommentMode;
        /// <summary>
        /// Border colour that SetSelectedButton gives the chosen link-kind button; the others get
        /// the inactive-border colour.
        /// </summary>
        private Color colorButtonSelected = SystemColors.Highlight;
        private ToolTip buttonTooltip;

        /// <summary>
        /// Gate read by OnClosing. It is false until cmdOK_Execute accepts a non-empty display text
        /// or cmdCancel_Execute runs, so earlier close attempts are cancelled.
        /// </summary>
        private bool displayTextValid;
        private IContainer components;
        private Image searchIcon;
        private Image searchIconHover;

        // Creates comment version
        public InsertLinkDialog(string header, ElredorExtendedLinkText text, bool isCommentMode, ElredorDialogOpenMode mode, IElredorExplorer explorer)
                                : base(explorer)
        {
            // Required for Microsoft Windows Forms Designer support

            InitializeComponent();
            // ConfigureControls copies the size and location of the designer-built URL panel, so
            // it has to follow InitializeComponent.
            ConfigureControls();
            dialogOpenMode = mode;

            // In comment mode only the expand button stays enabled and the display text is
            // read-only, so the header passed in is the text that OK checks.
            if (isCommentMode)
            {
                this.isCommentMode = true;
                elredorBtnLinkPage.Enabled = false;
                elredorBtnLinkMail.Enabled = false;
                elredorBtnCollapsibleSection.Enabled = false;
                elredorTbxDisplayText.ReadOnly = true;
                
                this.ActivationType = ElredorLinkActivationType.Comment;
            }
            else
            {
                this.ActivationType = ElredorLinkActivationType.Uri;
            }
            this.DisplayText = header;

            // Edit mode
            if (mode == ElredorDialogOpenMode.Edit)
            {
                // ActivationType is already set, so the setter routes text.LinkedText into the box
                // for that kind; in Edit mode text must not be null.
                this.HyperLink = text.LinkedText;
            }

            // Show right panel
            ShowControlPanel(this.ActivationType);

            // Set Icons
            this.SetIcons();
        }

        /// <summary>
        /// Insert constructor: starts on the web-address kind with the selected text as display
        /// text, and ExtendedLinkText stays null until OK.
        /// </summary>
        public InsertLinkDialog(string selectedText, IElredorExplorer explorer)
            : base(explorer)
        {
            InitializeComponent();
            ConfigureControls();

            this.ActivationType = ElredorLinkActivationType.Uri;
            this.DisplayText = selectedText;
            ShowControlPanel(this.ActivationType);

            // Set Icons
            this.SetIcons();
        }

        /// <summary>
        /// Constructor used for Edit mode
        /// NOTE: selectedText is Link text, which might be a part of an extend text.
        /// </summary>
        /// <param name="selectedText">Link text</param>
        /// <param name="uriExtText">Extent this link belongs to</param>
        public InsertLinkDialog(string selectedText, ElredorExtendedLinkText uriExtText, IElredorExplorer explorer)
            : base(explorer)
        {
            InitializeComponent();
            ConfigureControls();

            dialogOpenMode = ElredorDialogOpenMode.Edit;

            // Both fields start as the same object. cmdOK_Execute replaces extendedLinkText_ with
            // a new instance, so Cancel can restore the one passed in.
            initialExtendedLinkText_ = uriExtText;
            extendedLinkText_ = uriExtText;
            // The kind comes from the link object and must be set before HyperLink so the stored
            // text lands in the right box; a mail link is split back into address and subject.
            this.ActivationType = uriExtText.ActivationType;
            this.DisplayText = selectedText;
            this.HyperLink = uriExtText.LinkedText;
            ShowControlPanel(this.ActivationType);

            // Set Icons
            this.SetIcons();
        }

        /// <summary>
        /// Loads the themed images for the four link-kind buttons and the web search button. The
        /// plain and hover search images are kept in fields so the mouse enter and leave handlers
        /// can swap them. The as-cast yields null when the theme returns no Image. Each constructor
        /// calls this once, and each call hooks the two mouse handlers again.
        /// </summary>
        private void SetIcons()
        {
            this.elredorBtnLinkMail.Image = ElredorThemeManager.GetBitmap("FNDWIN/InsertLinkMail_24x24", true) as Image;
            this.elredorBtnLinkPage.Image = ElredorThemeManager.GetBitmap("FNDWIN/InsertLinkWeb_24x24", true) as Image;
            this.elredorBtnCollapsibleSection.Image = ElredorThemeManager.GetBitmap("FNDWIN/InsertLinkCollapsable_24x24", true) as Image;
            this.elredorBtnExpandInPlace.Image = ElredorThemeManager.GetBitmap("FNDWIN/InsertLinkExpand_24x24", true) as Image;
            this.searchIcon = ElredorThemeManager.GetBitmap("FNDWIN/WebSearch_24x24", true) as Image;
            this.searchIconHover = ElredorThemeManager.GetBitmap("FNDWIN/WebSearch_Hover_24x24", true) as Image;
            this.elredorBtnBrowseWeb.Image = searchIcon;
            this.elredorBtnBrowseWeb.MouseEnter += new EventHandler(elredorBtnBrowseWeb_MouseEnter);
            this.elredorBtnBrowseWeb.MouseLeave += new EventHandler(elredorBtnBrowseWeb_MouseLeave);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the container that the commands, context menu and tooltip were created
                // with.
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Link text for the current kind: a plain address, a mailto link, expansion or comment
        /// text, or the section's RTF. Reading builds the stored form from the input boxes, and
        /// writing parses a stored form back into them. Any other kind reads as an empty string and
        /// is ignored on write.
        /// </summary>
        internal string HyperLink
        {
            get
            {
                string result = string.Empty;
                if (currentFunction == ElredorLinkActivationType.Uri)
                {
                    result = elredorTbxAddress.Text;
                }
                else if (currentFunction == ElredorLinkActivationType.EMail)
                {
                    result = elredorTbxMailAddress.Text;

                    if (result.Length > 0)
                    {
                        // Takes the first seven characters, or the whole string when it is
                        // shorter, and lower-cases them. So 'MAILTO:a@b' is kept as it is, while
                        // 'a@b' becomes 'mailto:a@b'.
                        string tag = result.Length >= mailtoTag_.Length ? result.Substring(0, mailtoTag_.Length) : result;
                        tag = tag.ToLower();

                        // Add mail prefix if not existing
                        if (!tag.Equals(mailtoTag_))
                        {
                            result = mailtoTag_ + result;
                        }

                        // Add subject extension if exists
                        if (elredorTbxMailSubject.TextLength > 0)
                        {
                            // Example: address 'a@b' and subject 'Hi' give
                            // 'mailto:a@b?subject=Hi'. The subject is appended as typed. When the
                            // address is empty this whole block is skipped, so the subject is
                            // dropped and the result is empty.
                            result = result + "?subject=" + elredorTbxMailSubject.Text;
                        }
                    }
                }
                else if (currentFunction == ElredorLinkActivationType.InPlaceExpansion ||
                         currentFunction == ElredorLinkActivationType.Comment)
                {
                    result = elredorTbxExpandedText.Text;
                }
                else if (currentFunction == ElredorLinkActivationType.CollapsibleSection)
                {
                    // Sections are stored as RTF rather than plain text, so formatting applied
                    // with the toolbar is kept.
                    result = elredorRtbSection.GetRtfInternal();
                }
                return result;
            }
            set
            {
                string hLink = value;
                if (currentFunction == ElredorLinkActivationType.Uri)
                {
                    elredorTbxAddress.Text = hLink;
                }
                else if (currentFunction == ElredorLinkActivationType.EMail)
                {
                    //Strip protocol prefix e.g. mailto:
                    if (hLink.StartsWith(mailtoTag_)) hLink = hLink.Replace(mailtoTag_, string.Empty);

                    // Split address and subject
                    int position = hLink.IndexOf("?");
                    string emailAddress = string.Empty;
                    string subject = string.Empty;
                    // Splits at the first question mark. A mark at index 0 fails the position > 0
                    // test, so the whole string becomes the address. Example:
                    // 'mailto:a@b?subject=Hi' loses its prefix, then position 3 gives address
                    // 'a@b' and subject 'Hi'.
                    if (position > 0)
                    {
                        emailAddress = hLink.Substring(0, position);
                        if (hLink.Length > position)
                        {
                            int i = hLink.Length - (position + 1);
                            subject = hLink.Substring(position + 1, i);
                            // Removes every occurrence of the key text from the part after the
                            // mark, not only a leading one.
                            subject = subject.Replace(subjectTag_, string.Empty);
                        }
                    }
                    else
                    {
                        emailAddress = hLink;
                    }
                    elredorTbxMailAddress.Text = emailAddress;
                    elredorTbxMailSubject.Text = subject;
                }
                else if (currentFunction == ElredorLinkActivationType.InPlaceExpansion ||
                         currentFunction == ElredorLinkActivationType.Comment)
                {
                    elredorTbxExpandedText.Text = hLink;
                }
                else if (currentFunction == ElredorLinkActivationType.CollapsibleSection)
                {
                    // Do the edit functionality
                    elredorRtbSection.Rtf = hLink;
                }
            }
        }

        /// <summary>
        /// Reads trimmed and writes as given, so text made only of spaces counts as empty in
        /// cmdOK_Execute.
        /// </summary>
        internal string DisplayText
        {
            get { return elredorTbxDisplayText.Text.Trim(); }
            set { elredorTbxDisplayText.Text = value; }
        }

        /// <summary>
        /// Setting this only records the kind. The visible panel changes only through
        /// ShowControlPanel, which the constructors call right after setting it.
        /// </summary>
        internal ElredorLinkActivationType ActivationType
        {
            get { return currentFunction; }
            set { currentFunction = value; }
        }

        /// <summary>
        /// Number of characters in the current kind's input, with carriage returns removed, so a
        /// line break counts as one: 'ab\r\ncd' gives 5. For a section this counts the rich box's
        /// plain text, not the RTF that HyperLink returns. Each branch selects all to read the
        /// text, then sets the selection length to zero. Any other kind yields 0.
        /// </summary>
        internal int LinkLength
        {
            get
            {
                int linkLen = 0;
                string tmpText = string.Empty;

                if (currentFunction == ElredorLinkActivationType.CollapsibleSection)
                {
                    elredorRtbSection.SelectAll();
                    tmpText = elredorRtbSection.SelectedText;
                    tmpText = tmpText.Replace("\r", string.Empty);
                    linkLen = tmpText.Length;
                    elredorRtbSection.SelectionLength = 0;
                }
                else
                {
                    switch (currentFunction)
                    {
                        case ElredorLinkActivationType.Uri:
                            {
                                elredorTbxAddress.SelectAll();
                                tmpText = elredorTbxAddress.SelectedText;
                                elredorTbxAddress.SelectionLength = 0;
                                break;
                            }
                        case ElredorLinkActivationType.EMail:
                            {
                                elredorTbxMailAddress.SelectAll();
                                tmpText = elredorTbxMailAddress.SelectedText;
                                elredorTbxMailAddress.SelectionLength = 0;
                                break;
                            }
                        case ElredorLinkActivationType.InPlaceExpansion:
                        case ElredorLinkActivationType.Comment:
                            {
                                elredorTbxExpandedText.SelectAll();
                                tmpText = elredorTbxExpandedText.SelectedText;
                                elredorTbxExpandedText.SelectionLength = 0;
                                break;
                            }
                    }
                    tmpText = tmpText.Replace("\r", string.Empty);
                    linkLen = tmpText.Length;
                }
                return linkLen;
            }
        }

        internal ElredorExtendedLinkText ExtendedLinkText
        {
            get
            {
                return extendedLinkText_;
            }
            set
            {
                extendedLinkText_ = value;
            }
        }

        public bool IsCommentMode
        {
            get
            {
                return isCommentMode;
            }
        }

        public ElredorDialogOpenMode DialogOpenMode
        {
            get
            {
                return dialogOpenMode;
            }
        }

        /// <summary>
        /// Builds the designer part of the form: the side panel with one sub-panel per link-kind
        /// button, the display-text row, the OK and Cancel row, and an empty URL panel that
        /// ConfigureControls fills. Each command is registered with CommandManager, bound to its
        /// button and has its Execute event wired to a handler here. Layout is suspended on the
        /// container panels while children are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InsertLinkDialog));
            this.elredorPanelSide = new ElredorPanel();
            this.elredorPnlLinks = new ElredorPanel();
            this.elredorPnlExpandableLink = new ElredorPanel();
            this.elredorBtnCollapsibleSection = new ElredorCommandButton();
            this.cmdCollapsibleSection = new ElredorCommand(components);
            this.elredorPnlCollapsibleSection = new ElredorPanel();
            this.elredorBtnExpandInPlace = new ElredorCommandButton();
            this.cmdExpandInPlace = new ElredorCommand(components);
            this.elredorPnlMailAddress = new ElredorPanel();
            this.elredorBtnLinkMail = new ElredorCommandButton();
            this.cmdLinkMailAddress = new ElredorCommand(components);
            this.elredorPnlURL = new ElredorPanel();
            this.elredorBtnLinkPage = new ElredorCommandButton();
            this.cmdLinkUrl = new ElredorCommand(components);
            this.elredorPnl1 = new ElredorPanel();
            this.elredorLblLinkTo = new ElredorLabel();
            this.elredorPnlDisplay = new ElredorPanel();
            this.elredorTbxDisplayText = new ElredorTextBox();
            this.elredorLblDisplay = new ElredorLabel();
            this.elredorPnlAddress = new ElredorPanel();
            this.elredorBtnCancel = new ElredorCommandButton();
            this.cmdCancel = new ElredorCommand(components);
            this.elredorBtnOK = new ElredorCommandButton();
            this.cmdOK = new ElredorCommand(components);
            this.elredorPnlUrlControls = new ElredorPanel();
            this.cmdBrowseWeb = new ElredorCommand(components);
            contextMenu1 = new ElredorContextMenuStrip(components);
            buttonTooltip = new ToolTip(components);
            elredorPanelSide.SuspendLayout();
            elredorPnlLinks.SuspendLayout();
            elredorPnlExpandableLink.SuspendLayout();
            elredorPnlCollapsibleSection.SuspendLayout();
            elredorPnlMailAddress.SuspendLayout();
            elredorPnlURL.SuspendLayout();
            elredorPnl1.SuspendLayout();
            elredorPnlDisplay.SuspendLayout();
            elredorPnlAddress.SuspendLayout();
            SuspendLayout();
            CommandManager.Commands.Add(this.cmdLinkUrl);
            CommandManager.Commands.Add(this.cmdLinkMailAddress);
            CommandManager.Commands.Add(this.cmdExpandInPlace);
            CommandManager.Commands.Add(this.cmdCollapsibleSection);
            CommandManager.Commands.Add(this.cmdBrowseWeb);
            CommandManager.Commands.Add(this.cmdOK);
            CommandManager.Commands.Add(this.cmdCancel);
            CommandManager.Components.Add(elredorBtnCollapsibleSection);
            CommandManager.Components.Add(elredorBtnExpandInPlace);
            CommandManager.Components.Add(elredorBtnLinkMail);
            CommandManager.Components.Add(elredorBtnLinkPage);
            CommandManager.Components.Add(elredorBtnCancel);
            CommandManager.Components.Add(elredorBtnOK);
            CommandManager.ContextMenus.Add(contextMenu1);

            // elredorPanelSide
            // 
            this.elredorPanelSide.Controls.Add(this.elredorPnlLinks);
            this.elredorPanelSide.Controls.Add(this.elredorPnl1);
            resources.ApplyResources(this.elredorPanelSide, "elredorPanelSide");
            this.elredorPanelSide.Name = "elredorPanelSide";
            // 
            // elredorPnlLinks
            // 
            this.elredorPnlLinks.Controls.Add(this.elredorPnlExpandableLink);
            this.elredorPnlLinks.Controls.Add(this.elredorPnlCollapsibleSection);
            this.elredorPnlLinks.Controls.Add(this.elredorPnlMailAddress);
            this.elredorPnlLinks.Controls.Add(this.elredorPnlURL);
            resources.ApplyResources(this.elredorPnlLinks, "elredorPnlLinks");
            this.elredorPnlLinks.Name = "elredorPnlLinks";
            // 
            // elredorPnlExpandableLink
            // 
            this.elredorPnlExpandableLink.Controls.Add(this.elredorBtnCollapsibleSection);
            resources.ApplyResources(this.elredorPnlExpandableLink, "elredorPnlExpandableLink");
            this.elredorPnlExpandableLink.Name = "elredorPnlExpandableLink";
            // 
            // elredorBtnCollapsibleSection
            // 
            this.elredorBtnCollapsibleSection.Command = this.cmdCollapsibleSection;
            resources.ApplyResources(this.elredorBtnCollapsibleSection, "elredorBtnCollapsibleSection");
            this.elredorBtnCollapsibleSection.FlatAppearance.BorderColor = SystemColors.InactiveBorder;
            this.elredorBtnCollapsibleSection.FlatAppearance.CheckedBackColor = Color.FromArgb(224, 224, 224);
            this.elredorBtnCollapsibleSection.Name = "elredorBtnCollapsibleSection";
            this.elredorBtnCollapsibleSection.UseVisualStyleBackColor = false;
            // 
            // cmdCollapsibleSection
            // 
            resources.ApplyResources(this.cmdCollapsibleSection, "cmdCollapsibleSection");
            this.cmdCollapsibleSection.Name = "cmdCollapsibleSection";
            this.cmdCollapsibleSection.Execute += new ElredorCommandExecuteHandler(this.cmdCollapsibleSection_Execute);
            // 
            // elredorPnlCollapsibleSection
            // 
            this.elredorPnlCollapsibleSection.Controls.Add(this.elredorBtnExpandInPlace);
            resources.ApplyResources(this.elredorPnlCollapsibleSection, "elredorPnlCollapsibleSection");
            this.elredorPnlCollapsibleSection.Name = "elredorPnlCollapsibleSection";
            // 
            // elredorBtnExpandInPlace
            // 
            this.elredorBtnExpandInPlace.Command = this.cmdExpandInPlace;
            resources.ApplyResources(this.elredorBtnExpandInPlace, "elredorBtnExpandInPlace");
            this.elredorBtnExpandInPlace.FlatAppearance.BorderColor = SystemColors.InactiveBorder;
            this.elredorBtnExpandInPlace.FlatAppearance.CheckedBackColor = Color.FromArgb(224, 224, 224);
            this.elredorBtnExpandInPlace.Name = "elredorBtnExpandInPlace";
            this.elredorBtnExpandInPlace.UseVisualStyleBackColor = false;
            // 
            // cmdExpandInPlace
            // 
            resources.ApplyResources(this.cmdExpandInPlace, "cmdExpandInPlace");
            this.cmdExpandInPlace.Name = "cmdExpandInPlace";
            this.cmdExpandInPlace.Execute += new ElredorCommandExecuteHandler(this.cmdExpandInPlace_Execute);
            // 
            // elredorPnlMailAddress
            // 
            this.elredorPnlMailAddress.Controls.Add(this.elredorBtnLinkMail);
            resources.ApplyResources(this.elredorPnlMailAddress, "elredorPnlMailAddress");
            this.elredorPnlMailAddress.Name = "elredorPnlMailAddress";
            // 
            // elredorBtnLinkMail
            // 
            this.elredorBtnLinkMail.Command = this.cmdLinkMailAddress;
            resources.ApplyResources(this.elredorBtnLinkMail, "elredorBtnLinkMail");
            this.elredorBtnLinkMail.FlatAppearance.BorderColor = SystemColors.InactiveBorder;
            this.elredorBtnLinkMail.FlatAppearance.CheckedBackColor = Color.FromArgb(224, 224, 224);
            this.elredorBtnLinkMail.Name = "elredorBtnLinkMail";
            this.elredorBtnLinkMail.UseVisualStyleBackColor = false;
            // 
            // cmdLinkMailAddress
            // 
            resources.ApplyResources(this.cmdLinkMailAddress, "cmdLinkMailAddress");
            this.cmdLinkMailAddress.Name = "cmdLinkMailAddress";
            this.cmdLinkMailAddress.Execute += new ElredorCommandExecuteHandler(this.cmdLinkMailAddress_Execute);
            // 
            // elredorPnlURL
            // 
            this.elredorPnlURL.Controls.Add(this.elredorBtnLinkPage);
            resources.ApplyResources(this.elredorPnlURL, "elredorPnlURL");
            this.elredorPnlURL.Name = "elredorPnlURL";
            // 
            // elredorBtnLinkPage
            // 
            this.elredorBtnLinkPage.Command = this.cmdLinkUrl;
            resources.ApplyResources(this.elredorBtnLinkPage, "elredorBtnLinkPage");
            this.elredorBtnLinkPage.FlatAppearance.BorderColor = SystemColors.InactiveBorder;
            this.elredorBtnLinkPage.FlatAppearance.CheckedBackColor = Color.FromArgb(224, 224, 224);
            this.elredorBtnLinkPage.Name = "elredorBtnLinkPage";
            this.elredorBtnLinkPage.UseVisualStyleBackColor = false;
            // 
            // cmdLinkUrl
            // 
            resources.ApplyResources(this.cmdLinkUrl, "cmdLinkUrl");
            this.cmdLinkUrl.Name = "cmdLinkUrl";
            this.cmdLinkUrl.Execute += new ElredorCommandExecuteHandler(this.cmdLinkUrl_Execute);
            // 
            // elredorPnl1
            // 
            this.elredorPnl1.Controls.Add(this.elredorLblLinkTo);
            resources.ApplyResources(this.elredorPnl1, "elredorPnl1");
            this.elredorPnl1.Name = "elredorPnl1";
            // 
            // elredorLblLinkTo
            // 
            this.elredorLblLinkTo.AutoHandleUpdatable = true;
            resources.ApplyResources(this.elredorLblLinkTo, "elredorLblLinkTo");
            this.elredorLblLinkTo.Name = "elredorLblLinkTo";
            this.elredorLblLinkTo.Updatable = false;
            // 
            // elredorPnlDisplay
            // 
            this.elredorPnlDisplay.Controls.Add(this.elredorTbxDisplayText);
            this.elredorPnlDisplay.Controls.Add(this.elredorLblDisplay);
            resources.ApplyResources(this.elredorPnlDisplay, "elredorPnlDisplay");
            this.elredorPnlDisplay.Name = "elredorPnlDisplay";
            // 
            // elredorTbxDisplayText
            // 
            resources.ApplyResources(this.elredorTbxDisplayText, "elredorTbxDisplayText");
            this.elredorTbxDisplayText.Name = "elredorTbxDisplayText";
            // 
            // elredorLblDisplay
            // 
            this.elredorLblDisplay.AutoHandleUpdatable = true;
            resources.ApplyResources(this.elredorLblDisplay, "elredorLblDisplay");
            this.elredorLblDisplay.Name = "elredorLblDisplay";
            this.elredorLblDisplay.OwnerControl = this.elredorTbxDisplayText;
            this.elredorLblDisplay.Updatable = false;
            // 
            // elredorPnlAddress
            // 
            this.elredorPnlAddress.Controls.Add(this.elredorBtnCancel);
            this.elredorPnlAddress.Controls.Add(this.elredorBtnOK);
            resources.ApplyResources(this.elredorPnlAddress, "elredorPnlAddress");
            this.elredorPnlAddress.Name = "elredorPnlAddress";
            // 
            // elredorBtnCancel
            // 
            this.elredorBtnCancel.Command = this.cmdCancel;
            this.elredorBtnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.elredorBtnCancel, "elredorBtnCancel");
            this.elredorBtnCancel.Name = "elredorBtnCancel";
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Execute += new ElredorCommandExecuteHandler(this.cmdCancel_Execute);
            // 
            // elredorBtnOK
            // 
            this.elredorBtnOK.Command = this.cmdOK;
            this.elredorBtnOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.elredorBtnOK, "elredorBtnOK");
            this.elredorBtnOK.Name = "elredorBtnOK";
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Execute += new ElredorCommandExecuteHandler(this.cmdOK_Execute);
            // 
            // elredorPnlUrlControls
            // 
            resources.ApplyResources(this.elredorPnlUrlControls, "elredorPnlUrlControls");
            this.elredorPnlUrlControls.Name = "elredorPnlUrlControls";
            // 
            // cmdBrowseWeb
            // 
            resources.ApplyResources(this.cmdBrowseWeb, "cmdBrowseWeb");
            this.cmdBrowseWeb.ImageIndex = 2;
            this.cmdBrowseWeb.Name = "cmdBrowseWeb";
            this.cmdBrowseWeb.Execute += new ElredorCommandExecuteHandler(this.cmdBrowseWeb_Execute);
            // 
            // contextMenu1
            // 
            this.contextMenu1.Name = "contextMenu1";
            // 
            // buttonTooltip
            // 
            this.buttonTooltip.Active = false;
            this.buttonTooltip.ShowAlways = true;
            // 
            // InsertLinkDialog
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.elredorBtnCancel;
            this.Controls.Add(this.elredorPnlUrlControls);
            this.Controls.Add(this.elredorPnlAddress);
            this.Controls.Add(this.elredorPnlDisplay);
            this.Controls.Add(this.elredorPanelSide);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertLinkDialog";
            this.ShowInTaskbar = false;
            this.Paint += new PaintEventHandler(this.InsertLinkDialog_Paint);
            elredorPanelSide.ResumeLayout(false);
            elredorPnlLinks.ResumeLayout(false);
            elredorPnlExpandableLink.ResumeLayout(false);
            elredorPnlCollapsibleSection.ResumeLayout(false);
            elredorPnlMailAddress.ResumeLayout(false);
            elredorPnlURL.ResumeLayout(false);
            elredorPnl1.ResumeLayout(false);
            elredorPnlDisplay.ResumeLayout(false);
            elredorPnlDisplay.PerformLayout();
            elredorPnlAddress.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Opens the current user's typed-address registry key and returns its values in the order
        /// url1, url2 and onward. It stops at the first missing name, so a gap hides all later
        /// entries, and it returns an empty list when the key does not exist.
        /// </summary>
        private ArrayList GetRecentWebPageList()
        {
            ArrayList tmpRecentWebPages = new ArrayList();
            string regPath = "Software\\Microsoft\\Internet Explorer\\TypedURLs";

            Microsoft.Win32.RegistryKey rkRoot = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(regPath);
            if (rkRoot == null)
            {
                // No URLs
                return tmpRecentWebPages;
            }

            string regURL;
            int i = 1;
            while (true)
            {
                string keyName = "url" + i.ToString();
                regURL = (string)rkRoot.GetValue(keyName);
                if (regURL == null)
                {
                    break;
                }
                else
                {
                    tmpRecentWebPages.Add(regURL);
                }
                i++;
            }
            return tmpRecentWebPages;
        }

        /// <summary>
        /// Shows one of the four overlapping input panels, hides the other three, then focuses and
        /// highlights the matching kind button. Comment and in-place expansion share one panel and
        /// one button. Any other kind falls to default and leaves the panels and highlights
        /// unchanged.
        /// </summary>
        private void ShowControlPanel(ElredorLinkActivationType curFunction)
        {
            switch (curFunction)
            {
                case (ElredorLinkActivationType.Uri):
                    {
                        elredorPnlUrlControls.Visible = true;
                        elredorPnlMailControls.Visible = false;
                        elredorPnlExpansionControls.Visible = false;
                        elredorPnlSectionControls.Visible = false;
                        elredorBtnLinkPage.Select();
                        SetSelectedButton(elredorBtnLinkPage);
                        break;
                    }
                case (ElredorLinkActivationType.EMail):
                    {
                        elredorPnlMailControls.Visible = true;
                        elredorPnlUrlControls.Visible = false;
                        elredorPnlExpansionControls.Visible = false;
                        elredorPnlSectionControls.Visible = false;
                        elredorBtnLinkMail.Select();
                        SetSelectedButton(elredorBtnLinkMail);
                        break;
                    }
                case (ElredorLinkActivationType.Comment):
                case (ElredorLinkActivationType.InPlaceExpansion):
                    {
                        elredorPnlExpansionControls.Visible = true;
                        elredorPnlMailControls.Visible = false;
                        elredorPnlUrlControls.Visible = false;
                        elredorPnlSectionControls.Visible = false;
                        elredorBtnExpandInPlace.Select();
                        SetSelectedButton(elredorBtnExpandInPlace);
                        break;
                    }
                case (ElredorLinkActivationType.CollapsibleSection):
                    {
                        elredorPnlSectionControls.Visible = true;
                        elredorPnlExpansionControls.Visible = false;
                        elredorPnlMailControls.Visible = false;
                        elredorPnlUrlControls.Visible = false;
                        elredorBtnCollapsibleSection.Select();
                        SetSelectedButton(elredorBtnCollapsibleSection);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Creates the mail, section and expansion panels with the URL panel's size and location,
        /// so all four panels stack in one spot. It builds their child controls, adds the panels to
        /// the form and places each child at fixed coordinates inside its panel. Children are made
        /// visible here, and ShowControlPanel decides which panel the user sees.
        /// </summary>
        private void ConfigureControls()
        {
            elredorBtnLinkPage.Command = this.cmdLinkUrl;
            elredorBtnLinkMail.Command = this.cmdLinkMailAddress;
            elredorBtnCollapsibleSection.Command = this.cmdCollapsibleSection;
            elredorBtnExpandInPlace.Command = this.cmdExpandInPlace;

            // Mail controls
            elredorPnlMailControls = new ElredorPanel();
            // Size and Location come from the URL panel as set by the designer resources, which is
            // why each new panel lines up exactly over it.
            elredorPnlMailControls.Size = elredorPnlUrlControls.Size;
            elredorPnlMailControls.Location = elredorPnlUrlControls.Location;
            elredorPnlMailControls.Visible = false;

            // Section controls
            elredorPnlSectionControls = new ElredorPanel();
            elredorPnlSectionControls.Size = elredorPnlUrlControls.Size;
            elredorPnlSectionControls.Location = elredorPnlUrlControls.Location;
            elredorPnlSectionControls.Visible = false;

            // Expansion controls
            elredorPnlExpansionControls = new ElredorPanel();
            elredorPnlExpansionControls.Size = elredorPnlUrlControls.Size;
            elredorPnlExpansionControls.Location = elredorPnlUrlControls.Location;
            elredorPnlExpansionControls.Visible = false;

            // Url controls
            elredorLblBrowsed = new ElredorLabel();
            elredorLblBrowsed.OwnerControl = elredorLbxBrowsedPages;
            elredorLblBrowsed.Visible = false;

            elredorLbxBrowsedPages = new ElredorListBox();
            elredorLbxBrowsedPages.Visible = false;

            elredorTbxAddress = new ElredorTextBox();
            elredorTbxAddress.Visible = false;

            elredorLblAddress = new ElredorLabel();
            elredorLblAddress.OwnerControl = elredorTbxAddress;
            elredorLblAddress.Visible = false;

            elredorBtnBrowseWeb = new ElredorCommandButton();
            elredorBtnBrowseWeb.Visible = false;

            // Mail controls
            elredorTbxMailAddress = new ElredorTextBox();
            elredorTbxMailAddress.Visible = false;

            elredorLblMailAddress = new ElredorLabel();
            elredorLblMailAddress.OwnerControl = elredorTbxMailAddress;
            elredorLblMailAddress.Visible = false;

            elredorTbxMailSubject = new ElredorTextBox();
            elredorTbxMailSubject.Visible = false;

            elredorLblMailSubject = new ElredorLabel();
            elredorLblMailSubject.OwnerControl = elredorTbxMailSubject;
            elredorLblMailSubject.Visible = false;

            elredorLbxRecentUsed = new ElredorListBox();
            elredorLbxRecentUsed.Visible = false;

            elredorLblRecentAddresses = new ElredorLabel();
            elredorLblRecentAddresses.OwnerControl = elredorLbxRecentUsed;
            elredorLblRecentAddresses.Visible = false;

            // Expansion controls
            elredorTbxExpandedText = new ElredorTextBox();
            elredorTbxExpandedText.Visible = false;

            elredorLblExpandedText = new ElredorLabel();
            elredorLblExpandedText.OwnerControl = elredorTbxExpandedText;
            elredorLblExpandedText.Visible = false;

            // Section controls
            elredorRtbSection = new ElredorRichTextBox();
            elredorRtbSection.Visible = false;

            elredorLblSectionText = new ElredorLabel();
            elredorLblSectionText.OwnerControl = elredorRtbSection;
            elredorLblSectionText.Visible = false;

            // Add url controls to the URL panel
            elredorPnlUrlControls.Controls.AddRange(new Control[] { elredorLblBrowsed, elredorLbxBrowsedPages, elredorLblAddress, elredorTbxAddress, elredorBtnBrowseWeb });

            // Add mail controls to the MAIL panel
            elredorPnlMailControls.Controls.AddRange(new Control[] { elredorLblMailAddress, elredorTbxMailAddress, elredorLblMailSubject, elredorTbxMailSubject, elredorLblRecentAddresses, elredorLbxRecentUsed });

            // Add section controls to the Section panel
            elredorPnlSectionControls.Controls.AddRange(new Control[] { elredorLblSectionText, elredorRtbSection });

            // Add expansion controls
            elredorPnlExpansionControls.Controls.AddRange(new Control[] { elredorLblExpandedText, elredorTbxExpandedText });

            // Add panels
            this.Controls.AddRange(new Control[] { elredorPnlMailControls, elredorPnlSectionControls, elredorPnlExpansionControls });
            // The three added panels share tab index 0; only one of the four is visible at a time.
            elredorPnlMailControls.TabIndex = 0;
            elredorPnlSectionControls.TabIndex = 0;
            elredorPnlExpansionControls.TabIndex = 0;

            // Get recent pages list
            recentWebPages = GetRecentWebPageList();
            
            // Set up URL controls

            elredorLblBrowsed.Text = Resources.BrowsedPages;
            elredorLblBrowsed.Width = 200;
            elredorLblBrowsed.Height = 20;
            elredorLblBrowsed.Location = new Point(10, 15);
            elredorLblBrowsed.Visible = true;

            elredorBtnBrowseWeb.FlatStyle = FlatStyle.Flat;
            elredorBtnBrowseWeb.FlatAppearance.MouseOverBackColor = Color.Transparent;
            elredorBtnBrowseWeb.FlatAppearance.BorderSize = 0;
            elredorBtnBrowseWeb.FlatAppearance.BorderColor = Color.White;
            elredorBtnBrowseWeb.FlatAppearance.CheckedBackColor = Color.Transparent;
            elredorBtnBrowseWeb.FlatAppearance.MouseDownBackColor = Color.Transparent;
            elredorBtnBrowseWeb.Location = new Point(464, 9);
            elredorBtnBrowseWeb.Size = new System.Drawing.Size(26, 26);
            elredorBtnBrowseWeb.Text = String.Empty;
            elredorBtnBrowseWeb.Command = this.cmdBrowseWeb;
            this.cmdBrowseWeb.Visible = true;

            elredorLbxBrowsedPages.Location = new Point(10, 40);
            elredorLbxBrowsedPages.Width = 480;
            elredorLbxBrowsedPages.Height = 175;
            elredorLbxBrowsedPages.IntegralHeight = true;
            // Binding is skipped for an empty list, so with no typed addresses the list box stays
            // unbound and empty.
            if (recentWebPages.Count > 0)
            {
                elredorLbxBrowsedPages.DataSource = recentWebPages;
            }
            elredorLbxBrowsedPages.SelectedValueChanged += new EventHandler(this.elredorLbxBrowsedPages_SelectedValueChanged);

            elredorLbxBrowsedPages.Visible = true;

            elredorLblAddress.Text = Resources.Address;
            elredorLblAddress.Width = 75;
            elredorLblAddress.Height = 20;
            elredorLblAddress.Location = new Point(10, 225);
            elredorLblAddress.Visible = true;

            elredorTbxAddress.Width = 400;
            elredorTbxAddress.Location = new Point(90, 225);
            elredorTbxAddress.Visible = true;
          
            // Set up MAIL controls

            elredorLblMailAddress.Text = Resources.EmailAddress;
            elredorLblMailAddress.Width = 150;
            elredorLblMailAddress.Height = 20;
            elredorLblMailAddress.Location = new Point(10, 15);
            elredorLblMailAddress.Visible = true;

            elredorTbxMailAddress.Width = 480;
            elredorTbxMailAddress.Location = new Point(10, 35);
            elredorTbxMailAddress.Visible = true;

            elredorLblMailSubject.Text = Resources.Subject;
            elredorLblMailSubject.Width = 100;
            elredorLblMailSubject.Height = 20;
            elredorLblMailSubject.Location = new Point(10, 60);
            elredorLblMailSubject.Visible = true;

            elredorTbxMailSubject.Width = 480;
            elredorTbxMailSubject.Location = new Point(10, 80);
            elredorTbxMailSubject.Visible = true;

            elredorLblRecentAddresses.Text = Resources.RecentlyUsedEmailAddresses;
            elredorLblRecentAddresses.Width = 300;
            elredorLblRecentAddresses.Height = 20;
            elredorLblRecentAddresses.Location = new Point(10, 105);
            elredorLblRecentAddresses.Visible = true;

            elredorLbxRecentUsed.Location = new Point(10, 125);
            elredorLbxRecentUsed.Width = 480;
            elredorLbxRecentUsed.Height = 120;
            elredorLbxRecentUsed.IntegralHeight = true;
            elredorLbxRecentUsed.ScrollAlwaysVisible = true;
            elredorLbxRecentUsed.SelectedValueChanged += new EventHandler(this.elredorLbxRecentUsed_SelectedValueChanged);
            elredorLbxRecentUsed.Visible = true;

            // Set up SECTION controls

            elredorLblSectionText.Text = Resources.LinkedText;
            elredorLblSectionText.Width = 100;
            elredorLblSectionText.Height = 20;
            elredorLblSectionText.Location = new Point(10, 15);
            elredorLblSectionText.Visible = true;

            elredorRtbSection.Width = 480;
            elredorRtbSection.Height = 200;
            elredorRtbSection.Location = new Point(10, 35);
            // The toolbar is always shown and limited to the listed formatting buttons; the
            // formatted text is what HyperLink returns as RTF for this kind.
            elredorRtbSection.ToolBarVisibility = ElredorRichTextBoxToolBarVisibility.Always;
            elredorRtbSection.ToolBarButtons = ElredorRichTextBoxToolBarButtons.Bold |
                                           ElredorRichTextBoxToolBarButtons.Italic |
                                           ElredorRichTextBoxToolBarButtons.Underline |
                                           ElredorRichTextBoxToolBarButtons.LeftAlign |
                                           ElredorRichTextBoxToolBarButtons.CenterAlign |
                                           ElredorRichTextBoxToolBarButtons.RightAlign |
                                           ElredorRichTextBoxToolBarButtons.Bullet |
                                           ElredorRichTextBoxToolBarButtons.IndentDec |
                                           ElredorRichTextBoxToolBarButtons.IndentInc |
                                           ElredorRichTextBoxToolBarButtons.FontColor |
                                           ElredorRichTextBoxToolBarButtons.Find |
                                           ElredorRichTextBoxToolBarButtons.Strikethrough |
                                           ElredorRichTextBoxToolBarButtons.Highlight;
            elredorRtbSection.Visible = true;

            // Set up EXPANSION controls

            elredorLblExpandedText.Text = Resources.LinkedText;
            elredorLblExpandedText.Location = new Point(10, 15);
            elredorLblExpandedText.Width = 100;
            elredorLblExpandedText.Height = 20;
            elredorLblExpandedText.Visible = true;

            elredorTbxExpandedText.Location = new Point(10, 35);
            // Multiline so expansion and comment text can span lines; LinkLength then counts each
            // line break as one character.
            elredorTbxExpandedText.Multiline = true;
            elredorTbxExpandedText.Width = 480;
            elredorTbxExpandedText.Height = 200;
            elredorTbxExpandedText.Visible = true;
        }

        /// <summary>
        /// Called by ShowControlPanel right after the button gets focus, so focus and highlight
        /// move together.
        /// </summary>
        private void SetSelectedButton(ElredorCommandButton selectedButton)
        {
            // Each child of elredorPnlLinks is a panel whose first control is its link button. The
            // chosen button gets the background colour and highlight border, and the others get
            // neutral colours.
            foreach (Control linkPanel in elredorPnlLinks.Controls)
            {
                Control ctrl = linkPanel.Controls[0];
                if (ctrl != null)
                {
                    ctrl.BackColor = ctrl == selectedButton ? ElredorThemedStyles.Common.Background : ElredorThemedStyles.Common.Neutral;
                    ctrl.ForeColor = ElredorColors.NavigatorBoxText;
                    (ctrl as Button).FlatAppearance.BorderColor = ctrl == selectedButton ? colorButtonSelected : SystemColors.InactiveBorder;
                }
            }
        }

        /// <summary>
        /// Each kind handler stores the new kind and switches panels through ShowControlPanel. Text
        /// typed in hidden panels is kept, so switching back shows it again.
        /// </summary>
        private void cmdLinkUrl_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            currentFunction = ElredorLinkActivationType.Uri;
            ShowControlPanel(currentFunction);
        }

        private void cmdLinkMailAddress_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            currentFunction = ElredorLinkActivationType.EMail;
            ShowControlPanel(currentFunction);
        }

        private void cmdExpandInPlace_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // One button serves two kinds: in comment mode it keeps the Comment kind, otherwise it
            // chooses in-place expansion.
            currentFunction = IsCommentMode ? ElredorLinkActivationType.Comment : ElredorLinkActivationType.InPlaceExpansion;
            ShowControlPanel(currentFunction);
        }

        private void cmdCollapsibleSection_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            currentFunction = ElredorLinkActivationType.CollapsibleSection;
            ShowControlPanel(currentFunction);
        }

        /// <summary>
        /// Copies selected value from recent web pages list to address
        /// text box.
        /// </summary>
        private void elredorLbxBrowsedPages_SelectedValueChanged(object sender, EventArgs e)
        {
            // Overwrites any address already typed with the chosen item's text.
            elredorTbxAddress.Text = elredorLbxBrowsedPages.SelectedItem.ToString();
        }

        /// <summary>
        /// Launches Web browser.
        /// </summary>
        private void cmdBrowseWeb_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            Process.Start("https://www.vendor.example/");
        }

        /// <summary>
        /// Copies selected value from recent mail addresses list to mail 
        /// text box.
        /// </summary>
        private void elredorLbxRecentUsed_SelectedValueChanged(object sender, EventArgs e)
        {
            // Overwrites the typed mail address with the chosen item's text; the subject box is
            // left alone.
            elredorTbxMailAddress.Text = elredorLbxRecentUsed.SelectedItem.ToString();
        }

        /// <summary>
        /// Closes the dialog box and returns OK to the previous dialog box.
        /// </summary>
        private void cmdOK_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // DisplayText is trimmed, so blank text is refused. The flag stays false, so OnClosing
            // cancels the close and the dialog stays open for correction.
            if (DisplayText.Length == 0)
            {
                ElredorMessageBox.Show(Resources.TextMustHaveValue, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                displayTextValid = false;
                return;
            }
            // Web and mail links start Inactive; expansion, comment and section links start
            // Collapsed.
            ElredorLinkActiveState state = ElredorLinkActiveState.Inactive;

            if (ActivationType != ElredorLinkActivationType.Uri &&
                ActivationType != ElredorLinkActivationType.EMail)
            {
                state = ElredorLinkActiveState.Collapsed;
            }

            // HyperLink and LinkLength both read the current kind, so the link text and its length
            // come from the same input box. For a section, HyperLink gives RTF while LinkLength
            // counts plain characters.
            ExtendedLinkText = new ElredorExtendedLinkText(HyperLink, LinkLength, ActivationType, state);

            // Must be set before closing, otherwise OnClosing cancels it. The dialog closes with OK
            // (Mono dropped the OK button's result when the close it raised was cancelled).
            displayTextValid = true;
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes the dialog box and returns Cancel to the previous dialog box.
        /// </summary>
        private void cmdCancel_Execute(object sender, ElredorCommandExecuteEventArgs e)
        {
            // Sets the flag first so OnClosing lets Close go through. It restores the link object
            // passed in, or null when there was none, and clears the current kind's input through
            // the HyperLink setter.
            displayTextValid = true;
            ExtendedLinkText = initialExtendedLinkText_;
            HyperLink = string.Empty;
            this.Close();
        }

        /// <summary>
        /// Fired when the dialog is being painted
        /// </summary>
        private void InsertLinkDialog_Paint(object sender, PaintEventArgs e)
        {
            // Draws two horizontal separator lines in the inactive-border colour, from x 109 to
            // 592 at y 40 and at y 300, in fixed pixels; a new pen and brush are made on every
            // paint.
            Pen pen = new Pen(new SolidBrush(SystemColors.InactiveBorder), 1);
            Point[] pts = { new Point(109, 40), new Point(592, 40), new Point(109, 300), new Point(592, 300) };
            e.Graphics.DrawLine(pen, pts[0], pts[1]);
            e.Graphics.DrawLine(pen, pts[2], pts[3]);
        }

        private void elredorLblLinkTo_AfterTranslate(object sender, EventArgs e)
        {
            // Adds a trailing colon only when the translated text has no colon anywhere.
            if (elredorLblLinkTo.Text.IndexOf(":") < 0)
            {
                elredorLblLinkTo.Text = elredorLblLinkTo.Text + ":";
            }
        }

        /// <summary>
        /// Swaps to the hover image on enter, and the leave handler swaps back; a null image from
        /// the theme leaves the current one in place.
        /// </summary>
        private void elredorBtnBrowseWeb_MouseEnter(object sender, EventArgs e)
        {
            if (searchIconHover != null)
            {
                elredorBtnBrowseWeb.Image = searchIconHover;
            }
        }

        private void elredorBtnBrowseWeb_MouseLeave(object sender, EventArgs e)
        {
            if (searchIcon != null)
            {
                elredorBtnBrowseWeb.Image = searchIcon;
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        { 
            // Cancels every close while the flag is false; cmdOK_Execute and cmdCancel_Execute set
            // it to true before closing.
            if (!displayTextValid)
            {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

    }
}
