/*
 * Runs find, replace and replace-all over a RichTextBox the caller passes in, driven by four
 * buttons on a dialog that opens collapsed (Find and Replace rows only) or expanded with the
 * Replace row and the Replace All button. The field lastfoundindex links successive clicks: each
 * search starts just after or before the last match, and each hit or replacement updates it.
 * FindOptions turns the direction radio button and the two check boxes into RichTextBoxFinds flags
 * for every Find call. In a collapsed dialog, the first Replace click only expands the layout, and
 * later clicks replace.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.CommonControls.Properties;

namespace Weltador.Elredor.Windows.Forms
{
   internal partial class FindReplaceDialog : ElredorDialog
   {   
      #region Properties

      public string FindWhat
      {
         get { return textBoxFindWhat.Text; }
      }

      public string ReplaceWith
      {
         get { return textBoxReplaceWith.Text; }
      }

      /// <summary>
      /// Combines one flag per control; for example, Up plus Match case gives Reverse | MatchCase,
      /// and nothing checked gives None.
      /// </summary>
      public RichTextBoxFinds FindOptions
      {
         get
         {
            RichTextBoxFinds options =
               (radioButtonUp.Checked ? RichTextBoxFinds.Reverse : RichTextBoxFinds.None);
            options = options | (checkBoxMatchCase.Checked ? RichTextBoxFinds.MatchCase : RichTextBoxFinds.None);
            options = options | (checkBoxMatchWholeWordOnly.Checked ? RichTextBoxFinds.WholeWord : RichTextBoxFinds.None);
            return options;
         }
      }

      private ElredorRichTextBoxSearchDialogMode _dialogMode;

      public ElredorRichTextBoxSearchDialogMode DialogMode
      {
         get { return _dialogMode; }
         set { _dialogMode = value; }
      }

      #endregion

      /// <summary>
      /// Lets a failed replace search restart from the top once before it reports that nothing is
      /// left.
      /// </summary>
      private bool doRepeatSearchFromTop = true;
      /// <summary>
      /// Holds the start of the current match, or -1 when there is none, so that a downward search
      /// begins at 0.
      /// </summary>
      private int lastfoundindex = -1;

      /// <summary>
      /// Appended to the Replace caption while the dialog is collapsed, and cut off again when it
      /// expands.
      /// </summary>
      private readonly String EXPAND_SIGN = " >>";

      #region Constructors

      private FindReplaceDialog(IElredorExplorer explorer)
         : base(explorer)
      {
         InitializeComponent();
      }

      #endregion

      internal FindReplaceDialog(RichTextBox rtb, ElredorRichTextBoxSearchDialogMode dlgMode, IElredorExplorer explorer)
         : base(explorer)
      {
         InitializeComponent();
         this.rtb = rtb;
         this.DialogMode = dlgMode;
         // Find and FindOnly both open collapsed. FindOnly also hides the Replace button, so that
         // dialog can never expand. Any other mode opens expanded.
         if (DialogMode == ElredorRichTextBoxSearchDialogMode.Find)
         {
            isReplaceMode = false;
         }
         else if (DialogMode == ElredorRichTextBoxSearchDialogMode.FindOnly)
         {
            isReplaceMode = false;
            buttonReplace.Visible = false;
         }
         else
            isReplaceMode = true;
         if (!isReplaceMode)
         {
            elredorPanelReplace.Visible = false;
            elredorPanelReplaceAllButton.Visible = false;
            // Saves the designed height so that buttonReplace_Click can restore it on expansion.
            oldClientHeight = this.ClientSize.Height;
            // Shrinks the dialog to the Find and Options panels, then stacks the option and button
            // panels directly under each other.
            this.ClientSize = new Size(ClientSize.Width, elredorPanelFind.Height + elredorPanelOptions.Height);
            elredorPanelOptions.Top = elredorPanelFind.Top + elredorPanelFind.Height;
            elredorPanelReplaceButton.Top = elredorPanelFindButton.Top + elredorPanelFindButton.Height;
            elredorPanelCloseButton.Top = elredorPanelFindButton.Top + elredorPanelFindButton.Height + elredorPanelReplaceButton.Height;
            buttonReplace.Text = buttonReplace.Text + EXPAND_SIGN;
         }
         if (rtb.SelectionLength > 0)
         {
            textBoxFindWhat.Text = rtb.SelectedText;
            // Makes the next downward search start after the preselected text rather than match it
            // again.
            this.lastfoundindex = rtb.SelectionStart;
         }
         textBoxFindWhat.Focus();
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            // The container holds designer components such as the image list.
            if (components != null)
               components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Event Handling Methods

      private void buttonReplace_Click(object sender, EventArgs e)
      {
         // Collapsed mode: this click only expands the dialog and restacks the panels under the
         // Replace row; no text is replaced.
         if (!isReplaceMode)
         {
            isReplaceMode = true;
            string txtButton = buttonReplace.Text;
            txtButton = txtButton.Substring(0, txtButton.IndexOf(EXPAND_SIGN));
            buttonReplace.Text = txtButton;

            this.ClientSize = new Size(ClientSize.Width, oldClientHeight);
            elredorPanelReplace.Visible = true;
            elredorPanelReplace.Top = elredorPanelFind.Top + elredorPanelFind.Height;
            elredorPanelOptions.Top = elredorPanelReplace.Top + elredorPanelReplace.Height;
            elredorPanelReplaceButton.Top = elredorPanelFindButton.Top + elredorPanelFindButton.Height;
            elredorPanelReplaceAllButton.Visible = true;
            elredorPanelReplaceAllButton.Top = elredorPanelReplaceButton.Top + elredorPanelReplaceButton.Height;
            buttonReplaceAll.Visible = true;
            elredorPanelCloseButton.Top = elredorPanelReplaceAllButton.Top + elredorPanelReplaceAllButton.Height;            
         }
         else
         {
            int newTextLength = ReplaceWith.Length;
            int oldTextLength = FindWhat.Length;
            // When the selection already holds the search text, for example after Find Next, it is
            // replaced in place without a new search.
            if ((rtb.SelectionLength > 0) && rtb.SelectedText.Equals(FindWhat))
            {
               lastfoundindex = rtb.SelectionStart;
               rtb.SelectedText = ReplaceWith;
               rtb.Select(lastfoundindex, newTextLength);
            }
            else if (FindWhat.Length > 0)
            {
               int start = 0;
               int length = 1;
               if (radioButtonUp.Checked)
               {
                  start = 0;
                  // Find's third argument is the end position; with lastfoundindex 10 an upward
                  // search covers 0 to 9, and -1 searches to the end of the text.
                  length = (lastfoundindex > 0 ? (lastfoundindex - 1) : -1);
               }
               else
               {
                  // Min keeps the start inside the text; with lastfoundindex 10 the search runs
                  // from 11 to the end.
                  start = Math.Min(lastfoundindex + 1, rtb.TextLength);
                  length = -1;
               }
               int index = rtb.Find(FindWhat, start,
                  length, FindOptions);
               if (index < 0)
               {
                  // The first miss after a match sets lastfoundindex to 0 so the next click
                  // searches again from the top; a second miss shows the message and resets both
                  // fields.
                  if ((lastfoundindex > 0) && (doRepeatSearchFromTop))
                  {
                     lastfoundindex = 0;
                     doRepeatSearchFromTop = false;
                  }
                  else
                  {
                     doRepeatSearchFromTop = true;
                     lastfoundindex = -1;
                     ElredorMessageBox.Show(String.Format(Resources.NoMoreOccurrencesToReplace, FindWhat),
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                  }
               }
               else
               {
                  lastfoundindex = index;
                  rtb.Select(index, oldTextLength);
                  rtb.SelectedText = ReplaceWith;
                  // Selects the inserted text so the user sees what changed.
                  rtb.Select(index, newTextLength);
                  rtb.Select(index, newTextLength);
               }
            }
         }
      }

      private void buttonFindNext_Click(object sender, EventArgs e)
      {
         int start = 0;
         int length = -1;
         // Uses the same range rules as buttonReplace_Click: upward from 0 to just before the last
         // match, downward from just after it to the end.
         if (radioButtonUp.Checked)
         {
            start = 0;
            length = (lastfoundindex > 0 ? (lastfoundindex - 1) : -1);
         }
         else
         {
            start = Math.Min(lastfoundindex + 1, rtb.TextLength);
            length = -1;
         }
         int index = rtb.Find(FindWhat, start,
            length, FindOptions);
         if (index < 0)
         {
            ElredorMessageBox.Show(Resources.FinishedSearching, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Resetting to -1 makes the next downward click start again at position 0.
            lastfoundindex = -1;
         }
         else
         {
            lastfoundindex = index;
            // The match is selected (Mono's RichTextBox.Find does not select it, as Windows' does).
            rtb.Select(index, FindWhat.Length);
         }
      }

      private void buttonReplaceAll_Click(object sender, EventArgs e)
      {
         if (FindWhat.Length > 0)
         {            
            int newTextLength = ReplaceWith.Length;
            int oldTextLength = FindWhat.Length;
            // The first lookup covers the whole text in the chosen direction, with no regard to
            // lastfoundindex.
            int index = rtb.Find(FindWhat, FindOptions);

            if (index < 0)
            {
               ElredorMessageBox.Show(Resources.FinishedSearching, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Loops while a match fits inside the current text; the text length changes on
                // each pass whenever the two strings differ in length.
                while ( index >= 0 && index <= rtb.TextLength - oldTextLength )
               {
                  rtb.Select(index, oldTextLength);
                  rtb.SelectedText = ReplaceWith;
                  // Resumes after the inserted text, so a replacement that contains the search
                  // text is not matched again. For example, replacing "a" with "aa" at 3 resumes
                  // at 5. An upward search resumes before the replaced position.
                  index = radioButtonUp.Checked
                     ? (index > 0 ? rtb.Find(FindWhat, 0, index, FindOptions) : -1)
                     : rtb.Find(FindWhat, index + newTextLength, FindOptions);
                  // The completion message is shown only after at least one replacement, once no
                  // further match is found.
                  if (index < 0)
                  {
                     String message = String.Format(Resources.ReplacedAllOccurrences, FindWhat, ReplaceWith);
                     ElredorMessageBox.Show(message, MessageBoxButtons.OK, MessageBoxIcon.Information);
                  }
               }               
            }
            // Clears the selection left by the last replacement.
            rtb.SelectionLength = 0;
         }
      }

      private void buttonClose_Click(object sender, EventArgs e)
      {
         // Escape reaches this too, since buttonClose is the dialog's CancelButton; clearing the
         // length leaves no match selected in the editor.
         rtb.SelectionLength = 0;
         Close();
      }

      #endregion
   }
}
