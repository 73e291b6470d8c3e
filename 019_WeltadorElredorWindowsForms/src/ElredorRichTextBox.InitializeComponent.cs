/*
 * Builds the editor's toolbar, context menu and font boxes, binding buttons and menu items to
 * commands held by one command manager.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net.Mime;
using System.ComponentModel;

using Weltador.Elredor.Windows.Forms.Interfaces;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
   public partial class ElredorRichTextBox : ElredorLocalizedUserControl, IElredorUpdatable, IElredorThemeable, IElredorFrameworkControl, IElredorLabelConnectedControl
   {
      /// <summary>
      /// Layout stays suspended until all children are added, then resumes once.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElredorRichTextBox));
         this.toolBarObject = new System.Windows.Forms.ToolStrip();
         this.imageListObject = new System.Windows.Forms.ImageList(this.components);
         this.ButtonBold = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandBold = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonItalic = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandItalic = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonUnderline = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandUnderline = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonStrikeout = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandStrikeout = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.toolBarSeperator4 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
         this.ButtonLeftAlign = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandLeftAlign = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonCenterAlign = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandCenterAlign = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonRightAlign = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandRightAlign = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.toolBarSeperator1 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
         this.ButtonBullets = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandTSBBullets = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonIndentDec = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandDecrementIndent = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonIndentInc = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandIncrementIndent = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.toolBarSeperator2 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
         this.ButtonFontColor = new Weltador.Elredor.Windows.Forms.ElredorToolStripSplitButton(this.components);
         this.commandFontColor = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonHighlight = new Weltador.Elredor.Windows.Forms.ElredorToolStripSplitButton(this.components);
         this.commandHighlight = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.toolBarSeparator3 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
         this.ButtonFind = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandTSBFind = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonReplace = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandTSBReplace = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonHyperLink = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandTSBAddHyperlink = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.ButtonFormatPainter = new Weltador.Elredor.Windows.Forms.ElredorToolStripButton(this.components);
         this.commandFormatPainter = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandBullets = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandFind = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandReplace = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandHyperlink = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.richTextBoxObject = new Weltador.Elredor.Windows.Forms.ElredorRichTextBoxInternal();
         this.contextMenu1 = new Weltador.Elredor.Windows.Forms.ElredorContextMenuStrip(this.components);
         this.elredorMenuCut = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandCut = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuCopy = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandCopy = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenyCopyShortcut = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandCopyShortCut = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuPaste = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandPaste = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuPasteUnformatted = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandPasteUnformatted = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuSelectAll = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandSelectAll = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuSeparator1 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
         this.elredorMenuFont = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandFont = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuBullets = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.elredorMenuComment = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandComment = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuEditComment = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandEditComment = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuInsertComment = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandInsertComment = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuDeleteComment = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandDeleteComment = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuDeleteAllComments = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandDeleteAllComments = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuHyperlink = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.elredorMenuEditLink = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandEditLink = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuDeleteLink = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandDeleteLink = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuInsertLink = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandInsertHyperlink = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuFind = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.elredorMenuReplace = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.elredorMenuSeparator2 = new Weltador.Elredor.Windows.Forms.ElredorToolStripSeparator(this.components);
         this.elredorMenuToolbar = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandToolbar = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.elredorMenuEditWindow = new Weltador.Elredor.Windows.Forms.ElredorToolStripMenuItem(this.components);
         this.commandEditWindow = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.colorDialog1 = new System.Windows.Forms.ColorDialog();
         this.fontDialogObject = new System.Windows.Forms.FontDialog();
         this.elredorCommandManager = new Weltador.Elredor.Windows.Forms.ElredorCommandManager(this.components);
         this.commandHide = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.commandUnhide = new Weltador.Elredor.Windows.Forms.ElredorCommand(this.components);
         this.cbxFontName = new System.Windows.Forms.ComboBox();
         this.cbxFontSize = new System.Windows.Forms.ComboBox();
         this.rtbContainerTextbox = new System.Windows.Forms.TextBox();
         this.contextMenuToMerge = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.toolBarObject.SuspendLayout();
         this.contextMenu1.SuspendLayout();
         this.rtbContainerTextbox.SuspendLayout();
         this.SuspendLayout();
         // 
         // toolBarObject
         // 
         this.toolBarObject.CanOverflow = false;
         this.toolBarObject.GripMargin = new System.Windows.Forms.Padding(0);
         this.toolBarObject.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
         this.toolBarObject.ImageList = this.imageListObject;
         resources.ApplyResources(this.toolBarObject, "toolBarObject");
         this.toolBarObject.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ButtonBold,
            this.ButtonItalic,
            this.ButtonUnderline,
            this.ButtonStrikeout,
            this.toolBarSeperator4,
            this.ButtonLeftAlign,
            this.ButtonCenterAlign,
            this.ButtonRightAlign,
            this.toolBarSeperator1,
            this.ButtonBullets,
            this.ButtonIndentDec,
            this.ButtonIndentInc,
            this.toolBarSeperator2,
            this.ButtonFontColor,
            this.ButtonHighlight,
            this.toolBarSeparator3,
            this.ButtonFind,
            this.ButtonReplace,
            this.ButtonHyperLink,
            this.ButtonFormatPainter});
         this.toolBarObject.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
         this.toolBarObject.Name = "toolBarObject";
         this.toolBarObject.Stretch = true;
         this.toolBarObject.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolBarObject_ItemClicked);
         this.toolBarObject.SizeChanged += new System.EventHandler(this.toolBarObject_SizeChanged);
         // 
         // imageListObject
         // 
         this.imageListObject.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListObject.ImageStream")));
         AddPlaceholderImages(this.imageListObject, 18);
         this.imageListObject.TransparentColor = System.Drawing.Color.Transparent;
         this.imageListObject.Images.SetKeyName(0, "Bold_16x16.png");
         this.imageListObject.Images.SetKeyName(1, "Italic_16x16.png");
         this.imageListObject.Images.SetKeyName(2, "Underline_16x16.png");
         this.imageListObject.Images.SetKeyName(3, "");
         this.imageListObject.Images.SetKeyName(4, "");
         this.imageListObject.Images.SetKeyName(5, "");
         this.imageListObject.Images.SetKeyName(6, "Bullets_16x16.png");
         this.imageListObject.Images.SetKeyName(7, "ShiftLeft_16x16.png");
         this.imageListObject.Images.SetKeyName(8, "ShiftRight_16x16.png");
         this.imageListObject.Images.SetKeyName(9, "TextColour_16x16.png");
         this.imageListObject.Images.SetKeyName(10, "");
         this.imageListObject.Images.SetKeyName(11, "Find_16x16.png");
         this.imageListObject.Images.SetKeyName(12, "Replace_16x16_.png");
         this.imageListObject.Images.SetKeyName(13, "Strick_16x16.png");
         this.imageListObject.Images.SetKeyName(14, "Highlight_16x16.png");
         this.imageListObject.Images.SetKeyName(15, "HyperLink_16x16.png");
         this.imageListObject.Images.SetKeyName(16, "PaintFormat_16x16.png");
         this.imageListObject.Images.SetKeyName(17, "Link_16x16.png");
         // 
         // ButtonBold
         // 
         this.ButtonBold.CheckOnClick = true;
         this.ButtonBold.Command = this.commandBold;
         this.ButtonBold.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonBold, "ButtonBold");
         this.ButtonBold.Name = "ButtonBold";
         this.ButtonBold.Click += new System.EventHandler(this.ButtonBold_Click);
         // 
         // commandBold
         // 
         resources.ApplyResources(this.commandBold, "commandBold");
         this.commandBold.Name = "commandBold";
         // 
         // ButtonItalic
         // 
         this.ButtonItalic.CheckOnClick = true;
         this.ButtonItalic.Command = this.commandItalic;
         this.ButtonItalic.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonItalic, "ButtonItalic");
         this.ButtonItalic.Name = "ButtonItalic";
         this.ButtonItalic.Click += new System.EventHandler(this.ButtonItalic_Click);
         // 
         // commandItalic
         // 
         resources.ApplyResources(this.commandItalic, "commandItalic");
         this.commandItalic.Name = "commandItalic";
         // 
         // ButtonUnderline
         // 
         this.ButtonUnderline.CheckOnClick = true;
         this.ButtonUnderline.Command = this.commandUnderline;
         this.ButtonUnderline.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonUnderline, "ButtonUnderline");
         this.ButtonUnderline.Name = "ButtonUnderline";
         this.ButtonUnderline.Click += new System.EventHandler(this.ButtonUnderline_Click);
         // 
         // commandUnderline
         // 
         resources.ApplyResources(this.commandUnderline, "commandUnderline");
         this.commandUnderline.Name = "commandUnderline";
         // 
         // ButtonStrikeout
         // 
         this.ButtonStrikeout.CheckOnClick = true;
         this.ButtonStrikeout.Command = this.commandStrikeout;
         this.ButtonStrikeout.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonStrikeout, "ButtonStrikeout");
         this.ButtonStrikeout.Name = "ButtonStrikeout";
         this.ButtonStrikeout.Click += new System.EventHandler(this.ButtonStrikeout_Click);
         // 
         // commandStrikeout
         // 
         resources.ApplyResources(this.commandStrikeout, "commandStrikeout");
         this.commandStrikeout.Name = "commandStrikeout";
         // 
         // toolBarSeperator4
         // 
         this.toolBarSeperator4.Name = "toolBarSeperator4";
         resources.ApplyResources(this.toolBarSeperator4, "toolBarSeperator4");
         // 
         // ButtonLeftAlign
         // 
         this.ButtonLeftAlign.CheckOnClick = true;
         this.ButtonLeftAlign.Command = this.commandLeftAlign;
         this.ButtonLeftAlign.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonLeftAlign, "ButtonLeftAlign");
         this.ButtonLeftAlign.Name = "ButtonLeftAlign";
         this.ButtonLeftAlign.Click += new System.EventHandler(this.ButtonLeftAlign_Click);
         // 
         // commandLeftAlign
         // 
         resources.ApplyResources(this.commandLeftAlign, "commandLeftAlign");
         this.commandLeftAlign.Name = "commandLeftAlign";
         // 
         // ButtonCenterAlign
         // 
         this.ButtonCenterAlign.CheckOnClick = true;
         this.ButtonCenterAlign.Command = this.commandCenterAlign;
         this.ButtonCenterAlign.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonCenterAlign, "ButtonCenterAlign");
         this.ButtonCenterAlign.Name = "ButtonCenterAlign";
         this.ButtonCenterAlign.Click += new System.EventHandler(this.ButtonCenterAlign_Click);
         // 
         // commandCenterAlign
         // 
         resources.ApplyResources(this.commandCenterAlign, "commandCenterAlign");
         this.commandCenterAlign.Name = "commandCenterAlign";
         // 
         // ButtonRightAlign
         // 
         this.ButtonRightAlign.CheckOnClick = true;
         this.ButtonRightAlign.Command = this.commandRightAlign;
         this.ButtonRightAlign.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonRightAlign, "ButtonRightAlign");
         this.ButtonRightAlign.Name = "ButtonRightAlign";
         this.ButtonRightAlign.Click += new System.EventHandler(this.ButtonRightAlign_Click);
         // 
         // commandRightAlign
         // 
         resources.ApplyResources(this.commandRightAlign, "commandRightAlign");
         this.commandRightAlign.Name = "commandRightAlign";
         // 
         // toolBarSeperator1
         // 
         this.toolBarSeperator1.Name = "toolBarSeperator1";
         resources.ApplyResources(this.toolBarSeperator1, "toolBarSeperator1");
         // 
         // ButtonBullets
         // 
         this.ButtonBullets.CheckOnClick = true;
         this.ButtonBullets.Command = this.commandTSBBullets;
         this.ButtonBullets.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonBullets, "ButtonBullets");
         this.ButtonBullets.Name = "ButtonBullets";
         // 
         // commandTSBBullets
         // 
         resources.ApplyResources(this.commandTSBBullets, "commandTSBBullets");
         this.commandTSBBullets.ImageIndex = 6;
         this.commandTSBBullets.Name = "commandTSBBullets";
         this.commandTSBBullets.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandTSBBullets_Execute);
         // 
         // ButtonIndentDec
         // 
         this.ButtonIndentDec.Command = this.commandDecrementIndent;
         this.ButtonIndentDec.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonIndentDec, "ButtonIndentDec");
         this.ButtonIndentDec.Name = "ButtonIndentDec";
         this.ButtonIndentDec.Click += new System.EventHandler(this.ButtonIndentDec_Click);
         // 
         // commandDecrementIndent
         // 
         resources.ApplyResources(this.commandDecrementIndent, "commandDecrementIndent");
         this.commandDecrementIndent.Name = "commandDecrementIndent";
         // 
         // ButtonIndentInc
         // 
         this.ButtonIndentInc.Command = this.commandIncrementIndent;
         this.ButtonIndentInc.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonIndentInc, "ButtonIndentInc");
         this.ButtonIndentInc.Name = "ButtonIndentInc";
         this.ButtonIndentInc.Click += new System.EventHandler(this.ButtonIndentInc_Click);
         // 
         // commandIncrementIndent
         // 
         resources.ApplyResources(this.commandIncrementIndent, "commandIncrementIndent");
         this.commandIncrementIndent.Name = "commandIncrementIndent";
         // 
         // toolBarSeperator2
         // 
         this.toolBarSeperator2.Name = "toolBarSeperator2";
         resources.ApplyResources(this.toolBarSeperator2, "toolBarSeperator2");
         // 
         // ButtonFontColor
         // 
         this.ButtonFontColor.Command = this.commandFontColor;
         this.ButtonFontColor.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonFontColor, "ButtonFontColor");
         this.ButtonFontColor.Name = "ButtonFontColor";
         this.ButtonFontColor.ButtonClick += new System.EventHandler(this.ButtonFontColor_ButtonClick);
         this.ButtonFontColor.DropDownOpening += new System.EventHandler(this.ButtonFontColor_DropDownOpening);
         // 
         // commandFontColor
         // 
         resources.ApplyResources(this.commandFontColor, "commandFontColor");
         this.commandFontColor.Name = "commandFontColor";
         // 
         // ButtonHighlight
         // 
         this.ButtonHighlight.Command = this.commandHighlight;
         this.ButtonHighlight.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonHighlight, "ButtonHighlight");
         this.ButtonHighlight.Name = "ButtonHighlight";
         this.ButtonHighlight.ButtonClick += new System.EventHandler(this.ButtonHighlight_ButtonClick);
         this.ButtonHighlight.DropDownOpening += new System.EventHandler(this.ButtonHighlight_DropDownOpening);
         // 
         // commandHighlight
         // 
         resources.ApplyResources(this.commandHighlight, "commandHighlight");
         this.commandHighlight.Name = "commandHighlight";
         // 
         // toolBarSeparator3
         // 
         this.toolBarSeparator3.Name = "toolBarSeparator3";
         resources.ApplyResources(this.toolBarSeparator3, "toolBarSeparator3");
         // 
         // ButtonFind
         // 
         this.ButtonFind.Command = this.commandTSBFind;
         this.ButtonFind.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonFind, "ButtonFind");
         this.ButtonFind.Name = "ButtonFind";
         // 
         // commandTSBFind
         // 
         resources.ApplyResources(this.commandTSBFind, "commandTSBFind");
         this.commandTSBFind.ImageIndex = 11;
         this.commandTSBFind.Name = "commandTSBFind";
         this.commandTSBFind.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandTSBFind_Execute);
         // 
         // ButtonReplace
         // 
         this.ButtonReplace.Command = this.commandTSBReplace;
         this.ButtonReplace.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonReplace, "ButtonReplace");
         this.ButtonReplace.Name = "ButtonReplace";
         // 
         // commandTSBReplace
         // 
         resources.ApplyResources(this.commandTSBReplace, "commandTSBReplace");
         this.commandTSBReplace.ImageIndex = 12;
         this.commandTSBReplace.Name = "commandTSBReplace";
         this.commandTSBReplace.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandTSBReplace_Execute);
         // 
         // ButtonHyperLink
         // 
         this.ButtonHyperLink.Command = this.commandTSBAddHyperlink;
         this.ButtonHyperLink.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonHyperLink, "ButtonHyperLink");
         this.ButtonHyperLink.Name = "ButtonHyperLink";
         // 
         // commandTSBAddHyperlink
         // 
         resources.ApplyResources(this.commandTSBAddHyperlink, "commandTSBAddHyperlink");
         this.commandTSBAddHyperlink.ImageIndex = 15;
         this.commandTSBAddHyperlink.Name = "commandTSBAddHyperlink";
         this.commandTSBAddHyperlink.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandTsButtonAddHyperlink_Execute);
         // 
         // ButtonFormatPainter
         // 
         this.ButtonFormatPainter.CheckOnClick = true;
         this.ButtonFormatPainter.Command = this.commandFormatPainter;
         this.ButtonFormatPainter.IgnoreCommandText = true;
         resources.ApplyResources(this.ButtonFormatPainter, "ButtonFormatPainter");
         this.ButtonFormatPainter.Name = "ButtonFormatPainter";
         this.ButtonFormatPainter.Click += new System.EventHandler(this.ButtonFormatPainter_Click);
         // 
         // commandFormatPainter
         // 
         resources.ApplyResources(this.commandFormatPainter, "commandFormatPainter");
         this.commandFormatPainter.Name = "commandFormatPainter";
         // 
         // commandBullets
         // 
         resources.ApplyResources(this.commandBullets, "commandBullets");
         this.commandBullets.ImageIndex = 6;
         this.commandBullets.Name = "commandBullets";
         this.commandBullets.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandBullets_Execute);
         this.commandBullets.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandBullets_Inquire);
         // 
         // commandFind
         // 
         resources.ApplyResources(this.commandFind, "commandFind");
         this.commandFind.ImageIndex = 11;
         this.commandFind.Name = "commandFind";
         this.commandFind.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandFind_Execute);
         this.commandFind.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandFind_Inquire);
         // 
         // commandReplace
         // 
         resources.ApplyResources(this.commandReplace, "commandReplace");
         this.commandReplace.ImageIndex = 12;
         this.commandReplace.Name = "commandReplace";
         this.commandReplace.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandReplace_Execute);
         this.commandReplace.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandReplace_Inquire);
         // 
         // commandHyperlink
         // 
         resources.ApplyResources(this.commandHyperlink, "commandHyperlink");
         this.commandHyperlink.ImageIndex = 17;
         this.commandHyperlink.Name = "commandHyperlink";
         this.commandHyperlink.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandHyperlink_Inquire);
         // 
         // richTextBoxObject
         // 
         this.richTextBoxObject.AllowDrop = true;
         this.richTextBoxObject.BackColor = System.Drawing.SystemColors.Window;
         this.richTextBoxObject.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.richTextBoxObject.ContextMenuStrip = this.contextMenu1;
         resources.ApplyResources(this.richTextBoxObject, "richTextBoxObject");
         this.richTextBoxObject.Name = "richTextBoxObject";
         this.richTextBoxObject.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBoxObject_LinkClicked);
         this.richTextBoxObject.Protected += new System.EventHandler(this.richTextBoxObject_Protected);
         this.richTextBoxObject.SelectionChanged += new System.EventHandler(this.richTextBoxObject_SelectionChanged);
         this.richTextBoxObject.AcceptsTabChanged += new System.EventHandler(this.richTextBoxObject_AcceptsTabChanged);
         this.richTextBoxObject.AutoSizeChanged += new System.EventHandler(this.richTextBoxObject_AutoSizeChanged);
         this.richTextBoxObject.HideSelectionChanged += new System.EventHandler(this.richTextBoxObject_HideSelectionChanged);
         this.richTextBoxObject.ModifiedChanged += new System.EventHandler(this.richTextBoxObject_ModifiedChanged);
         this.richTextBoxObject.MultilineChanged += new System.EventHandler(this.richTextBoxObject_MultilineChanged);
         this.richTextBoxObject.ReadOnlyChanged += new System.EventHandler(this.richTextBoxObject_ReadOnlyChanged);
         this.richTextBoxObject.BackColorChanged += new System.EventHandler(this.richTextBoxObject_BackColorChanged);
         this.richTextBoxObject.ForeColorChanged += new System.EventHandler(this.richTextBoxObject_ForeColorChanged);
         this.richTextBoxObject.Enter += new System.EventHandler(this.richTextBoxObject_Enter);
         this.richTextBoxObject.GotFocus += new System.EventHandler(this.richTextBoxObject_GotFocus);
         this.richTextBoxObject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBoxObject_KeyDown);
         this.richTextBoxObject.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTextBoxObject_KeyPress);
         this.richTextBoxObject.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richTextBoxObject_KeyUp);
         this.richTextBoxObject.Leave += new System.EventHandler(this.richTextBoxObject_Leave);
         this.richTextBoxObject.LostFocus += new System.EventHandler(this.richTextBoxObject_LostFocus);
         this.richTextBoxObject.MouseDown += new System.Windows.Forms.MouseEventHandler(this.richTextBoxObject_MouseDown);
         this.richTextBoxObject.MouseEnter += new System.EventHandler(this.richTextBoxObject_MouseEnter);
         this.richTextBoxObject.MouseLeave += new System.EventHandler(this.richTextBoxObject_MouseLeave);
         this.richTextBoxObject.MouseHover += new System.EventHandler(this.richTextBoxObject_MouseHover);
         this.richTextBoxObject.MouseMove += new System.Windows.Forms.MouseEventHandler(this.richTextBoxObject_MouseMove);
         this.richTextBoxObject.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBoxObject_MouseUp);
         // 
         // contextMenu1
         // 
         this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.elredorMenuCut,
            this.elredorMenuCopy,
            this.elredorMenyCopyShortcut,
            this.elredorMenuPaste,
            this.elredorMenuPasteUnformatted,
            this.elredorMenuSelectAll,
            this.elredorMenuSeparator1,
            this.elredorMenuFont,
            this.elredorMenuBullets,
            this.elredorMenuComment,
            this.elredorMenuHyperlink,
            this.elredorMenuInsertLink,
            this.elredorMenuFind,
            this.elredorMenuReplace,
            this.elredorMenuSeparator2,
            this.elredorMenuToolbar,
            this.elredorMenuEditWindow});
         this.contextMenu1.Name = "contextMenu1";
         resources.ApplyResources(this.contextMenu1, "contextMenu1");
         this.contextMenu1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu1_Popup);
         // 
         // elredorMenuCut
         // 
         this.elredorMenuCut.Command = this.commandCut;
         this.elredorMenuCut.Name = "elredorMenuCut";
         resources.ApplyResources(this.elredorMenuCut, "elredorMenuCut");
         this.elredorMenuCut.Text = "Cut";
         // 
         // commandCut
         // 
         resources.ApplyResources(this.commandCut, "commandCut");
         this.commandCut.Name = "commandCut";
         this.commandCut.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandCut_Execute);
         this.commandCut.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandCut_Inquire);
         // 
         // elredorMenuCopy
         // 
         this.elredorMenuCopy.Command = this.commandCopy;
         this.elredorMenuCopy.Name = "elredorMenuCopy";
         resources.ApplyResources(this.elredorMenuCopy, "elredorMenuCopy");
         this.elredorMenuCopy.Text = "Copy";
         // 
         // commandCopy
         // 
         resources.ApplyResources(this.commandCopy, "commandCopy");
         this.commandCopy.Name = "commandCopy";
         this.commandCopy.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandCopy_Execute);
         this.commandCopy.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandCopy_Inquire);
         // 
         // elredorMenyCopyShortcut
         // 
         this.elredorMenyCopyShortcut.Command = this.commandCopyShortCut;
         this.elredorMenyCopyShortcut.Name = "elredorMenyCopyShortcut";
         resources.ApplyResources(this.elredorMenyCopyShortcut, "elredorMenyCopyShortcut");
         this.elredorMenyCopyShortcut.Text = "Copy Shortcut";
         // 
         // commandCopyShortCut
         // 
         resources.ApplyResources(this.commandCopyShortCut, "commandCopyShortCut");
         this.commandCopyShortCut.Name = "commandCopyShortCut";
         this.commandCopyShortCut.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandCopyShortCut_Execute);
         this.commandCopyShortCut.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandCopyShortCut_Inquire);
         // 
         // elredorMenuPaste
         // 
         this.elredorMenuPaste.Command = this.commandPaste;
         this.elredorMenuPaste.Name = "elredorMenuPaste";
         resources.ApplyResources(this.elredorMenuPaste, "elredorMenuPaste");
         this.elredorMenuPaste.Text = "Paste";
         // 
         // commandPaste
         // 
         resources.ApplyResources(this.commandPaste, "commandPaste");
         this.commandPaste.Name = "commandPaste";
         this.commandPaste.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandPaste_Execute);
         this.commandPaste.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandPaste_Inquire);
         // 
         // elredorMenuPasteUnformatted
         // 
         this.elredorMenuPasteUnformatted.Command = this.commandPasteUnformatted;
         this.elredorMenuPasteUnformatted.Name = "elredorMenuPasteUnformatted";
         resources.ApplyResources(this.elredorMenuPasteUnformatted, "elredorMenuPasteUnformatted");
         this.elredorMenuPasteUnformatted.Text = "Paste Unformatted";
         // 
         // commandPasteUnformatted
         // 
         resources.ApplyResources(this.commandPasteUnformatted, "commandPasteUnformatted");
         this.commandPasteUnformatted.Name = "commandPasteUnformatted";
         this.commandPasteUnformatted.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandPasteUnformatted_Execute);
         this.commandPasteUnformatted.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandPasteUnformatted_Inquire);
         // 
         // elredorMenuSelectAll
         // 
         this.elredorMenuSelectAll.Command = this.commandSelectAll;
         this.elredorMenuSelectAll.Name = "elredorMenuSelectAll";
         resources.ApplyResources(this.elredorMenuSelectAll, "elredorMenuSelectAll");
         this.elredorMenuSelectAll.Text = "Select All";
         // 
         // commandSelectAll
         // 
         resources.ApplyResources(this.commandSelectAll, "commandSelectAll");
         this.commandSelectAll.Name = "commandSelectAll";
         this.commandSelectAll.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandSelectAll_Execute);
         this.commandSelectAll.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandSelectAll_Inquire);
         // 
         // elredorMenuSeparator1
         // 
         this.elredorMenuSeparator1.Name = "elredorMenuSeparator1";
         resources.ApplyResources(this.elredorMenuSeparator1, "elredorMenuSeparator1");
         // 
         // elredorMenuFont
         // 
         this.elredorMenuFont.Command = this.commandFont;
         this.elredorMenuFont.Name = "elredorMenuFont";
         resources.ApplyResources(this.elredorMenuFont, "elredorMenuFont");
         this.elredorMenuFont.Text = "Font...";
         // 
         // commandFont
         // 
         resources.ApplyResources(this.commandFont, "commandFont");
         this.commandFont.Name = "commandFont";
         this.commandFont.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandFont_Execute);
         this.commandFont.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandFont_Inquire);
         // 
         // elredorMenuBullets
         // 
         this.elredorMenuBullets.Command = this.commandBullets;
         resources.ApplyResources(this.elredorMenuBullets, "elredorMenuBullets");
         this.elredorMenuBullets.Name = "elredorMenuBullets";
         this.elredorMenuBullets.Text = "Bullets";
         // 
         // elredorMenuComment
         // 
         this.elredorMenuComment.Command = this.commandComment;
         this.elredorMenuComment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.elredorMenuEditComment,
            this.elredorMenuInsertComment,
            this.elredorMenuDeleteComment,
            this.elredorMenuDeleteAllComments});
         this.elredorMenuComment.Name = "elredorMenuComment";
         resources.ApplyResources(this.elredorMenuComment, "elredorMenuComment");
         this.elredorMenuComment.Text = "Comment";
         // 
         // commandComment
         // 
         resources.ApplyResources(this.commandComment, "commandComment");
         this.commandComment.Name = "commandComment";
         this.commandComment.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandComment_Inquire);
         // 
         // elredorMenuEditComment
         // 
         this.elredorMenuEditComment.Command = this.commandEditComment;
         this.elredorMenuEditComment.Name = "elredorMenuEditComment";
         resources.ApplyResources(this.elredorMenuEditComment, "elredorMenuEditComment");
         this.elredorMenuEditComment.Text = "Edit...";
         // 
         // commandEditComment
         // 
         resources.ApplyResources(this.commandEditComment, "commandEditComment");
         this.commandEditComment.Name = "commandEditComment";
         this.commandEditComment.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandEditComment_Execute);
         this.commandEditComment.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandEditComment_Inquire);
         // 
         // elredorMenuInsertComment
         // 
         this.elredorMenuInsertComment.Command = this.commandInsertComment;
         this.elredorMenuInsertComment.Name = "elredorMenuInsertComment";
         resources.ApplyResources(this.elredorMenuInsertComment, "elredorMenuInsertComment");
         this.elredorMenuInsertComment.Text = "Insert...";
         // 
         // commandInsertComment
         // 
         resources.ApplyResources(this.commandInsertComment, "commandInsertComment");
         this.commandInsertComment.Name = "commandInsertComment";
         this.commandInsertComment.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandInsertComment_Execute);
         this.commandInsertComment.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandInsertComment_Inquire);
         // 
         // elredorMenuDeleteComment
         // 
         this.elredorMenuDeleteComment.Command = this.commandDeleteComment;
         this.elredorMenuDeleteComment.Name = "elredorMenuDeleteComment";
         resources.ApplyResources(this.elredorMenuDeleteComment, "elredorMenuDeleteComment");
         this.elredorMenuDeleteComment.Text = "Delete";
         // 
         // commandDeleteComment
         // 
         resources.ApplyResources(this.commandDeleteComment, "commandDeleteComment");
         this.commandDeleteComment.Name = "commandDeleteComment";
         this.commandDeleteComment.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandDeleteComment_Execute);
         this.commandDeleteComment.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandDeleteComment_Inquire);
         // 
         // elredorMenuDeleteAllComments
         // 
         this.elredorMenuDeleteAllComments.Command = this.commandDeleteAllComments;
         this.elredorMenuDeleteAllComments.Name = "elredorMenuDeleteAllComments";
         resources.ApplyResources(this.elredorMenuDeleteAllComments, "elredorMenuDeleteAllComments");
         this.elredorMenuDeleteAllComments.Text = "Delete All";
         // 
         // commandDeleteAllComments
         // 
         resources.ApplyResources(this.commandDeleteAllComments, "commandDeleteAllComments");
         this.commandDeleteAllComments.Name = "commandDeleteAllComments";
         this.commandDeleteAllComments.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandDeleteAllComments_Execute);
         this.commandDeleteAllComments.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandDeleteAllComments_Inquire);
         // 
         // elredorMenuHyperlink
         // 
         this.elredorMenuHyperlink.Command = this.commandHyperlink;
         this.elredorMenuHyperlink.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.elredorMenuEditLink,
            this.elredorMenuDeleteLink});
         resources.ApplyResources(this.elredorMenuHyperlink, "elredorMenuHyperlink");
         this.elredorMenuHyperlink.Name = "elredorMenuHyperlink";
         this.elredorMenuHyperlink.Text = "Hyperlink";
         // 
         // elredorMenuEditLink
         // 
         this.elredorMenuEditLink.Command = this.commandEditLink;
         this.elredorMenuEditLink.Name = "elredorMenuEditLink";
         resources.ApplyResources(this.elredorMenuEditLink, "elredorMenuEditLink");
         this.elredorMenuEditLink.Text = "Edit...";
         // 
         // commandEditLink
         // 
         resources.ApplyResources(this.commandEditLink, "commandEditLink");
         this.commandEditLink.Name = "commandEditLink";
         this.commandEditLink.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandEditLink_Execute);
         this.commandEditLink.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandEditLink_Inquire);
         // 
         // elredorMenuDeleteLink
         // 
         this.elredorMenuDeleteLink.Command = this.commandDeleteLink;
         this.elredorMenuDeleteLink.Name = "elredorMenuDeleteLink";
         resources.ApplyResources(this.elredorMenuDeleteLink, "elredorMenuDeleteLink");
         this.elredorMenuDeleteLink.Text = "Delete";
         // 
         // commandDeleteLink
         // 
         resources.ApplyResources(this.commandDeleteLink, "commandDeleteLink");
         this.commandDeleteLink.Name = "commandDeleteLink";
         this.commandDeleteLink.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandDeleteLink_Execute);
         this.commandDeleteLink.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandDeleteLink_Inquire);
         // 
         // elredorMenuInsertLink
         // 
         this.elredorMenuInsertLink.Command = this.commandInsertHyperlink;
         resources.ApplyResources(this.elredorMenuInsertLink, "elredorMenuInsertLink");
         this.elredorMenuInsertLink.Name = "elredorMenuInsertLink";
         this.elredorMenuInsertLink.Text = "Insert Hyperlink...";
         // 
         // commandInsertHyperlink
         // 
         resources.ApplyResources(this.commandInsertHyperlink, "commandInsertHyperlink");
         this.commandInsertHyperlink.ImageIndex = 15;
         this.commandInsertHyperlink.Name = "commandInsertHyperlink";
         this.commandInsertHyperlink.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandInsertHyperlink_Execute);
         this.commandInsertHyperlink.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandInsertHyperlink_Inquire);
         // 
         // elredorMenuFind
         // 
         this.elredorMenuFind.Command = this.commandFind;
         resources.ApplyResources(this.elredorMenuFind, "elredorMenuFind");
         this.elredorMenuFind.Name = "elredorMenuFind";
         this.elredorMenuFind.Text = "Find...";
         // 
         // elredorMenuReplace
         // 
         this.elredorMenuReplace.Command = this.commandReplace;
         resources.ApplyResources(this.elredorMenuReplace, "elredorMenuReplace");
         this.elredorMenuReplace.Name = "elredorMenuReplace";
         this.elredorMenuReplace.Text = "Replace...";
         // 
         // elredorMenuSeparator2
         // 
         this.elredorMenuSeparator2.Name = "elredorMenuSeparator2";
         resources.ApplyResources(this.elredorMenuSeparator2, "elredorMenuSeparator2");
         // 
         // elredorMenuToolbar
         // 
         this.elredorMenuToolbar.Command = this.commandToolbar;
         this.elredorMenuToolbar.Name = "elredorMenuToolbar";
         resources.ApplyResources(this.elredorMenuToolbar, "elredorMenuToolbar");
         this.elredorMenuToolbar.Text = "Toolbar...";
         // 
         // commandToolbar
         // 
         resources.ApplyResources(this.commandToolbar, "commandToolbar");
         this.commandToolbar.Name = "commandToolbar";
         this.commandToolbar.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandToolbar_Execute);
         this.commandToolbar.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandToolbar_Inquire);
         // 
         // elredorMenuEditWindow
         // 
         this.elredorMenuEditWindow.Command = this.commandEditWindow;
         this.elredorMenuEditWindow.Name = "elredorMenuEditWindow";
         resources.ApplyResources(this.elredorMenuEditWindow, "elredorMenuEditWindow");
         this.elredorMenuEditWindow.Text = "Edit Window...";
         // 
         // commandEditWindow
         // 
         resources.ApplyResources(this.commandEditWindow, "commandEditWindow");
         this.commandEditWindow.Name = "commandEditWindow";
         this.commandEditWindow.Execute += new Weltador.Elredor.Windows.Forms.ElredorCommandExecuteHandler(this.commandEditWindow_Execute);
         this.commandEditWindow.Inquire += new Weltador.Elredor.Windows.Forms.ElredorCommandInquireHandler(this.commandEditWindow_Inquire);
         // 
         // colorDialog1
         // 
         this.colorDialog1.AnyColor = true;
         // 
         // elredorCommandManager
         // 
         this.elredorCommandManager.Commands.Add(this.commandCut);
         this.elredorCommandManager.Commands.Add(this.commandCopy);
         this.elredorCommandManager.Commands.Add(this.commandPaste);
         this.elredorCommandManager.Commands.Add(this.commandPasteUnformatted);
         this.elredorCommandManager.Commands.Add(this.commandSelectAll);
         this.elredorCommandManager.Commands.Add(this.commandFont);
         this.elredorCommandManager.Commands.Add(this.commandBullets);
         this.elredorCommandManager.Commands.Add(this.commandHyperlink);
         this.elredorCommandManager.Commands.Add(this.commandFind);
         this.elredorCommandManager.Commands.Add(this.commandReplace);
         this.elredorCommandManager.Commands.Add(this.commandToolbar);
         this.elredorCommandManager.Commands.Add(this.commandEditWindow);
         this.elredorCommandManager.Commands.Add(this.commandEditLink);
         this.elredorCommandManager.Commands.Add(this.commandDeleteLink);
         this.elredorCommandManager.Commands.Add(this.commandInsertHyperlink);
         this.elredorCommandManager.Commands.Add(this.commandCopyShortCut);
         this.elredorCommandManager.Commands.Add(this.commandComment);
         this.elredorCommandManager.Commands.Add(this.commandEditComment);
         this.elredorCommandManager.Commands.Add(this.commandInsertComment);
         this.elredorCommandManager.Commands.Add(this.commandDeleteComment);
         this.elredorCommandManager.Commands.Add(this.commandDeleteAllComments);
         this.elredorCommandManager.Commands.Add(this.commandBold);
         this.elredorCommandManager.Commands.Add(this.commandCenterAlign);
         this.elredorCommandManager.Commands.Add(this.commandDecrementIndent);
         this.elredorCommandManager.Commands.Add(this.commandFontColor);
         this.elredorCommandManager.Commands.Add(this.commandFormatPainter);
         this.elredorCommandManager.Commands.Add(this.commandHide);
         this.elredorCommandManager.Commands.Add(this.commandHighlight);
         this.elredorCommandManager.Commands.Add(this.commandIncrementIndent);
         this.elredorCommandManager.Commands.Add(this.commandItalic);
         this.elredorCommandManager.Commands.Add(this.commandLeftAlign);
         this.elredorCommandManager.Commands.Add(this.commandRightAlign);
         this.elredorCommandManager.Commands.Add(this.commandStrikeout);
         this.elredorCommandManager.Commands.Add(this.commandUnderline);
         this.elredorCommandManager.Commands.Add(this.commandUnhide);
         this.elredorCommandManager.Commands.Add(this.commandTSBAddHyperlink);
         this.elredorCommandManager.Commands.Add(this.commandTSBFind);
         this.elredorCommandManager.Commands.Add(this.commandTSBReplace);
         this.elredorCommandManager.Commands.Add(this.commandTSBBullets);
         this.elredorCommandManager.ContextMenus.Add(this.contextMenu1);
         this.elredorCommandManager.ImageList = this.imageListObject;
         this.elredorCommandManager.Parent = this;
         // 
         // commandHide
         // 
         resources.ApplyResources(this.commandHide, "commandHide");
         this.commandHide.Name = "commandHide";
         // 
         // commandUnhide
         // 
         resources.ApplyResources(this.commandUnhide, "commandUnhide");
         this.commandUnhide.Name = "commandUnhide";
         // 
         // cbxFontName
         // 
         resources.ApplyResources(this.cbxFontName, "cbxFontName");
         this.cbxFontName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
         this.cbxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbxFontName.DropDownWidth = 150;
         this.cbxFontName.Name = "cbxFontName";
         // 
         // cbxFontSize
         // 
         resources.ApplyResources(this.cbxFontSize, "cbxFontSize");
         this.cbxFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cbxFontSize.DropDownWidth = 50;
         this.cbxFontSize.Items.AddRange(new object[] {
            resources.GetString("cbxFontSize.Items"),
            resources.GetString("cbxFontSize.Items1"),
            resources.GetString("cbxFontSize.Items2"),
            resources.GetString("cbxFontSize.Items3"),
            resources.GetString("cbxFontSize.Items4"),
            resources.GetString("cbxFontSize.Items5"),
            resources.GetString("cbxFontSize.Items6"),
            resources.GetString("cbxFontSize.Items7"),
            resources.GetString("cbxFontSize.Items8"),
            resources.GetString("cbxFontSize.Items9"),
            resources.GetString("cbxFontSize.Items10"),
            resources.GetString("cbxFontSize.Items11"),
            resources.GetString("cbxFontSize.Items12")});
         this.cbxFontSize.Name = "cbxFontSize";
         // 
         // rtbContainerTextbox
         // 
         this.rtbContainerTextbox.Controls.Add(this.richTextBoxObject);
         resources.ApplyResources(this.rtbContainerTextbox, "rtbContainerTextbox");
         this.rtbContainerTextbox.Name = "rtbContainerTextbox";
         this.rtbContainerTextbox.TabStop = false;
         // 
         // contextMenuToMerge
         // 
         this.contextMenuToMerge.Name = "contextMenuToMerge";
         resources.ApplyResources(this.contextMenuToMerge, "contextMenuToMerge");
         // 
         // ElredorRichTextBox
         // 
         this.AllowDrop = true;
         this.Controls.Add(this.cbxFontSize);
         this.Controls.Add(this.cbxFontName);
         this.Controls.Add(this.rtbContainerTextbox);
         this.Controls.Add(this.toolBarObject);
         this.DoubleBuffered = true;
         this.Name = "ElredorRichTextBox";
         resources.ApplyResources(this, "$this");
         this.Load += new System.EventHandler(this.ElredorRichTextBox_Load);
         this.toolBarObject.ResumeLayout(false);
         this.toolBarObject.PerformLayout();
         this.contextMenu1.ResumeLayout(false);
         this.rtbContainerTextbox.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
   }
}
