/*
 * A text box for one or more references, entered as text separated by ';'. Each entry is resolved
 * through a list-of-values provider and redrawn in the valid, invalid or normal font and colour.
 * Typed text goes from richTextBox1 through UpdateReferentRecords into referentRecords, then
 * FindMatches queries LovProvider for every Unknown or Invalid entry, and ShowFromReferentRecords
 * rewrites the text from the records. The flags ignoreTextChange, ignoreValidateEvent and dirty
 * keep these programmatic rewrites from being treated as typing or from validating again.
 * Most-recently-used suggestions run from TextChanged through CheckMruDisplay to ActivateMruList,
 * and a chosen suggestion is applied through ShowSelectedMruItem, MruSetSelectedText and
 * SetMruValue. The nested RichTextBoxEX supplies the copy and paste menu and raises PasteData,
 * which starts validation.
 */
namespace Weltador.Elredor.Windows.Forms
{
   using System;
   using System.Collections.Generic;
   using System.Collections.Specialized;
   using System.ComponentModel;
   using System.Drawing;
   using System.Reflection;
   using System.Resources;
   using System.Text;
   using System.Windows.Forms;

   using Weltador.Elredor.Core;
   using Weltador.Elredor.ThemeManager;
   using Weltador.Elredor.Data;
   using Weltador.Elredor.Explorer.Interfaces;
   using Weltador.Elredor.Windows.Forms.CommandUIProvider;
   using Weltador.Elredor.AccessProvider;
   using Weltador.Elredor.Windows.Forms.Interfaces;
   using Weltador.Elredor.Windows.Forms.CommonControls.Properties;

   /// <summary>
   /// Summary description for ElredorReferenceCollectionBox.
   /// </summary>
   [ToolboxItem(true)]
   public class ElredorReferenceCollectionBox : ElredorReferenceBoxBase, IElredorThemeable, IElredorSupportMRUList
   {
      #region Private Fields

      /// <summary>
      /// Separates entries in the text. Parsing splits on it, GetSelectedText and
      /// ExtractStringEntry scan for it, and ShowFromReferentRecords writes it as "; " between
      /// entries.
      /// </summary>
      private const char seperatorChar = ';';

      private System.ComponentModel.IContainer components;
      /// <summary>
      /// The list-of-values button. It sits inside panel1, and a click on it (or F8) goes to
      /// OnLovButtonClick.
      /// </summary>
      private ElredorLovButton pictureBox1;
      /// <summary>
      /// The editing surface. The text, the caret, the selection and the per-entry fonts and
      /// colours all live here; most methods read and move its SelectionStart to find entries.
      /// </summary>
      private RichTextBoxEX richTextBox1;
      /// <summary>
      /// A multiline TextBox used as the frame. It hosts richTextBox1 and panel1, supplies the
      /// BorderStyle, and its Bottom anchors the suggestion list.
      /// </summary>
      private System.Windows.Forms.TextBox textBox1;
      private ToolTip toolTip1;
      private const int textboxSpacer = 4;
      /// <summary>
      /// Used as the LOV button's maximum height and as textBox1's initial location.
      /// </summary>
      private const int LovButtonHeight = 17;

      /// <summary>
      /// When false, only one entry is parsed from the whole text and SetFormattedString clears
      /// earlier records before adding.
      /// </summary>
      private bool multiSelect = true;
      private bool useThemes = true;
      /// <summary>
      /// Height of the last rendered LOV image. The starting value of -1 makes the first
      /// LovButtonImage call render.
      /// </summary>
      private int prevHeight = -1;
      /// <summary>
      /// Undo history. TextChanged pushes the current referentRecords on each user edit and Ctrl+Z
      /// pops one back; the constructor supplies the equality test the stack uses.
      /// </summary>
      private BoundedStack stateHistory = new BoundedStack();
      /// <summary>
      /// The parsed entries, in text order. UpdateReferentRecords and Ctrl+Z replace this object
      /// instead of editing it, so a collection obtained earlier through Referents is not the one
      /// the control uses afterwards.
      /// </summary>
      internal ReferentRecordCollection referentRecords;
      /// <summary>
      /// Request to show the suggestion list. It is set by CheckMruDisplay, MruProcessingOnKeyDown
      /// or a Delete in ProcessDialogKey, and it is consumed and cleared at the end of
      /// CheckMruDisplay.
      /// </summary>
      private bool activateMru;
      /// <summary>
      /// Set on mouse-down of the LOV button when the control is editable; the click handler opens
      /// the dialog only when it is set.
      /// </summary>
      private bool clickLaunchLOV;
      /// <summary>
      /// Set by any user or programmatic text change. ValidateText without a dialog runs only while
      /// it is set, and clears it.
      /// </summary>
      private bool dirty;
      /// <summary>
      /// While set, TextChanged skips the dirty flag, the undo push and the suggestion check. It is
      /// set around every rewrite the control makes itself.
      /// </summary>
      private bool ignoreTextChange;
      /// <summary>
      /// While set, ValidateText does nothing. The LOV dialog, suggestion selection and validation
      /// itself set it so that focus or text events fired meanwhile do not start a second pass.
      /// </summary>
      private bool ignoreValidateEvent;
      /// <summary>
      /// Set in key-down when Backspace or Delete removed, or may have removed, whole entries. The
      /// next key-up re-parses the text, redraws and raises the referent-changed event.
      /// </summary>
      private bool updateOnKeyUp;
      /// <summary>
      /// While set, MruItemSelected is ignored. It covers Delete processing and Ctrl+K, where the
      /// text is rewritten under the list.
      /// </summary>
      private bool ignoreMRU;
      /// <summary>
      /// The last valid entry clicked; NavigateTo reads its data row's primary key.
      /// </summary>
      private ReferentRecord selectedReferent;
      private System.Drawing.Bitmap lovImage;
      /// <summary>
      /// Guard for OnLovButtonClick. A call made while it is set clears it and returns without
      /// opening the dialog.
      /// </summary>
      private bool lovButtonOnceClicked;
      private Panel panel1;
      private ElredorCommandManager commandManager;

      /// <summary>
      /// Colours to restore when ReadOnly is turned off; the read-only branch writes fixed colours
      /// into base instead.
      /// </summary>
      private Color enabledBackColor = Color.Empty;
      private Color enabledValidColor = Color.Empty;
      /// <summary>
      /// Text as of the last key-up or validation. CheckMruDisplay returns early when the current
      /// non-empty text still equals it.
      /// </summary>
      private string oldText = string.Empty;
      private ElredorMruList mruList;
      private IElredorUserProfileMru mruObject;
      private UserProfileMruType mruBehaviour;
      private string mruGlobalTerm;
      /// <summary>
      /// Suggestions from MruObject, sorted by text. CheckMruDisplay compares them index by index
      /// with mruList's entries, so both must be in the same order.
      /// </summary>
      private List<ElredorMruSuggestion> mruArray;
      private ElredorMruActivationType mru;
      /// <summary>
      /// Maps each navigation menu item, used as the key, to its ElredorUrlAddress. It is cleared
      /// and rebuilt on every mouse-down in the text.
      /// </summary>
      private System.Collections.Specialized.HybridDictionary contextMenuMapper = new System.Collections.Specialized.HybridDictionary();

      #endregion
      #region Event Declaration
      /// <summary>
      /// On a read-only control the setter stores Disabled whatever value is given. The ReadOnly
      /// setter does not touch this field, so turning ReadOnly on later keeps the stored value.
      /// </summary>
      [DefaultValue(ElredorMruActivationType.Enabled), Category("MostRecentlyUsed"), Description("indicate whether Mru list should be used or not")]
      public ElredorMruActivationType Mru
      {
         get
         {

            return this.mru;

         }
         set
         {
            if (this.ReadOnly)
            {
               this.mru = ElredorMruActivationType.Disabled;
               return;
            }

            this.mru = value;
         }
      }
      /// <summary>
      /// The setter ignores the value while Mru is Disabled, so Mru has to be enabled before this
      /// is assigned.
      /// </summary>
      [DefaultValue(UserProfileMruType.Local), Category("MostRecentlyUsed")]
      public UserProfileMruType MruBehaviour
      {
         get
         {
            return this.mruBehaviour;
         }
         set
         {
            if (Mru != ElredorMruActivationType.Disabled)
            {
               this.mruBehaviour = value;
            }
         }
      }
      /// <summary>
      /// The setter reads mruBehaviour, so MruBehaviour must be assigned before this property or
      /// the term is stored as null.
      /// </summary>
      [DefaultValue(null), Category("MostRecentlyUsed")]
      public string MruGlobalTerm
      {
         get
         {
            return this.mruGlobalTerm;
         }
         set
         {
            // A global term is kept only for Global behaviour. Any other behaviour stores null.
            if (this.mruBehaviour == UserProfileMruType.Global)
            {
               this.mruGlobalTerm = value;
            }
            else
            {
               this.mruGlobalTerm = null;
            }
         }
      }
      /// <summary>
      /// Write-once: after a non-null object is stored, later assignments, including null, are
      /// ignored. Every suggestion path checks it for null before use.
      /// </summary>
      [DefaultValue(null), Category("MostRecentlyUsed"), Browsable(false), UserProfilePersistent(UserProfileAttributeType.Default)]
      public IElredorUserProfileMru MruObject
      {
         get
         {
            return this.mruObject;
         }
         set
         {
            if (this.mruObject == null)
            {
               this.mruObject = value;
            }
         }
      }
      [Browsable(false), Category("MostRecentlyUsed")]
      public bool MruListDroppedDown
      {
         get
         {
            return this.mruList.Active;
         }
      }
      /// <summary>
      /// Finds the explorer from the top-level control, or from the owner of a classic ElredorForm,
      /// and returns its application's AutoCompleteEnabled. It returns false when neither lookup
      /// finds an explorer with an application, and every suggestion path checks it first.
      /// </summary>
      private bool ApplicationMruEnabled
      {
         get
         {
            IElredorExplorer elredorExplorer = null;

            IElredorExplorerForm megaElredorForm = this.TopLevelControl as IElredorExplorerForm;
            if (megaElredorForm != null)
            {
               elredorExplorer = megaElredorForm.Explorer;
            }
            else
            {
               ElredorForm classicElredorForm = this.TopLevelControl as ElredorForm;
               if (classicElredorForm != null && classicElredorForm.Owner != null)
               {
                  megaElredorForm = classicElredorForm.Owner as IElredorExplorerForm;
                  if (megaElredorForm != null)
                  {
                     elredorExplorer = megaElredorForm.Explorer;
                  }
               }
            }
            if (elredorExplorer == null || elredorExplorer.Application == null)
            {
               return false;
            }
            else
            {
               return elredorExplorer.Application.AutoCompleteEnabled;
            }
         }
      }
      /// <summary>
      /// A value of -1 is ignored, which leaves the current selection unchanged.
      /// </summary>
      [DefaultValue(0), Browsable(false)]
      public int SelectionLength
      {
         get
         {
            return this.richTextBox1.SelectionLength;
         }
         set
         {
            if (value != -1)
            {
               this.richTextBox1.SelectionLength = value;
            }
         }
      }
      /// <summary>
      /// As with SelectionLength, -1 leaves the caret where it is.
      /// </summary>
      [DefaultValue(0), Browsable(false)]
      public int SelectionStart
      {
         get
         {
            return this.richTextBox1.SelectionStart;
         }
         set
         {
            if (value != -1)
            {
               this.richTextBox1.SelectionStart = value;
            }
         }
      }
      /// <summary>
      /// Forwarded to textBox1, the visible frame. BorderStyleChanged is raised only when the value
      /// actually differs.
      /// </summary>
      [DefaultValue(2), Category("Appearance")]
      public BorderStyle BorderStyle
      {
         get
         {
            return this.textBox1.BorderStyle;
         }
         set
         {
            if (this.textBox1.BorderStyle != value)
            {
               this.textBox1.BorderStyle = value;
               this.OnBorderStyleChanged(EventArgs.Empty);
            }
         }
      }
      public event EventHandler BorderStyleChanged;
      /// <summary>
      /// Returns the internal collection itself, cast to the data-row collection type, so editing
      /// it edits the control's records.
      /// </summary>
      [Browsable(false)]
      public ElredorDataRowCollection Referents
      {
         get
         {
            return (ElredorDataRowCollection)this.referentRecords; // a DataRowCollection
         }
      }
      [DefaultValue(true)]
      public virtual bool MultiLine
      {
         get
         {
            return this.richTextBox1.Multiline;
         }
         set
         {
            this.richTextBox1.Multiline = value;
         }
      }
      /// <summary>
      /// Also switches richTextBox1's Multiline, so whichever of MultiLine and MultiSelect is
      /// assigned last decides line wrapping.
      /// </summary>
      public bool MultiSelect
      {
         get
         {
            return this.multiSelect;
         }
         set
         {
            this.multiSelect = value;
            if (this.multiSelect)
            {
               richTextBox1.Multiline = true;
            }
            else
            {
               richTextBox1.Multiline = false;
            }
         }
      }
      /// <summary>
      /// Always reads false. Assigning true opens the LOV dialog at once with the list populated.
      /// </summary>
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
      protected bool ShowDropDown
      {
         get
         {
            return false;
         }
         set
         {
            if (value)
            {
               this.OnLovButtonClick(true);
            }
         }
      }
      [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
      protected bool IgnoreValidateEvent
      {
         get
         {
            return ignoreValidateEvent;
         }
         set
         {
            ignoreValidateEvent = value;
         }
      }
      private ReferentRecordCollection ReferentRecords
      {
         get
         {
            return this.referentRecords;
         }
      }

      #endregion

      #region Constructors and Destructors

      /// <summary>
      /// richTextBox1 is created here, before InitializeComponent, because InitializeComponent
      /// configures and docks it but does not create it, and because it needs the command manager
      /// for its copy and paste commands.
      /// </summary>
      public ElredorReferenceCollectionBox()
         : base()
      {
         // The colours are captured before InitializeComponent; its BackColor assignment then
         // passes through the overridden setter, which updates enabledBackColor again.
         this.enabledBackColor = this.BackColor;
         this.enabledValidColor = this.ValidFontColor;
         this.components = new System.ComponentModel.Container();
         this.commandManager = new ElredorCommandManager(this.components);

         this.richTextBox1 = new RichTextBoxEX(this.commandManager);

         InitializeComponent();

         // Replaces the literal tooltip set in InitializeComponent with the resource text.
         this.toolTip1.SetToolTip(this.pictureBox1, Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.LOVToolTipToListValues);
         this.referentRecords = new ReferentRecordCollection();

         // The suggestion list is a child control that stays hidden until its Active is set; its
         // selection event leads to ShowSelectedMruItem.
         this.mruList = new ElredorMruList();
         this.Controls.Add(this.mruList);
         this.mruList.MruItemSelected += new EventHandler(MruList_MruItemSelected);

         this.stateHistory.IsEqual = new BoundedStack.IsEqualDelegate(ReferentRecordCollection.IsEqual);

         this.richTextBox1.Location = new Point(2, 1);
         this.pictureBox1.OwnerControls = new Control[] { this.richTextBox1 };
      }

      /// <summary>
      /// Releases the rich text box, the components container with the tooltip, and the cached LOV
      /// image.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            if (richTextBox1 != null && !richTextBox1.IsDisposed)
            {
               this.richTextBox1.Dispose();
            }
            if (components != null)
            {
               this.components.Dispose();
            }

            if (lovImage != null)
            {
               this.lovImage.Dispose();
            }
         }

         base.Dispose(disposing);
      }

      #endregion

      #region Public Methods

      /// <summary>
      /// populateOnStartup false runs the provider's condition dialog before the list, as
      /// Shift+click or Shift+F8 do.
      /// </summary>
      public void DisplayLov(bool populateOnStartup)
      {
         this.OnLovButtonClick(populateOnStartup);
      }

      /// <summary>
      /// Validates the trimmed text under a wait cursor, which the finally block restores even if
      /// lookup throws. With showLovDialog false, nothing runs unless the text is dirty.
      /// </summary>
      public void ValidateText(bool showLovDialog)
      {
         Cursor oldCursor = Cursor.Current;
         Cursor.Current = Cursors.WaitCursor;
         try
         {
            this.ValidateText(this.richTextBox1.Text.Trim(), showLovDialog);
         }
         finally
         {
            Cursor.Current = oldCursor;
         }
      }

      /// <summary>
      /// Passes true, so validation runs even when the text is not dirty and ambiguous entries open
      /// the dialog.
      /// </summary>
      public void ValidateText()
      {
         this.ValidateText(true);
      }

      #endregion

      #region Protected Methods

      /// <summary>
      /// Formats the row with FormatString, or with a primary-key pattern when FormatString is
      /// empty or names only null columns; see BuildFormatString.
      /// </summary>
      protected string GetFormattedStringForRow(ElredorDataRow row)
      {
         return row.Format(this.BuildFormatString(row, this.FormatString));
      }

      protected void SelectAll()
      {
         this.richTextBox1.SelectAll();
      }

      /// <summary>
      /// Keeps the LOV button a DPI-scaled margin shorter than the control.
      /// </summary>
      protected void ResetMaximumHeight()
      {
         this.pictureBox1.MaximumHeight = this.Height - DPIValue.S3;
      }

      /// <summary>
      /// Marks every record Unknown, then validates. UpdateReferentRecords reuses matching record
      /// objects, so the Unknown state survives re-parsing and FindMatches looks each entry up
      /// again.
      /// </summary>
      protected void Revalidate()
      {
         for (int i = 0; i < this.referentRecords.Count; i++)
         {
            this.referentRecords[i].State = ValidState.Unknown;
         }

         this.ValidateText();
      }

      /// <summary>
      /// Rebuilds the whole text from referentRecords. Each piece is appended by setting the
      /// selection font and colour and then SelectedText at the caret. For records A (Valid) and B
      /// (Invalid) the text becomes "A; B", with A in the valid font and colour, B in the invalid
      /// ones and "; " in the normal font. A record with any other state adds only its separator.
      /// </summary>
      protected void ShowFromReferentRecords()
      {
         // Stops these writes from marking the text dirty, pushing undo states or triggering
         // suggestions.
         this.ignoreTextChange = true;

         bool first = true;

         this.richTextBox1.Clear();

         for (int i = 0; i < this.referentRecords.Count; i++)
         {
            ReferentRecord rec = this.referentRecords[i];
            if (!first)
            {
               this.richTextBox1.SelectionFont = this.Font;
               this.richTextBox1.SelectionColor = this.FontColor;
               this.richTextBox1.SelectedText = "; ";
            }


            if (rec.State == ValidState.Valid)
            {
               // Show text for valid referents in blue
               this.richTextBox1.SelectionFont = this.ValidFont;

               this.richTextBox1.SelectionColor = this.ValidFontColor;

               // 137873: In UIV10 ValidFontColor is not applying the correct theme applied color when disabled.
               // Solution : Check theme and enable and change colour accordingly.
               if (ElredorThemeManager.IsDarkTheme && !this.Enabled)
               {
                  this.richTextBox1.SelectionColor = ElredorThemedStyles.Common.Disabled;
               }

               this.richTextBox1.SelectedText = rec.DisplayName;
            }
            else if (rec.State == ValidState.Invalid)
            {
               // Show text for invalid referents in red
               this.richTextBox1.SelectionFont = this.InvalidFont;
               this.richTextBox1.SelectionColor = this.InvalidFontColor;
               this.richTextBox1.SelectedText = rec.DisplayName;
            }
            else if (rec.State == ValidState.Unknown)
            {
               // Show other referents in black  Unknown = 0
               this.richTextBox1.SelectionFont = this.Font;
               this.richTextBox1.SelectionColor = this.FontColor;
               this.richTextBox1.SelectedText = rec.DisplayName;
            }
            first = false;
         }

         // Leaves the caret with the normal font so the next typed character does not take the
         // last entry's style.
         this.richTextBox1.SelectionFont = this.Font;
         this.richTextBox1.SelectionColor = this.FontColor;
         this.ignoreTextChange = false;
      }

      protected void ClearReferents()
      {
         this.referentRecords.Clear();
         this.ShowFromReferentRecords();
      }

      #endregion

      #region Helper Methods

      /// <summary>
      /// Renders the LOV button into a bitmap of the requested height less 3 (height 20 gives 17;
      /// heights of 3 or less are used as given). The button is resized only for painting and then
      /// put back to its old height. The bitmap is kept in lovImage and returned.
      /// </summary>
      [EditorBrowsable(EditorBrowsableState.Never)]
      protected System.Drawing.Image LovButtonImage(int height)
      {
         int fixedHeight = height > 3 ? height - 3 : height;
         if (prevHeight != fixedHeight)
         {
            int oldHeight = this.pictureBox1.Height;
            this.pictureBox1.Height = fixedHeight;
            this.lovImage = new System.Drawing.Bitmap(this.pictureBox1.Width, fixedHeight);
            Graphics g = Graphics.FromImage(this.lovImage);
            Rectangle rect = new Rectangle(0, 0, this.lovImage.Width, this.lovImage.Height);
            this.pictureBox1.PaintButton(g, rect);
            this.pictureBox1.Height = oldHeight;
            prevHeight = height;
         }
         return this.lovImage;
      }

      /// <summary>
      /// Joins the primary-key columns as placeholders separated by '-': keys COMPANY and ID give
      /// "&lt;%COMPANY%&gt;-&lt;%ID%&gt;". With no primary key, the first column alone is used. It
      /// throws if the row has no columns.
      /// </summary>
      private string BuildFormatString(ElredorDataRow dataRow)
      {
         StringBuilder formatString = new StringBuilder();
         foreach (ElredorDataColumn col in dataRow.Columns.PrimaryKey)
         {
            if (formatString.Length > 0)
            {
               formatString.Append('-');
            }

            formatString.Append("<%" + col.Name + "%>");
         }

         if (formatString.Length == 0)
         {
            formatString.Append("<%");
            formatString.Append(dataRow.Columns[0].Name);
            formatString.Append("%>");
         }

         return formatString.ToString();
      }

      /// <summary>
      /// Uses the given format unless it is empty or every column it names is null. It then falls
      /// back to the key pattern, and returns "" if those columns are all null too, which formats
      /// the row as an empty name.
      /// </summary>
      private string BuildFormatString(ElredorDataRow dataRow, string formatString)
      {
         if (ElredorString.IsEmpty(formatString) || this.AllFormatStringColumnsNull(dataRow, formatString))
         {
            string buildFormatString = this.BuildFormatString(dataRow);
            return this.AllFormatStringColumnsNull(dataRow, buildFormatString) ? "" : buildFormatString;
         }
         else
         {
            return formatString.Trim();
         }
      }

      /// <summary>
      /// Finds the entry around the caret. end is the next ';' at or after the caret, or the text
      /// end; start is one past the previous ';' before the caret, with spaces and further
      /// separators skipped, or 0. For "AB; CD; EF" with the caret at 5: end is 6, the reverse
      /// search finds ';' at 2, start becomes 3 and then 4 after the space, and the result is "CD".
      /// </summary>
      private string GetSelectedText(out int start, out int end)
      {
         start = 0;
         end = 0;

         end = this.richTextBox1.Text.IndexOf(seperatorChar, this.richTextBox1.SelectionStart);
         if (end == -1)
         {
            end = this.richTextBox1.TextLength;
         }

         // The reverse search covers only the characters before the caret, so a ';' right at the
         // caret belongs to the current entry's end, not its start.
         start = this.richTextBox1.Find(seperatorChar.ToString(), 0, this.richTextBox1.SelectionStart, RichTextBoxFinds.Reverse | RichTextBoxFinds.NoHighlight);
         if (start == -1)
         {
            start = 0;
         }
         else
         {
            start++;
            // Skips the spaces and any repeated separators after the found ';'. The start < end
            // test stops both skips at the entry end.
            while ((start < end) && ((this.richTextBox1.Text[start] == ' ') || (this.richTextBox1.Text[start] == seperatorChar)))
            {
               start++;
            }
         }

         // A caret sitting just after separators can leave start at or past end; the result is
         // then empty.
         if (0 < end - start)
         {
            return this.richTextBox1.Text.Substring(start, end - start).Trim();
         }
         else
         {
            return string.Empty;
         }
      }

      // Check if a displayable record is valid, unknown or invalid
      private ValidState CheckValidState(string displayString)
      {
         ReferentRecord rec = this.ReferentRecords.Find(displayString);
         if (rec == null)
         {
            return ValidState.Unknown;
         }
         else
         {
            return rec.State;
         }
      }

      // Check that LOV and macro members are initialized
      private void CheckActivityMemberVariables()
      {
         if (ElredorString.IsEmpty(this.ListCommand))
         {
            throw new ElredorSystemException("List command not set");
         }
      }

      /// <summary>
      /// Empty names are dropped, so "A;;B" yields two records. A name that matches an existing
      /// record reuses that object, keeping its state and data row, so entries validated earlier
      /// stay Valid after re-parsing.
      /// </summary>
      private void CreateAndAddRecord(string recordName, ReferentRecordCollection recordList)
      {
         if (!ElredorString.IsEmpty(recordName))
         {
            ReferentRecord rec = this.ReferentRecords.Find(recordName);
            if (rec != null)
            {
               recordList.Add(rec);
            }
            else
            {
               recordList.Add(new ReferentRecord(recordName, ValidState.Unknown, null));
            }
         }
      }

      /// <summary>
      /// Looks up every Unknown or Invalid record. For each one it builds a condition from the
      /// display name, initializes the provider, lets subclasses adjust the condition and client
      /// search, and asks the provider for matches. One match makes the record Valid with the
      /// formatted row name. No match makes it Invalid. Several matches (after the dialog, if
      /// shown) replace the record with one new Valid record per selected row, appended at the end.
      /// The text is redrawn after each record.
      /// </summary>
      private void FindMatches(bool showLovDialog)
      {
         // Stops without touching any record if the provider cannot be initialized.
         if (this.LovProvider == null)
         {
            if (!this.LovInit())
            {
               return;
            }
         }

         MethodInfo md = this.GetMethodInfoFromActivityHandler(this.ListCommand, this.ActivityHandler);

         for (int i = 0; i < this.referentRecords.Count; i++)
         {
            ReferentRecord rec = this.referentRecords[i];
            if (rec.State == ValidState.Unknown || rec.State == ValidState.Invalid)
            {
               // Validate this record
               ElredorDataRow createdRow = this.BuildCondition(md, rec.DisplayName, showLovDialog);

               this.LovProvider.Initialize(this, this.Explorer.Explorer, this.ActivityHandler, this.RefColumn, this.Cached, createdRow);
               this.OnModifyLovCondition(createdRow);

               ElredorClientSearch lovClientSearch = new ElredorClientSearch();
               lovClientSearch.Condition = createdRow.GetCondition();
               this.OnModifyLovClientSearch(lovClientSearch);

               this.LovProvider.MultiSelect = this.MultiSelect;

               // The count decides the branch below. When several rows match and showLovDialog is
               // false, the count stays as found and the provider's current selection is used.
               int count = this.LovProvider.FindMatch(rec.DisplayName);
               if (count > 1)
               {
                  if (showLovDialog)
                  {
                     // Cancelling the dialog sets the count to 0, so the entry is marked Invalid.
                     if (this.LovManager.ShowDialog(this.LovProvider))
                     {
                        count = this.LovProvider.SelectedRows.Count;
                     }
                     else
                     {
                        count = 0;
                     }
                  }
               }

               if (count > 0)
               {
                  // One or more match
                  ElredorDataRowCollection selectedRows = this.LovProvider.SelectedRows;
                  this.OnLovReferentChanged();

                  if (selectedRows.Count == 1)
                  {
                     // One match
                     rec.DataRow = selectedRows[0];
                     rec.State = ValidState.Valid;
                     // The record's name is replaced by the formatted row, so typed "abc" may be
                     // shown as the row's key pattern afterwards.
                     rec.DisplayName = this.GetFormattedStringForRow(rec.DataRow);                     

                     // store the last record for MRU
                     this.AddMruValue(rec.DisplayName, rec.DataRow);
                  }
                  else
                  {
                     // Multiple matches
                     if (this.referentRecords.Count >= 1)
                     {
                        // if this is a loop validation on the ; delimited string from a paste, 
                        // then ignore the record already tagged for use in macroregistry code
                        this.referentRecords.RemoveAt(i);
                        // Keeps the loop on the right record after the removal. With [X, Y, Z] and
                        // Y ambiguous at i = 1, RemoveAt leaves [X, Z], i drops to 0, and the
                        // loop's i++ visits Z next. When the removed record was last, i is left
                        // alone and the loop ends.
                        if (this.referentRecords.Count >= i + 1)
                        {
                           i--;
                        }
                     }

                     // Appends the selected rows as new Valid records, which this loop then passes
                     // over; in single-select mode it clears the collection first.
                     this.SetFormattedString(selectedRows);

                     rec.State = ValidState.Valid;
                  }
               }
               else
               {
                  // No match
                  rec.State = ValidState.Invalid;
               }

               // Redraw records after each record has been validated, just in case the validation process is slow.
               this.ShowFromReferentRecords();
            }
         }
      }

      /// <summary>
      /// Called on mouse-up: when the entry under the caret is Valid, the whole entry is selected
      /// as a unit; unresolved text keeps an ordinary caret.
      /// </summary>
      private void HighlightSelection()
      {
         int start;
         int end;
         string processString = this.GetSelectedText(out start, out end);

         if (!ElredorString.IsEmpty(processString))
         {
            // Only highlight if this string is valid
            if (this.CheckValidState(processString) == ValidState.Valid)
            {
               this.richTextBox1.SelectionStart = start;
               this.richTextBox1.SelectionLength = end - start;
            }
         }
      }

      /// <summary>
      /// Runs only while the suggestion list is shown. Enter and Tab apply the selected suggestion
      /// before hiding the list, Escape only hides it, and Up and Down move the selection.
      /// </summary>
      private void NavigateMruList(Keys keyPressed)
      {
         if (keyPressed == Keys.Down)
         {
            this.mruList.SelectNextEntry();
         }
         else if (keyPressed == Keys.Up)
         {
            this.mruList.SelectPreviousEntry();
         }
         else if (keyPressed == Keys.Enter)
         {
            this.ShowSelectedMruItem();
            this.mruList.Active = false;
         }
         else if (keyPressed == Keys.Escape)
         {
            this.mruList.Active = false;
         }
         else if (keyPressed == Keys.Tab)
         {
            this.ShowSelectedMruItem();
            this.mruList.Active = false;
         }
      }

      /// <summary>
      /// Opens the list-of-values dialog. The current text is parsed first, focus is taken, and a
      /// condition is built: empty in multi-select mode or when the first entry is already
      /// resolved, otherwise seeded with the single typed entry. With populateLovOnStartUp false,
      /// the provider's condition dialog runs first and cancelling it ends the call. Rows chosen in
      /// the list are added as Valid records, the text is redrawn, and the referent-changed event
      /// is raised only when rows were added.
      /// </summary>
      private void OnLovButtonClick(bool populateLovOnStartUp)
      {
         // A call made while the flag is set returns here after clearing it.
         if (this.lovButtonOnceClicked)
         {
            this.lovButtonOnceClicked = false;
            return;
         }
         this.lovButtonOnceClicked = true;

         bool modified = false;

         Cursor oldCursor = Cursor.Current;
         Cursor.Current = Cursors.WaitCursor;
         try
         {
            // Parses the current text before the dialog so the chosen rows are added to records
            // that match what is on screen.
            this.UpdateReferentRecords(this.richTextBox1.Text.Trim());

            // Prevent finding matches in the richtextbox1.textchanged event
            // FindMatches will overwrite the IsValid flag in ReferentRecord if set to unknown
            this.ignoreValidateEvent = true;

            // needed for MRU enabled as focus lost processing is not triggered when clicking on the LOV button
            this.ReceiveFocus();

            if (this.LovProvider == null)
            {
               if (!this.LovInit())
               {
                  Cursor.Current = oldCursor;
                  return;
               }
            }

            MethodInfo md = this.GetMethodInfoFromActivityHandler(this.ListCommand, this.ActivityHandler);
            ElredorDataRow condition;
            // Only a single-select box whose first entry is still Unknown sends its typed text
            // into the condition, so that the dialog opens filtered by it.
            if (this.MultiSelect || this.referentRecords.Count == 0 || this.referentRecords[0].State != ValidState.Unknown)
            {
               condition = this.CreateCondition(md);
            }
            else
            {
               condition = this.BuildCondition(md, this.referentRecords[0].DisplayName, true);
            }

            this.LovProvider.Initialize(this, this.Explorer.Explorer, this.ActivityHandler, this.RefColumn, this.Cached, condition);
            this.OnModifyLovCondition(condition);

            ElredorClientSearch lovClientSearch = new ElredorClientSearch();
            lovClientSearch.Condition = condition.GetCondition();
            this.OnModifyLovClientSearch(lovClientSearch);

            this.LovProvider.MultiSelect = this.MultiSelect;

            if (!populateLovOnStartUp)
            {
               if (!this.LovProvider.ConditionDialog())
               {
                  this.ignoreValidateEvent = false;
                  return;
               }
            }

            // The dialog's result is used only when it returns true with at least one selected
            // row.
            if (this.LovManager.ShowDialog(this.LovProvider))
            {
               if (this.LovProvider.SelectedRows.Count > 0)
               {
                  ElredorDataRowCollection selectedRows = this.LovProvider.SelectedRows;
                  if (selectedRows.Count > 0)
                  {
                     this.SetFormattedString(selectedRows);
                     modified = true;
                  }
                  this.OnLovReferentChanged();
               }
            }
            // Redraws even when nothing was chosen, because UpdateReferentRecords replaced the
            // records above.
            this.ShowFromReferentRecords();
            if (modified)
            {
               this.OnReferentChanged();
            }

            this.ignoreValidateEvent = false;
         }
         finally
         {
            Cursor.Current = oldCursor;
         }

         lovButtonOnceClicked = false;

      }

      /// <summary>
      /// Moves the button panel to the left for right-to-left layout.
      /// </summary>
      protected override void OnRightToLeftChanged(EventArgs e)
      {
         base.OnRightToLeftChanged(e);

         if (this.RightToLeft == RightToLeft.Yes)
         {
            panel1.Dock = DockStyle.Left;
         }
      }

      private bool ChineseInputUsed
      {
         get
         {
            // Half-width IME mode is treated as composition in progress, and selection and cursor
            // changes are skipped. Without the IME context (Mono's Windows Forms has none) no IME
            // input is in use.
            return ImeContextPresent && ImeModeOf(this.Handle) == ImeMode.OnHalf;
         }
      }

      // Whether Windows Forms has the IME context (Mono's has none), looked up once.
      private static readonly bool ImeContextPresent = typeof(Control).Assembly.GetType("System.Windows.Forms.ImeContext") != null;

      // A method of its own, so that ImeContext is only loaded when it is there.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      private static ImeMode ImeModeOf(IntPtr handle)
      {
         return ImeContext.GetImeMode(handle);
      }

      /// <summary>
      /// Handles keys while the suggestion list is hidden: typing resets the font, Backspace and
      /// Delete remove whole entries, the arrow keys select valid entries as units, and Ctrl+Z
      /// undoes. While the list is shown, keys go to NavigateMruList instead. Ctrl+K validation and
      /// suggestion processing run in both cases.
      /// </summary>
      private void OnRichTextBoxKeyDown(KeyEventArgs e)
      {
         if (!this.mruList.Active)
         {
            // Only plain character keys pass: no navigation, Enter, ';', Space, lock or modifier
            // keys, and neither Ctrl nor Shift held.
            if (e.KeyCode != Keys.Left &&
                 e.KeyCode != Keys.Up &&
                 e.KeyCode != Keys.Down &&
                 e.KeyCode != Keys.Right &&
                 e.KeyCode != Keys.Return &&
                 e.KeyCode != Keys.OemSemicolon &&
                 e.KeyCode != Keys.Home &&
                 e.KeyCode != Keys.End &&
                 e.KeyCode != Keys.PageUp &&
                 e.KeyCode != Keys.PageDown &&
                 e.KeyCode != Keys.ControlKey &&
                 e.KeyCode != Keys.ShiftKey &&
                 e.KeyCode != Keys.Alt &&
                 e.KeyCode != Keys.Insert &&
                 !e.Control &&
                 !e.Shift &&
                 (e.KeyCode != Keys.Shift) &&
                 (e.KeyCode != Keys.Space) &&
                 (e.KeyCode != Keys.Scroll) &&
                 (e.KeyCode != Keys.Pause) &&
                 (e.KeyCode != Keys.PrintScreen) &&
                 (e.KeyCode != Keys.NumLock))
            {

               // During IME composition the selection is not moved, so the composition is not
               // disturbed.
               if (!ChineseInputUsed)
               {
                  // get the selected range
                  int startSelect = this.richTextBox1.Text.LastIndexOf(";");
                  startSelect = startSelect == -1 ? 0 : startSelect;

                  int oldSelectionStart = this.richTextBox1.SelectionStart;
                  int oldSelectionLength = this.richTextBox1.SelectionLength;

                  this.richTextBox1.Select(startSelect, this.richTextBox1.Text.Length - startSelect);
                  this.richTextBox1.Select(oldSelectionStart, oldSelectionLength);
               }

               // At a collapsed caret this sets the style for the next typed character, so text
               // typed after a valid entry starts in the normal font.
               this.richTextBox1.SelectionFont = this.Font;
               this.richTextBox1.SelectionColor = this.FontColor;
            }

            // Backspace on an empty box has nothing to delete, but key-up still re-parses and
            // raises the change event.
            if (e.KeyCode == Keys.Back)
            {
               if ((richTextBox1.Text == string.Empty))
               {
                  this.updateOnKeyUp = true;
               }
            }

            // Backspace into a Valid entry removes the whole entry. The character before the caret
            // is tested, or the first character when the caret is at 0 and more than one character
            // is selected. For "AB; CD" with CD valid and the caret at 6, the caret moves to 5 and
            // GetSelectedText gives start 4 and end 6. The text becomes "AB; " with the caret at
            // 4. A separator or whitespace before the caret skips all of this.
            if (e.KeyCode == Keys.Back)
            {
               if ((this.richTextBox1.SelectionStart > 0) || (this.richTextBox1.SelectionLength > 1))
               {
                  int i = 1;

                  if (this.richTextBox1.SelectionStart == 0)
                  {
                     i = 0;
                  }

                  if (this.richTextBox1.SelectionLength > 1)
                  {
                     this.updateOnKeyUp = true;
                  }

                  char testChar = this.richTextBox1.Text[this.richTextBox1.SelectionStart - i];
                  if ((!char.IsWhiteSpace(testChar)) && (testChar != seperatorChar))
                  {
                     this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart - i;
                     int start;
                     int end;
                     string processString = this.GetSelectedText(out start, out end);
                     this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart + i;
                     if (this.CheckValidState(processString) == ValidState.Valid)
                     {
                        this.richTextBox1.Text = this.richTextBox1.Text.Substring(0, start) + this.richTextBox1.Text.Substring(end);

                        this.richTextBox1.SelectionStart = start;
                        this.updateOnKeyUp = true;
                     }
                  }
               }
            }

            // Delete removes the entry whose character is at the caret, whether or not it is
            // valid. For "AB; CDE" with the caret at 5, the caret moves to 6, GetSelectedText
            // gives start 4 and end 7, and "CDE" goes entirely, leaving "AB; ".
            if (e.KeyCode == Keys.Delete && this.richTextBox1.SelectionStart < this.richTextBox1.Text.Length)
            {
               char testChar = this.richTextBox1.Text[this.richTextBox1.SelectionStart];

               if (this.richTextBox1.SelectionLength > 1)
               {
                  this.updateOnKeyUp = true;
               }

               if ((!char.IsWhiteSpace(testChar)) && (testChar != seperatorChar))
               {
                  // The text rewrite below fires TextChanged and may show suggestions; suggestion
                  // selection is ignored until the rewrite is done.
                  this.ignoreMRU = true;
                  this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart + 1;
                  int start;
                  int end;
                  this.GetSelectedText(out start, out end);
                  this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart - 1;

                  // Get start,end position for selected text
                  int semicolonStart = start;
                  int semicolonEnd = end;

                  // Adjust if Selection length is greater than String found by GetSelectedText
                  if ((end - start) < this.richTextBox1.SelectionLength)
                  {
                     this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart + this.richTextBox1.SelectionLength - 1;
                     this.richTextBox1.SelectionLength = 1;
                     this.GetSelectedText(out start, out end);
                     semicolonEnd = end;
                  }

                  this.richTextBox1.Text = this.richTextBox1.Text.Substring(0, semicolonStart) + this.richTextBox1.Text.Substring(semicolonEnd);
                  this.richTextBox1.SelectionStart = semicolonStart;
                  this.updateOnKeyUp = true;
                  this.ignoreMRU = false;
               }
            }
            #region keyboard navigation
            // When the character before the caret belongs to an entry and that entry is Valid, the
            // whole entry is selected; a space or ';' before the caret leaves normal caret
            // movement.
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Up)
            {
               if (this.richTextBox1.SelectionStart > 0)
               {
                  int i = 1;
                  char ch = this.richTextBox1.Text[this.richTextBox1.SelectionStart - 1];
                  switch (ch)
                  {
                     case ' ':
                     case seperatorChar:
                        break;
                     default:
                        this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart - i;
                        int sel_start;
                        int sel_end;
                        string selText = this.GetSelectedText(out sel_start, out sel_end);
                        this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart + i;
                        if (this.CheckValidState(selText) == ValidState.Valid)
                        {
                           // all other involved methods work with zero based indexes
                           this.richTextBox1.SelectionStart = sel_start;
                           this.richTextBox1.SelectionLength = sel_end - sel_start;
                        }
                        break;
                  }
               }
            }

            // Same as the left case, testing the character after the caret, so moving right onto a
            // valid entry selects all of it.
            if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Down)
            {
               if (this.richTextBox1.SelectionStart < this.richTextBox1.Text.Length)
               {
                  char ch = this.richTextBox1.Text[this.richTextBox1.SelectionStart];
                  switch (ch)
                  {
                     case ' ':
                     case seperatorChar:
                        break;
                     default:
                        this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart + 1;
                        int sel_start;
                        int sel_end;

                        string selText = this.GetSelectedText(out sel_start, out sel_end);
                        this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart - 1;
                        if (this.CheckValidState(selText) == ValidState.Valid)
                        {
                           // NOTE: next 2 statements need to be the same order to restore
                           // the richest format of the text that was found
                           // in the case where we can't restore richest format, the indexes won't be correct
                           this.richTextBox1.SelectionStart = sel_start;
                           this.richTextBox1.SelectionLength = sel_end - sel_start;
                        }
                        break;

                  }
               }
            }
            #endregion

            // Undo for entries: pops the collection saved by an earlier TextChanged and redraws
            // from it. The key is marked handled so the box's own undo is bypassed, and
            // ignoreTextChange stops the redraw from pushing a new state.
            if (e.KeyCode == Keys.Z && e.Modifiers == Keys.Control)
            {
               e.Handled = true;
               if (this.stateHistory.Count > 0)
               {
                  this.ignoreTextChange = true;
                  this.referentRecords = (ReferentRecordCollection)this.stateHistory.Pop();
                  System.Diagnostics.Trace.WriteLine(this.referentRecords.ToString());
                  this.ShowFromReferentRecords();
                  this.ignoreTextChange = false;
               }
            }
         }
         else
         {
            this.NavigateMruList(e.KeyCode);
         }

         // Ctrl+K, or Ctrl+Shift+K, validates with the dialog even while suggestions are shown.
         // When the caret is not in the valid font, the caret walks back to the nearest character
         // in the valid font and colour. In multi-select mode, the typed text between there and
         // the caret is then wrapped in separators, so it becomes its own entry: typed "CD" with
         // nothing after it becomes "; CD; ".
         if (e.KeyCode == Keys.K)
         {
            if (e.Modifiers == Keys.Control || e.Modifiers == (Keys.Control | Keys.Shift))
            {
               this.ignoreMRU = true;
               if ((!ElredorString.IsEmpty(this.richTextBox1.Text.Trim())) &&
                    (!this.richTextBox1.SelectionFont.Equals(this.ValidFont)))
               {

                  int start = 0;
                  int end = this.richTextBox1.SelectionStart;

                  //find the beginning of record by looking for valid font and color
                  while (this.richTextBox1.SelectionStart > 0)
                  {
                     this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart - 1;
                     Font font = this.richTextBox1.SelectionFont;

                     if (font.FontFamily == this.ValidFont.FontFamily &&
                          font.Name == this.ValidFont.Name &&
                          font.Size == this.ValidFont.Size &&
                          font.Style == this.ValidFont.Style)
                     {
                        if (this.richTextBox1.SelectionColor.Equals(this.ValidFontColor))
                        {
                           start = this.richTextBox1.SelectionStart;
                           break;
                        }
                     }
                  }

                  //find the first ';'
                  if (start > 0 && start < this.richTextBox1.TextLength - 1 && this.MultiSelect)
                  {
                     string oldString = this.richTextBox1.Text;
                     string typedPart = oldString.Substring(start, end - start);
                     if (!typedPart.StartsWith(seperatorChar.ToString()))
                     {
                        typedPart = seperatorChar + " " + typedPart;
                     }

                     string textAfter = oldString.Substring(end);
                     if (!textAfter.StartsWith(seperatorChar.ToString()))
                     {
                        typedPart = typedPart + seperatorChar + " ";
                     }

                     // The length is set first; setting SelectionStart afterwards keeps that
                     // length, so the replaced range runs from start to end.
                     this.richTextBox1.SelectionLength = end - start;
                     this.richTextBox1.SelectionStart = start;
                     this.richTextBox1.SelectedText = typedPart;
                     this.richTextBox1.SelectionLength = 0;
                  }
                  this.richTextBox1.SelectionStart = end;
               }
               this.ValidateText(this.richTextBox1.Text.Trim(), true);
               this.ignoreMRU = false;
            }
         }
         // Runs for every key, so Up or Down on a hidden list can open it.
         this.MruProcessingOnKeyDown(e);
      }

      // Parse the record for entries
      private bool UpdateReferentRecords(string text)
      {
         ReferentRecordCollection recordList = new ReferentRecordCollection();

         if (this.MultiSelect)
         {
            foreach (string record in text.Split(seperatorChar))
            {
               this.CreateAndAddRecord(record.Trim(), recordList);
            }
         }
         else
         {
            this.CreateAndAddRecord(text.Trim(), recordList);
         }

         bool changed = !string.Equals(this.ReferentsToString(referentRecords), this.ReferentsToString(recordList));

         this.referentRecords = recordList;

         return changed;
      }

      /// <summary>
      /// Produces "Name:State;" for each record, for example "A:Valid;B:Unknown;". A null
      /// collection gives "", the same as an empty one.
      /// </summary>
      private string ReferentsToString(ReferentRecordCollection referents)
      {
         if (referents == null)
         {
            return string.Empty;
         }

         StringBuilder referentString = new StringBuilder();

         for (int i = 0; i < referents.Count; i++)
         {
            referentString.Append(referents[i].DisplayName);
            referentString.Append(":");
            referentString.Append(referents[i].State.ToString());
            referentString.Append(";");
         }

         return referentString.ToString();
      }

      /// <summary>
      /// Does nothing while ignoreValidateEvent is set, and, without the dialog, nothing unless the
      /// text is dirty. Otherwise it re-parses, looks up unresolved entries, raises the
      /// referent-changed event when parsing changed the records, hides the suggestion list and
      /// records the text. The flag is cleared in finally, so a failed lookup does not leave
      /// validation switched off.
      /// </summary>
      private void ValidateText(string text, bool showLovDialog)
      {
         // prevent finding matches during referent change event
         if (!ignoreValidateEvent)
         {
            // prevent triggering even of dirty is false, except if lov is invoked
            if (this.dirty || showLovDialog)
            {
               this.dirty = false;

               try
               {
                  this.ignoreValidateEvent = true;

                  bool modified = this.UpdateReferentRecords(text);
                  // Runs even when parsing found no change, so entries still Unknown or Invalid
                  // get another lookup.
                  this.FindMatches(showLovDialog);

                  if (modified)
                  {
                     this.OnReferentChanged();
                  }

                  this.mruList.Active = false;

                  // avoid finding matching twice
                  this.oldText = this.richTextBox1.Text;
               }
               finally
               {
                  this.ignoreValidateEvent = false;
               }
            }
         }
      }

      private void ReceiveFocus()
      {
         if (!this.richTextBox1.Focused)
         {
            this.richTextBox1.Focus();
         }
      }

      /// <summary>
      /// Adds one Valid record per row, formatted with GetFormattedStringForRow, and stores each in
      /// the suggestion history. Rows are appended at the end; in single-select mode the existing
      /// records are removed first.
      /// </summary>
      private void SetFormattedString(ElredorDataRowCollection dataRowCollection)
      {
         if (!this.MultiSelect)
         {
            this.referentRecords.Clear();
         }

         foreach (ElredorDataRow row in dataRowCollection)
         {
            string formattedString = GetFormattedStringForRow(row);
            ReferentRecords.Add(new ReferentRecord(formattedString, ValidState.Valid, row));
            // store mru values too
            this.AddMruValue(formattedString, row);
         }
      }

      /// <summary>
      /// Shows the suggestion texts from mruArray. The list is placed at the text's left edge with
      /// its bottom on textBox1's bottom edge, and it is shown only when application suggestions,
      /// this control's Mru and MruObject all allow it.
      /// </summary>
      private void ActivateMruList()
      {
         if (this.ApplicationMruEnabled && this.Mru != ElredorMruActivationType.Disabled)
         {
            if (this.MruObject != null)
            {
               //prepare activation data for displaying
               // to the client list object we send array which only contains displayable strings
               System.Collections.ArrayList mruListDisplayItems = new System.Collections.ArrayList();
               for (int i = 0; i < this.mruArray.Count; i++)
               {
                  ElredorMruSuggestion mruSuggestion = this.mruArray[i];
                  mruListDisplayItems.Add(mruSuggestion.Text);
               }

               this.mruList.Parent = this;

               // Set the position (left) of the dropdown list to the position of the left side of the textbox

               this.mruList.Location = new Point(this.richTextBox1.Left, this.textBox1.Bottom - this.mruList.Height);
               this.mruList.ListEntries = mruListDisplayItems;
               this.mruList.Active = true;
            }
         }
      }

      /// <summary>
      /// Records a resolved row in the suggestion history together with SearchString and its
      /// display text, under the same three conditions as the list.
      /// </summary>
      private void AddMruValue(string text, ElredorDataRow row)
      {
         if (this.ApplicationMruEnabled && this.Mru != ElredorMruActivationType.Disabled)
         {
            if (this.MruObject != null)
            {
               this.MruObject.Add(row, this.SearchString, text);
            }
         }
      }

      /// <summary>
      /// Decides whether to show, refresh or hide the suggestion list for the entry at the caret.
      /// Suggestions are fetched and sorted by text. An empty result hides the list. A hidden list
      /// or a different count shows it. Equal counts compare text by text and show the list only if
      /// one differs. Once shown, the first entry is selected when the caret's entry is empty.
      /// </summary>
      private void CheckMruDisplay()
      {
         string remainingCharacters = "";
         if (this.ApplicationMruEnabled && this.Mru != ElredorMruActivationType.Disabled)
         {
            if (this.MruObject != null)
            {
               if (this.richTextBox1.Text != null &&
                     (ElredorString.HasValue(this.richTextBox1.Text) && this.richTextBox1.Text.Equals(this.oldText)))
               {
                  return; // no value change, don't doo mru handling
               }

               // One past the caret is passed when text follows it, so the scan in
               // ExtractStringEntry starts at the caret's own character.
               if (this.richTextBox1.Text.Length > this.richTextBox1.SelectionStart)
               {
                  remainingCharacters = this.ExtractStringEntry(this.richTextBox1.Text, this.richTextBox1.SelectionStart + 1).Trim();
               }
               else
               {
                  remainingCharacters = this.ExtractStringEntry(this.richTextBox1.Text, this.richTextBox1.SelectionStart).Trim();
               }

               this.mruArray = this.MruObject.GetReferenceSuggestions(remainingCharacters); // From Mru object
               // Sorting puts the suggestions in the same order as the entries shown, which the
               // index-by-index comparison below relies on.
               this.mruArray.Sort(delegate(ElredorMruSuggestion s1, ElredorMruSuggestion s2) { return string.Compare(s1.Text, s2.Text); });

               int newListCount = this.mruArray.Count;
               if (newListCount == 0)
               {
                  this.activateMru = false;
                  //Reset MRU object
                  if (this.mruList.Active)
                  {
                     this.mruList.Active = false;
                  }
               }
               else if (!this.mruList.Active || newListCount != this.mruList.Count)
               {
                  this.activateMru = true;
               }
               else if (newListCount == this.mruList.Count)// previous activated maru list we have to veyfy that it is same as we get now
               {
                  System.Collections.ArrayList lov = this.mruList.ListEntries;

                  // loop throug the values and veyfy that previous and now those are same
                  // do nothing if so
                  // activate otherwise
                  for (int i = 0; i < this.mruArray.Count; i++)
                  {
                     ElredorMruSuggestion mruSuggestion = this.mruArray[i];
                     if (mruSuggestion.Text != lov[i].ToString())
                     {
                        this.activateMru = true;
                        break;
                     }

                  }
               }
            }
         }

         if (this.activateMru)
         {
            this.ActivateMruList();
            if (remainingCharacters.Length == 0)
            {
               this.mruList.SelectedIndex = 0;
            }
            this.activateMru = false;
         }
      }

      /// <summary>
      /// Up or Down on a hidden list requests the list and runs the display check at once.
      /// </summary>
      private void MruProcessingOnKeyDown(KeyEventArgs e)
      {
         if (this.ApplicationMruEnabled && this.Mru != ElredorMruActivationType.Disabled)
         {
            if (this.MruObject != null)
            {
               if (!this.mruList.Active
                     && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
               {
                  this.activateMru = true;
                  this.CheckMruDisplay();
               }

            }
         }


      }

      /// <summary>
      /// Applies the suggestion highlighted in the list. found records whether it equals the typed
      /// entry. The suggestion with that text is resolved through SetMruValue, which adds a Valid
      /// record. When the typed entry differs from the suggestion and has its own record, that
      /// record is removed, so the fragment is replaced by the chosen referent.
      /// </summary>
      private void MruSetSelectedText(string entryString)
      {
         this.ignoreValidateEvent = true;
         bool found = this.mruList.SelectedEntry == entryString;

         this.mruArray = this.MruObject.GetReferenceSuggestions(entryString); // From Mru object
         for (int i = 0; i < this.mruArray.Count; i++)
         {
            ElredorMruSuggestion mruSuggestion = this.mruArray[i];

            if (mruSuggestion.Text.Equals(this.mruList.SelectedEntry))
            {
               this.SetMruValue(mruSuggestion);
               break;
            }
         }

         this.mruList.Active = false;
         if (entryString.Length > 0)
         {
            // remove the old distinct object if same entires selected
            ReferentRecord oldReferent = this.referentRecords.Find(entryString);
            if (oldReferent != null && !found)
            {
               this.referentRecords.Remove(this.referentRecords.IndexOf(oldReferent));
            }
         }

         this.ShowFromReferentRecords();

         this.ignoreValidateEvent = false;
      }

      /// <summary>
      /// Resolves one suggestion exactly. The condition has one Equal term per primary-key column,
      /// joined with And, each paired by position with the suggestion's key values: keys COMPANY
      /// and ID with values "10" and "A7" give COMPANY = "10" And ID = "A7". When a row matches, it
      /// is added as a Valid record and both change events are raised.
      /// </summary>
      private void SetMruValue(ElredorMruSuggestion mruSuggestion)
      {
         if (this.LovProvider == null)
         {
            if (!this.LovInit())
            {
               return;
            }
         }

         MethodInfo md = this.GetMethodInfoFromActivityHandler(this.ListCommand, this.ActivityHandler);
         ElredorDataRow createdRow = this.CreateCondition(md);
         ElredorDataColumnCollection dataColCollection = createdRow.Columns;

         StringCollection stringCollection = new StringCollection();
         foreach (ElredorDataColumn dataCol in dataColCollection.PrimaryKey)
         {
            stringCollection.Add(dataCol.Name);
         }

         int i = 0;
         foreach (string columnName in stringCollection)
         {
            // The i-th key column takes the i-th key value, so the suggestion must hold at least
            // as many key values as the row has key columns.
            createdRow.AddCondition(dataColCollection[columnName].CreateCondition(ElredorConditionOperatorType.Equal, mruSuggestion.GetKeyValues()[i]), ElredorConditionCategoryType.And);
            i++;
         }

         this.LovProvider.Initialize(this, this.Explorer.Explorer, this.ActivityHandler, this.RefColumn, this.Cached, createdRow);
         this.OnModifyLovCondition(createdRow);


         ElredorClientSearch lovClientSearch = new ElredorClientSearch();
         lovClientSearch.Condition = createdRow.GetCondition();
         this.OnModifyLovClientSearch(lovClientSearch);

         this.LovProvider.MultiSelect = false; // MRU is only possible with single select lov

         int count = this.LovProvider.FindMatch(mruSuggestion.Text);
         if (count > 0)
         {
            this.SetFormattedString(this.LovProvider.SelectedRows);

            this.OnLovReferentChanged();
            this.OnReferentChanged();
         }

         this.ShowFromReferentRecords();
      }

      /// <summary>
      /// Re-parses under ignoreTextChange, applies the suggestion for the entry at the caret, then
      /// returns focus and scrolls the caret into view.
      /// </summary>
      private void ShowSelectedMruItem()
      {
         this.ignoreTextChange = true;
         this.UpdateReferentRecords(this.richTextBox1.Text.Trim());
         string selectText = this.ExtractStringEntry(this.richTextBox1.Text, this.richTextBox1.SelectionStart);

         this.MruSetSelectedText(selectText);

         this.ignoreTextChange = false;
         this.ReceiveFocus();
         this.richTextBox1.ScrollToCaret();
      }

      /// <summary>
      /// Returns the trimmed entry around pos, bounded by the separators before and after it. pos 0
      /// or less gives "". The backward scan stops at the first ';' before pos-1, and the forward
      /// scan tests the character before each index. For "AB; CD", pos 5 gives start 3 and end 5,
      /// so "CD"; pos 1 gives start 0 and end 1, so "AB".
      /// </summary>
      private string ExtractStringEntry(string fullText, int pos)
      {
         string extractedEntry = string.Empty;
         if (pos > 0)
         {
            char[] buffer = fullText.ToCharArray();

            int startSemiColumn = 0;
            int endSemiColumn = 0;
            int i;

            // get previous
            i = pos - 1;
            for (; i > 0; i--)
            {
               if (buffer[i - 1] == seperatorChar)
               {
                  startSemiColumn = i;
                  break;
               }
            }

            //get next 
            i = pos;
            for (; i < buffer.Length; i++)
            {
               if (buffer[i - 1] == seperatorChar)
               {
                  endSemiColumn = i - 2;
                  break;
               }
            }

            // No separator after pos runs the entry to the last character.
            if (endSemiColumn == 0)
            {
               endSemiColumn = buffer.Length - 1;
            }

            if (endSemiColumn >= startSemiColumn)
            {
               extractedEntry = fullText.Substring(startSemiColumn, endSemiColumn - startSemiColumn + 1);
               extractedEntry = extractedEntry.Trim();
            }
         }
         return extractedEntry;
      }

      /// <summary>
      /// Adds action=get and key1 set to the selected referent's formatted primary key, then
      /// navigates; without a selected referent nothing happens.
      /// </summary>
      private void NavigateTo(ElredorUrlAddress url)
      {
         if (this.selectedReferent != null)
         {
            // Add additional parameters
            url.SetParameter("action", "get");
            url.SetParameter("key1", this.selectedReferent.DataRow.FormatPrimaryKey());
            this.Explorer.Explorer.Navigation.Navigate(url);
         }
      }

      /// <summary>
      /// Rebuilds the navigation menu items for the context menu. The entity comes from the first
      /// Valid record's row, and one menu item is added for each detail address the explorer has
      /// for that entity. With no valid record, or no explorer found, the old items are still
      /// cleared and no new ones are added.
      /// </summary>
      private void PopulateNavigateToReferentAddresses()
      {
         this.richTextBox1.ClearAndDisposeExtendedMenuItems();
         this.contextMenuMapper.Clear();

         // What Entity to compare to
         if (this.referentRecords.Count == 0)
         {
            return;
         }

         string entityName = "";
         for (int i = 0; i < this.referentRecords.Count; i++)
         {
            if (this.referentRecords[i].State == ValidState.Valid)
            {
               entityName = this.referentRecords[i].DataRow.Columns.Entity;
               break;
            }
         }

         if (ElredorString.IsEmpty(entityName))
         {
            return;
         }

         if (this.Explorer == null)
         {
            this.FindExplorer();
         }

         if (this.Explorer != null)
         {
            ElredorUrlAddressCollection addresses = this.Explorer.Explorer.Navigation.GetAddressesForDetail(entityName);
            foreach (ElredorUrlAddress address in addresses)
            {
               this.CreateReferenceNavigationMenuItem(address);
            }
         }

      }

      /// <summary>
      /// The caption is taken from the address's Tag, which must be a string. The item goes into
      /// contextMenuMapper so its click handler can find the address.
      /// </summary>
      private void CreateReferenceNavigationMenuItem(ElredorUrlAddress address)
      {
         ElredorCommand referenceCommand = new ElredorCommand();
         referenceCommand.Caption = (string)address.Tag;
         referenceCommand.ImageResource = "FNDWIN/LeaveForm16x16";

         ElredorToolStripMenuItem referenceNavigaionMenuItem = new ElredorToolStripMenuItem();
         referenceNavigaionMenuItem.Command = referenceCommand;

         this.contextMenuMapper.Add(referenceNavigaionMenuItem, address);
         referenceNavigaionMenuItem.Click += new EventHandler(menuItem_Click);

         this.richTextBox1.AddExtendedContextMenuItem(referenceNavigaionMenuItem);
      }

      #endregion

      #region Event Handlers

      private void menuItem_Click(object sender, EventArgs e)
      {
         ElredorUrlAddress url = (ElredorUrlAddress)(contextMenuMapper[sender]);

         this.NavigateTo(url);
      }

      /// <summary>
      /// Applies the suggestion, keeps the caret in the text and raises the referent-changed event.
      /// </summary>
      private void MruList_MruItemSelected(object sender, EventArgs e)
      {
         if (!this.ignoreMRU)
         {
            this.ShowSelectedMruItem();
            this.ReceiveFocus();
            this.OnReferentChanged();
         }
      }

      private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
      {
         // the reason for this check is that 
         // if the mousedown event happens when the control doesn't have focus
         // the focused would be acquired stright away
         // and that triggers validation and show the lov dialog
         // so these checks try to do nothing in this case
         if (clickLaunchLOV && e.Button != MouseButtons.Right)
         {
            // Shift+click opens the condition dialog before the list; a plain click opens the
            // populated list.
            if ((ModifierKeys & Keys.Shift) == 0)
            {
               this.OnLovButtonClick(true);
            }
            else
            {
               this.OnLovButtonClick(false);
            }
         }
      }


      private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
      {
         // initially false, 
         clickLaunchLOV = false;

         if (!this.ReadOnly)
         {
            // set to true to indicate the control was already in focus

            //when control already in focus, this allows for the first click performed
            //to open the link selection dropdown.
            clickLaunchLOV = true;
         }
      }

      private void richTextBox1_BackColorChanged(object sender, EventArgs e)
      {
         this.textBox1.BackColor = this.richTextBox1.BackColor;
      }

      /// <summary>
      /// Puts the caret at the end on focus, so typing appends a new entry.
      /// </summary>
      private void richTextBox1_GotFocus(object sender, EventArgs e)
      {
         this.richTextBox1.SelectionStart = this.richTextBox1.TextLength;
         this.OnGotFocus(EventArgs.Empty);
      }

      /// <summary>
      /// The suggestion list is hidden on focus loss so it does not stay shown after focus has
      /// left.
      /// </summary>
      private void richTextBox1_LostFocus(object sender, System.EventArgs e)
      {
         if (this.mruList.Active)
         {
            this.mruList.Active = false;
         }
         this.OnLostFocus(EventArgs.Empty);
         base.OnLostFocus(e);
      }

      /// <summary>
      /// Read-only boxes skip all editing keys, but the hover cursor is still refreshed, for
      /// example when Ctrl is pressed.
      /// </summary>
      private void richTextBox1_KeyDown(object sender, KeyEventArgs e)
      {
         if (!this.ReadOnly)
         {
            this.OnRichTextBoxKeyDown(e);
         }
         this.CheckCursorState();

      }

      /// <summary>
      /// With Ctrl held over a Valid entry, the cursor becomes a hand and the entry is selected.
      /// The entry is located with Find, which takes the first occurrence of its text. Otherwise
      /// the I-beam is restored. It is skipped during IME composition.
      /// </summary>
      private void CheckCursorState()
      {
         if (!ChineseInputUsed)
         {
            Point pt = this.PointToClient(Control.MousePosition);
            string record;
            // Acquire referent record at this location
            if ((this.IsMouseOverRecord(pt.X, pt.Y, out record)) &&
                  ((ModifierKeys & Keys.Control) == Keys.Control))
            {
               int startIndex = this.richTextBox1.Find(record);
               int length = record.Length;
               this.richTextBox1.Cursor = Cursors.Hand;
               this.SelectionStart = startIndex;
               this.SelectionLength = length;
            }
            else
            {
               this.richTextBox1.Cursor = Cursors.IBeam;
            }
         }
      }

      /// <summary>
      /// True only for a Valid entry under the point, and not on the text's last character: with
      /// length 6, index 5 gives 6 &lt; 6 and so false.
      /// </summary>
      private bool IsMouseOverRecord(int x, int y, out string str)
      {
         int i = this.richTextBox1.GetCharIndexFromPosition(new Point(x, y));
         str = this.ExtractStringEntry(this.richTextBox1.Text, i);
         ReferentRecord rec;
         rec = this.referentRecords.Find(str);

         if (rec != null && rec.State == ValidState.Valid)
         {
            // Check char is not at end of text
            if ((++i) < this.richTextBox1.TextLength)
            {
               return true;
            }
         }
         return false;
      }

      /// <summary>
      /// For user edits, marks the text dirty, saves the current records for undo and refreshes
      /// suggestions; the base TextChanged is raised either way.
      /// </summary>
      private void richTextBox1_TextChanged(object sender, EventArgs e)
      {
         if (!ignoreTextChange)
         {
            this.dirty = true;
            this.stateHistory.Push(this.referentRecords);
            this.CheckMruDisplay();
            if (this.mruList.Active)
            {
               Cursor.Current = Cursors.Arrow;
            }
         }

         base.OnTextChanged(e);
      }

      /// <summary>
      /// Rebuilds the navigation menu on each press. A Valid entry under the pointer becomes
      /// selectedReferent. A click on the last character just moves the caret to the end; a left
      /// double-click or Ctrl+click navigates with the first navigation address.
      /// </summary>
      private void richTextBox1_MouseDown(object sender, MouseEventArgs e)
      {
         this.PopulateNavigateToReferentAddresses();

         int charPosition = this.richTextBox1.GetCharIndexFromPosition(new Point(e.X, e.Y));

         string referentName = this.ExtractStringEntry(this.richTextBox1.Text, charPosition);
         ReferentRecord rec = this.referentRecords.Find(referentName);

         if (rec != null && rec.State.Equals(ValidState.Valid))
         {
            this.selectedReferent = rec;

            if (++charPosition == this.richTextBox1.TextLength)
            {
               this.richTextBox1.SelectionStart = charPosition;
            }
            else if (e.Button.Equals(MouseButtons.Left))
            {
               if ((e.Clicks > 1) || ((ModifierKeys & Keys.Control) == Keys.Control))
               {
                  if (richTextBox1.ExtendedContextMenuItems.Count > 0)
                  {
                     ElredorUrlAddress url = (ElredorUrlAddress)this.contextMenuMapper[this.richTextBox1.ExtendedContextMenuItems[0]];
                     this.NavigateTo(url);
                  }
               }
            }
         }
         base.OnMouseDown(e);
      }

      private void richTextBox1_MouseMove(object sender, EventArgs e)
      {
         this.CheckCursorState();
      }

      /// <summary>
      /// Selects a valid entry as a unit unless the caret is on or past the last character.
      /// </summary>
      private void richTextBox1_MouseUp(object sender, MouseEventArgs e)
      {
         if (this.richTextBox1.SelectionStart < this.richTextBox1.Text.Length - 1)
         {
            this.HighlightSelection();
         }
      }

      /// <summary>
      /// Saves the text for the suggestion check (not during IME composition), handles the re-parse
      /// Backspace and Delete requested, and moves the caret out of a valid-font run after Up or
      /// Down.
      /// </summary>
      private void richTextBox1_KeyUp(object sender, KeyEventArgs e)
      {
         base.OnKeyUp(e);

         //record when buffer ready
         if (!this.ChineseInputUsed)
         {
            this.oldText = this.richTextBox1.Text;
         }

         if (this.updateOnKeyUp)
         {
            this.UpdateReferentRecords(richTextBox1.Text);
            this.ShowFromReferentRecords();
            this.OnReferentChanged();
            this.updateOnKeyUp = false;
         }

         // Move caret to end of referent if hit by an 'up' arrow and impinging on a referent
         if (e.KeyCode == Keys.Up && this.richTextBox1.SelectionFont.Equals(this.ValidFont))
         {
            while (this.richTextBox1.SelectionStart > 0)
            {
               this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart - 1;
               if (!this.richTextBox1.SelectionFont.Equals(this.ValidFont))
               {
                  break;
               }
            }
         }

         // Move caret to end of referent if hit by a 'down' arrow and impinging on a referent
         if (e.KeyCode == Keys.Down && this.richTextBox1.SelectionFont.Equals(this.ValidFont))
         {
            // Stops one short of the text end, so the caret never goes past the last character
            // here.
            while (this.richTextBox1.SelectionStart < this.richTextBox1.Text.Length - 1)
            {
               this.richTextBox1.SelectionStart = this.richTextBox1.SelectionStart + 1;
               if (!this.richTextBox1.SelectionFont.Equals(this.ValidFont))
               {
                  break;
               }
            }
         }

         this.CheckCursorState();
      }

      /// <summary>
      /// Passes showLovDialog true, so pasted text is checked even when it is not dirty, and
      /// ambiguous entries open the dialog.
      /// </summary>
      private void richTextBox1_PasteData(object sender, EventArgs args)
      {
         // Force validation event to occur
         this.ValidateText();
      }

      /// <summary>
      /// TextChanged is raised before Leave, so listeners see the text again as focus leaves.
      /// </summary>
      protected override void OnLeave(EventArgs e)
      {
         base.OnTextChanged(e);
         base.OnLeave(e);
      }

      #endregion

      #region Public Properties Overridden

      public override bool Focused
      {
         get
         {
            return this.richTextBox1.Focused;
         }
      }

      /// <summary>
      /// Read-only hides the LOV button and swaps in the read-only back and valid colours; editable
      /// restores the remembered ones. The text is redrawn because the valid colour is set per
      /// character.
      /// </summary>
      public override bool ReadOnly
      {
         get
         {
            return base.ReadOnly;
         }
         set
         {
            base.ReadOnly = value;

            this.richTextBox1.ReadOnly = value;
            this.pictureBox1.Visible = !value;

            if (this.ReadOnly)
            {
               base.BackColor = ElredorColors.ReadOnlyControl;
               base.ValidFontColor = ElredorColors.ReadOnlyControlText;
            }
            else
            {
               base.BackColor = this.enabledBackColor;
               base.ValidFontColor = this.enabledValidColor;
            }

            this.ShowFromReferentRecords();
            this.Invalidate(true);
         }
      }

      /// <summary>
      /// The value is always remembered for the editable state. It is applied at once when
      /// editable, or when themes are off.
      /// </summary>
      public override Color BackColor
      {
         get
         {
            return base.BackColor;
         }
         set
         {
            this.enabledBackColor = value;
            if (!this.ReadOnly || !this.useThemes)
            {
               //we need to change the UI colour even if it's not readonly mode.
               base.BackColor = value;
            }
         }
      }

      /// <summary>
      /// Stored for restoring after read-only, applied, and written into the existing entries by a
      /// redraw.
      /// </summary>
      public override Color ValidFontColor
      {
         get
         {
            return base.ValidFontColor;
         }
         set
         {
            this.enabledValidColor = value;
            base.ValidFontColor = value;
            this.ShowFromReferentRecords();
         }
      }

      public override void Clear()
      {
         this.ClearReferents();
      }

      /// <summary>
      /// Records are not parsed here. ignoreTextChange suppresses undo and suggestions, and dirty
      /// makes the next validation, at the latest on Validating, parse and resolve the new text.
      /// </summary>
      [Browsable(false), Localizable(false)]
      public override string Text
      {
         get
         {
            return this.richTextBox1.Text;
         }
         set
         {
            this.ignoreTextChange = true;
            this.richTextBox1.Text = value;
            base.Text = value;
            this.dirty = true;
            this.ignoreTextChange = false;
         }
      }

      //If the Referent is not dirty yet (still the text is the same as ReferantRecord's) and
      //is empty, validation of the records would return false. That means ReferantRecord is empty
      //but the control is valid.
      //Therefore added the extra check.
      [Browsable(false)]
      public bool ReferentIsValid
      {
         // True when there are records, or when there are none and the text is empty too; && binds
         // tighter than ||. No records with text "X" gives false.
         get
         {
            return this.Referents.Count > 0 || this.Referents.Count == 0 && ElredorString.IsEmpty(this.Text);
         }
      }

      //The previous implementation incorrectly returned true for the following.
      //
      //Customer; ;
      //
      //where two refernts are added and none are valid; the parse code does not treat this as two referents.
      //It is assumed that incomplete records exist.
      [Browsable(false)]
      public bool ValidReferents
      {
         // True when the record count equals the number of ';' pieces, not counting a blank final
         // piece. "A; B;" splits into 3 pieces with an empty last one, so 2 records are needed.
         // With no records the result is false.
         get
         {
            String[] parsedReferents = this.richTextBox1.Text.Split(seperatorChar);
            if (this.Referents.Count > 0)
            {
               return (this.Referents.Count == (parsedReferents[parsedReferents.Length - 1].Trim() == "" ? parsedReferents.Length - 1 : parsedReferents.Length));
            }
            return false;
         }
      }

      #endregion

      #region Public Methods Overridden

      /// <summary>
      /// Appends a Valid record for the row even in single-select mode; a null row only redraws.
      /// </summary>
      public void AddReferent(ElredorDataRow row)
      {
         if (row != null)
         {
            this.referentRecords.Add(new ReferentRecord(row.Format(this.BuildFormatString(row, this.FormatString)), ValidState.Valid, row));
         }
         this.ShowFromReferentRecords();
      }

      public void SetToolTip(ToolTip toolTip, string message)
      {
         toolTip.SetToolTip(this.richTextBox1, message);
      }

      /// <summary>
      /// Hides Control.Focus rather than overriding it, so a call through a Control reference still
      /// reaches the base method.
      /// </summary>
      public bool Focus()
      {
         return this.richTextBox1.Focus();
      }

      /// <summary>
      /// The theme is applied only at run time, once the window handle exists.
      /// </summary>
      protected override void OnHandleCreated(EventArgs e)
      {
         base.OnHandleCreated(e);
         this.pictureBox1.BackColor = SystemColors.Control;

         if (!this.DesignMode)
         {
            ElredorThemeManager.ApplyThemeOnControl(this);
         }
      }

      #endregion
      /// <summary>
      /// F8 opens the populated list and Shift+F8 the condition dialog. Delete while a suggestion
      /// is highlighted removes it from the stored history, hides the list and requests it again if
      /// other suggestions remain for the entry. While the list is shown, keys go to
      /// NavigateMruList, and Enter is consumed there.
      /// </summary>
      protected override bool ProcessDialogKey(Keys keyData)
      {
         if (!this.ReadOnly && keyData == Keys.F8)
         {
            this.OnLovButtonClick(true);
            return true;
         }
         else if (!this.ReadOnly && keyData == (Keys.F8 | Keys.Shift))
         {
            this.OnLovButtonClick(false);
            return true;
         }
         else if (!this.ReadOnly && keyData == Keys.Delete && this.mruList.Active && this.mruList.SelectedEntry != null)
         {
            this.UpdateReferentRecords(this.richTextBox1.Text.Trim());
            string selectText = this.ExtractStringEntry(this.richTextBox1.Text, this.richTextBox1.SelectionStart);

            // Remove the item selected from the MRU list, but not the Object.            
            this.MruObject.RemoveReferenceSuggestion(this.mruList.SelectedEntry);
            this.mruList.Active = false;

            this.mruArray = this.MruObject.GetReferenceSuggestions(selectText); // From Mru object
            if (this.mruArray.Count > 0 && this.richTextBox1.Text.Length > 1)
            {
               this.activateMru = true;
            }
         }

         bool mruActiveAndEnter = false;
         if (this.mruList.Active && keyData == Keys.Enter)
         {
            // Even if editing Notes, a CR will clear the mruList selection.
            mruActiveAndEnter = true;
         }
         if (this.mruList.Active)
         {
            this.NavigateMruList(keyData);
         }

         if (mruActiveAndEnter)
         {
            return true;
         }

         // A read-only box passes to the base only keys whose code contains all of Tab's bits; any
         // other key returns false.
         return ((!this.ReadOnly) || ((keyData & Keys.Tab) == Keys.Tab)) && base.ProcessDialogKey(keyData);
      }

      /// <summary>
      /// Validates without the dialog, so it only runs when the text is dirty; an ambiguous entry
      /// keeps the provider's selection rather than prompting.
      /// </summary>
      protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
      {
         this.ValidateText(false);
         base.OnValidating(e);
      }

      /// <summary>
      /// The colour is passed to the rich text box, whose BackColorChanged copies it to textBox1.
      /// It is remembered as the editable colour only outside design mode and read-only.
      /// </summary>
      protected override void OnBackColorChanged(EventArgs e)
      {
         if (!this.DesignMode && !this.ReadOnly)
         {
            this.enabledBackColor = this.BackColor;
         }
         this.richTextBox1.BackColor = this.BackColor;
         base.OnBackColorChanged(e);
      }

      protected virtual void OnBorderStyleChanged(EventArgs e)
      {
         if (this.BorderStyleChanged != null)
         {
            this.BorderStyleChanged.Invoke(this, e);
         }
      }

      #region Component Designer generated code

      /// <summary>
      /// Builds the tooltip, the LOV button docked at the top of panel1, the panel docked at the
      /// right of textBox1, and textBox1 filling the control. It also wires richTextBox1's events,
      /// so richTextBox1 must exist before this runs.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ElredorReferenceCollectionBox));
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.pictureBox1 = new Weltador.Elredor.Windows.Forms.ElredorLovButton();
         this.textBox1 = new System.Windows.Forms.TextBox();
         ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
         this.SuspendLayout();
         // 
         // richTextBox1
         // 
         this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                     | System.Windows.Forms.AnchorStyles.Left)
                     | System.Windows.Forms.AnchorStyles.Right)));
         this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.richTextBox1.Location = new System.Drawing.Point(1, 2);
         this.richTextBox1.Name = "richTextBox1";
         this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
         this.richTextBox1.Size = new System.Drawing.Size(79, 21);
         this.richTextBox1.TabIndex = 0;
         this.richTextBox1.Text = "";
         this.richTextBox1.GotFocus += new System.EventHandler(this.richTextBox1_GotFocus);
         this.richTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyDown);
         this.richTextBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseDown);
         this.richTextBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseMove);
         this.richTextBox1.LostFocus += new System.EventHandler(this.richTextBox1_LostFocus);
         this.richTextBox1.TextChanged += new System.EventHandler(this.richTextBox1_TextChanged);
         this.richTextBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.richTextBox1_MouseUp);
         this.richTextBox1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.richTextBox1_KeyUp);
         this.richTextBox1.PasteData += new System.EventHandler(this.richTextBox1_PasteData);
         this.richTextBox1.BackColorChanged += new EventHandler(richTextBox1_BackColorChanged);
         this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
         // 
         // pictureBox1
         // 
         this.pictureBox1.MaximumHeight = LovButtonHeight;
         this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.Size = new System.Drawing.Size(15, 15);
         this.pictureBox1.TabIndex = 0;
         this.pictureBox1.TabStop = false;
         this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Arrow;
         this.toolTip1.SetToolTip(this.pictureBox1, "Press F8 for list of values");
         this.pictureBox1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseClick);
         this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
         this.pictureBox1.LovStyle = Weltador.Elredor.Windows.Forms.ElredorLovButton.ButtonLovStyle.PopUp;
         this.pictureBox1.Appearance = Weltador.Elredor.Windows.Forms.ElredorLovButton.ButtonAppearance.Gradiant;
         this.pictureBox1.IconOffset = new Point(0, 4);
         // 
         // panel1
         // 
         this.panel1 = new Panel();
         this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
         this.panel1.Width = this.pictureBox1.Width;
         this.panel1.Dock = DockStyle.Right;
         this.panel1.Controls.Add(this.pictureBox1);
         // 
         // textBox1
         // 
         this.textBox1.Controls.Add(this.richTextBox1);
         this.textBox1.Controls.Add(this.richTextBox1);
         this.textBox1.Controls.Add(this.panel1);
         this.textBox1.Dock = DockStyle.Fill;
         this.textBox1.Location = new System.Drawing.Point(LovButtonHeight, LovButtonHeight);
         this.textBox1.Multiline = true;
         this.textBox1.ShortcutsEnabled = true;
         this.textBox1.TabStop = false;
         this.textBox1.Name = "textBox1";
         this.textBox1.Size = new System.Drawing.Size(152, 41);
         this.textBox1.TabIndex = 0;
         this.textBox1.Text = "";


         // 
         // ElredorReferenceCollectionBox
         // 
         this.Controls.Add(this.textBox1);
         this.BackColor = System.Drawing.SystemColors.Window;
         this.Font = new System.Drawing.Font("Tahoma", 8.25F);
         this.ForeColor = System.Drawing.SystemColors.WindowText;
         this.Size = new System.Drawing.Size(152, 41);
         this.TabStop = false;
         ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion

      /// <summary>
      /// Does nothing without a running application. Read-only boxes get the themed background and
      /// the profile's read-only text colour, or system control colours when themes are off.
      /// Editable boxes get themed colours only when themes are on.
      /// </summary>
      public void SetTheme()
      {
         if (IElredorApplication.ElredorApplication != null)
         {
            this.SuspendLayout();
            if (this.ReadOnly)
            {
               if (this.useThemes)
               {
                  base.BackColor = ElredorThemedStyles.Common.Background;
                  base.ForeColor = IElredorApplication.ElredorApplication.UserProfileOptions.ReadOnlyTextColor;
               }
               else
               {
                  base.BackColor = System.Drawing.SystemColors.Control;
                  base.ForeColor = System.Drawing.SystemColors.ControlText;
               }
            }
            else
            {
               if (this.useThemes)
               {
                  base.BackColor = ElredorThemedStyles.Common.Background;
                  base.ForeColor = this.FontColor = ElredorThemedStyles.Common.Foreground;
                  base.ValidFontColor = ElredorThemedStyles.Common.Foreground;
               }
            }
            this.ResumeLayout(false);


         }

      }
      /// <summary>
      /// Rich text box with its own copy and paste menu. A paste through the menu or Ctrl+V raises
      /// PasteData, and the outer control adds navigation items to the menu.
      /// </summary>
      private class RichTextBoxEX : RichTextBox
      {
         private ElredorContextMenuStrip contextMenu;
         private ElredorToolStripMenuItem menuItemCopy;
         private ElredorCommand commandCopy;
         private ElredorToolStripMenuItem menuItemPaste;
         private ElredorCommand commandPaste;

         /// <summary>
         /// Owned by this box: the outer control adds them, and they are disposed here or when the
         /// menu is rebuilt.
         /// </summary>
         private List<ElredorToolStripMenuItem> extendedContextMenuItems = new List<ElredorToolStripMenuItem>();
         public List<ElredorToolStripMenuItem> ExtendedContextMenuItems
         {
            get
            {
               return extendedContextMenuItems;
            }
         }

         public event EventHandler PasteData;

         /// <summary>
         /// Registers the copy and paste commands with the given manager and sets a context menu
         /// holding only those two items.
         /// </summary>
         public RichTextBoxEX(ElredorCommandManager commandManager)
            : base()
         {
            //use normal context menu to get paste working in context menu
            this.contextMenu = new ElredorContextMenuStrip();
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(contextMenu_Opening);

            this.commandCopy = new ElredorCommand();
            this.commandPaste = new ElredorCommand();
            this.menuItemCopy = new ElredorToolStripMenuItem();
            this.menuItemPaste = new ElredorToolStripMenuItem();

            commandManager.Commands.Add(commandCopy);
            commandManager.Commands.Add(commandPaste);

            this.commandPaste.Execute += new ElredorCommandExecuteHandler(commandPaste_Execute);
            this.commandPaste.Caption = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.Paste;

            this.commandCopy.Execute += new ElredorCommandExecuteHandler(commandCopy_Execute);
            this.commandCopy.Caption = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.Copy;

            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new ElredorToolStripMenuItem[] { menuItemCopy, menuItemPaste });

            // 
            // menuItemCopy
            // 
            this.menuItemCopy.Command = this.commandCopy;
            this.menuItemCopy.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.ControlSection;
            this.menuItemCopy.Text = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.Copy;
            // 
            // menuItemPaste
            // 
            this.menuItemPaste.Command = this.commandPaste;
            this.menuItemPaste.ContextMenuSection = Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorContextMenuLocations.ControlSection;
            this.menuItemPaste.Text = Weltador.Elredor.Windows.Forms.CommonControls.Properties.Resources.Paste;

            this.ContextMenuStrip = this.contextMenu;
         }

         protected override void Dispose(bool disposing)
         {
            if (disposing)
            {
               this.contextMenu.Dispose();
               foreach (ElredorToolStripMenuItem menuItem in extendedContextMenuItems)
               {
                  if (!menuItem.IsDisposed)
                  {
                     menuItem.Dispose();
                  }
               }
            }

            base.Dispose(disposing);
         }

         /// <summary>
         /// Rebuilt on every opening. Paste is enabled only when the clipboard has text, Copy only
         /// with a selection. Each extended item is inserted at index 0, so items added as N1 and
         /// N2 show as N2, N1, Copy, Paste.
         /// </summary>
         private void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
         {
            this.menuItemPaste.Enabled = (Clipboard.GetDataObject() ?? new DataObject()).GetDataPresent(DataFormats.Text);
            this.menuItemCopy.Enabled = (this.SelectionLength > 0);
            this.contextMenu.Items.Clear();

            this.contextMenu.Items.Add(this.menuItemCopy);
            this.contextMenu.Items.Add(this.menuItemPaste);

            foreach (ElredorToolStripMenuItem menuItem in extendedContextMenuItems)
            {
               this.contextMenu.Items.Insert(0, menuItem);
            }
         }

         /// <summary>
         /// Pastes only the plain-text format, so rich formatting from the clipboard does not reach
         /// the entries, then raises PasteData.
         /// </summary>
         private void commandPaste_Execute(object sender, ElredorCommandExecuteEventArgs e)
         {
            this.Paste(DataFormats.GetFormat(DataFormats.Text));
            OnPasteData();
         }

         /// <summary>
         /// Places the box's full Text on the clipboard.
         /// </summary>
         private void commandCopy_Execute(object sender, ElredorCommandExecuteEventArgs e)
         {
            Clipboard.SetText(this.Text);
         }

         /// <summary>
         /// Ctrl+C copies the full Text when something is selected. Ctrl+V pastes plain text and
         /// raises PasteData. Both return true, so the base never handles these keys; other keys go
         /// to the base.
         /// </summary>
         protected override bool ProcessCmdKey(ref Message m, Keys keyData)
         {
            switch (keyData)
            {
               case Keys.C | Keys.Control:
                  if (this.SelectionLength > 0)
                  {
                     Clipboard.SetText(this.Text);
                  }
                  break;
               case Keys.V | Keys.Control:
                  Paste(DataFormats.GetFormat(DataFormats.Text));
                  OnPasteData();
                  break;
               default:
                  return base.ProcessCmdKey(ref m, keyData);
            }
            return true;
         }

         /// <summary>
         /// Clears the list and disposes its items, before the outer control adds a fresh set.
         /// </summary>
         public void ClearAndDisposeExtendedMenuItems()
         {
            ToolStripDisposeUtil.ClearAndDisposeItems(extendedContextMenuItems);
         }

         public void AddExtendedContextMenuItem(ElredorToolStripMenuItem item)
         {
            this.extendedContextMenuItems.Add(item);
         }

         /// <summary>
         /// Raised with null event arguments.
         /// </summary>
         private void OnPasteData()
         {
            if (this.PasteData != null)
            {
               this.PasteData(this, null);
            }
         }
      }
   }
}
