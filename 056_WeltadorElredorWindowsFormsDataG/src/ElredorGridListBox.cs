/*
 * Provides a list box used as the drop-down list of a grid cell, and a design-time editor for its
 * items. The owning ElredorDropDownList is stored through the explicit IElredorDropDownList
 * property, and Items is re-declared only to attach the custom editor. When a designer edits
 * Items, ItemCollectionEditor takes the list box from the context and opens a form in which each
 * text line becomes one string item. Before the new items are stored, it marks the owning
 * drop-down list dirty through SetComponentDirty.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using System.Resources;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   /// <summary>
   /// List box shown as a grid cell's drop-down list; the owning ElredorDropDownList is attached
   /// through the IElredorDropDownList interface.
   /// </summary>
   [ToolboxItem(false)]
   public class ElredorGridListBox : ListBox, IElredorDropDownList
   {
      //--------------------------------------------------------------------
      // Private members
      //--------------------------------------------------------------------   
      private ElredorDropDownList dList;

      //--------------------------------------------------------------------
      // Public members
      //--------------------------------------------------------------------
      #region IElredorDropDownList Members

      //--------------------------------------------------------------------
      /// <summary>
      /// Gets the item collection.
      /// </summary>
      [Localizable(true)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)                              ]
      [Editor(typeof(ItemCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
      public new ObjectCollection Items
      {
         get 
         {
            // The new declaration only adds the designer attributes; reads go straight to the base
            // ListBox collection.
            return base.Items;
         }
      }


      //--------------------------------------------------------------------
      //Get or Set ElredorDropDownList.
      //--------------------------------------------------------------------
      ElredorDropDownList IElredorDropDownList.DropDownControl
      {
         get
         { 
            return dList; 
         }
         set
         { 
            // SetItems in the nested editor reaches this field through lv.dList, so it has to be
            // assigned before the items are edited in the designer.
            dList = value;             
         }
      }
      #endregion


      //--------------------------------------------------------------------
      //Constructors
      //--------------------------------------------------------------------
      public ElredorGridListBox()
      {
      }
      
      private class ItemCollectionEditor : CollectionEditor
      {
         ElredorGridListBox lv = null;

         //--------------------------------------------------------------------
         //Constructor
         //--------------------------------------------------------------------
         public ItemCollectionEditor( Type type )
            : base(type)
         {
         }


         //--------------------------------------------------------------------
         //Create the string collection form
         //--------------------------------------------------------------------
         protected override CollectionForm CreateCollectionForm()
         {
            CollectionForm form = new StringCollectionForm(this);

            return form;
         }

         protected override string HelpTopic
         {
            get
            {
               return "net.ComponentModel.StringCollectionEditor";
            }
         }


         public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
         {
            if(context != null)
            {
               // Keeps the list box being edited so that SetItems can reach its owning drop-down
               // list; lv holds the instance from the last call that had a context.
               lv = (ElredorGridListBox)context.Instance;
            }
            return base.EditValue (context, provider, value);
         }

         protected override Object SetItems(Object editValue, Object[] value)
         {
            // The owning drop-down list is marked dirty before the base editor stores the new
            // items.
            lv.dList.SetComponentDirty();
            return base.SetItems(editValue, value);
         } 

         private class StringCollectionForm : CollectionEditor.CollectionForm
			{
				private Button cancelButton;
				private ItemCollectionEditor editor;
				private Label instruction;
				private Button okButton;
				private TextBox textEntry;

				public StringCollectionForm(CollectionEditor editor)
				  : base(editor)
				{
					this.editor = (ItemCollectionEditor)editor;
					InitializeComponent();
					HookEvents();
				}

				private void Edit1_keyDown(object sender, KeyEventArgs e)
				{
					// Escape in the multiline text box presses Cancel, and the key is marked
					// handled so it goes no further.
					if (e.KeyCode == Keys.Escape)
					{
						cancelButton.PerformClick();
						e.Handled = true;
					}
				}

				private void Form_HelpRequested(Object sender, HelpEventArgs e)
				{
					editor.ShowHelp();
				}

				private void HookEvents()
				{
					textEntry.KeyDown += new KeyEventHandler(this.Edit1_keyDown);
					okButton.Click += new EventHandler(this.OKButton_click);
					// Only the help-button click is hooked here; the form's HelpRequested handler
					// is attached in InitializeComponent.
					this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.StringCollectionEditor_HelpButtonClicked);
				}

				private void InitializeComponent()
				{
               instruction = new Label();
               textEntry = new TextBox();
               okButton = new Button();
               cancelButton = new Button();
              
               this.SuspendLayout();

               this.instruction.AutoSize = true;
               this.instruction.Location = new System.Drawing.Point(9, 10);
               this.instruction.Margin = new Padding(3, 1, 3, 0);
               this.instruction.Name = "instruction";
               this.instruction.Size = new System.Drawing.Size(227, 13);
               this.instruction.TabIndex = 1;
               this.instruction.Text = "Enter the strings in the collection (one per line):";

               this.textEntry.AcceptsReturn = true;
               this.textEntry.AcceptsTab = true;
               this.textEntry.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
               this.textEntry.Location = new System.Drawing.Point(12, 26);
               this.textEntry.Multiline = true;
               this.textEntry.Name = "textEntry";
               this.textEntry.ScrollBars = ScrollBars.Both;
               this.textEntry.Size = new System.Drawing.Size(324, 195);
               this.textEntry.TabIndex = 2;
               this.textEntry.WordWrap = false;

               this.okButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
               this.okButton.Location = new System.Drawing.Point(181, 234);
               this.okButton.Margin = new Padding(0, 0, 3, 0);
               this.okButton.Name = "okButton";
               this.okButton.Size = new System.Drawing.Size(75, 23);
               this.okButton.TabIndex = 0;
               this.okButton.Text = "OK";

               this.cancelButton.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
               this.cancelButton.Location = new System.Drawing.Point(261, 234);
               this.cancelButton.Margin = new Padding(3, 0, 0, 0);
               this.cancelButton.Name = "cancelButton";
               this.cancelButton.Size = new System.Drawing.Size(75, 23);
               this.cancelButton.TabIndex = 1;
               this.cancelButton.Text = "Cancel";

               this.AcceptButton = this.okButton;
               this.CancelButton = this.cancelButton;
               this.ClientSize = new System.Drawing.Size(348, 266);
               this.Controls.Add(this.cancelButton);
               this.Controls.Add(this.okButton);
               this.Controls.Add(this.instruction);
               this.Controls.Add(this.textEntry);
               this.HelpButton = true;
               this.MaximizeBox = false;
               this.MinimizeBox = false;
               this.Name = "StringCollectionForm";
               this.ShowIcon = false;
               this.ShowInTaskbar = false;
               this.StartPosition = FormStartPosition.CenterParent;
               this.Text = "String collection editor";

               this.HelpRequested += new HelpEventHandler(this.Form_HelpRequested);
              
               this.ResumeLayout(false);
               this.PerformLayout();
				}

				private void OKButton_click(object sender, EventArgs e)
				{   
					// Get results
					char[] delim = {'\n'};
					char[] delimTrim = {'\r'};
					// Splitting on '\n' and then trimming '\r' gives the same items for both
					// "\r\n" and "\n" endings, so "a\r\nb" becomes "a\r","b" and then "a","b".
					string[] keywordList = textEntry.Text.Split(delim);
               object[] oldKeywordList = Items;
               int numKeywordItems = keywordList.Length;

					// Trim '\r' chars at all list items
					for(int n=0;n<numKeywordItems; n++)
						keywordList[n] = keywordList[n].Trim(delimTrim);

               // Detect whether the list values changed.
               bool newValues = true;
               // The text counts as unchanged only when the line count matches and every line
               // equals the existing item at the same position; the loop stops at the first
               // difference, which leaves i below the count.
               if(numKeywordItems == oldKeywordList.Length)
               {
                  int i;
                  for( i = 0; i < numKeywordItems; i++)
                  {
                     if(!keywordList[i].Equals((string)oldKeywordList[i]))
                        break;
                  }
                  if(i == numKeywordItems)
                  {
                     newValues = false;
                  }
               }

               if(!newValues)
               {
                  // An unchanged list closes as Cancel, so the collection keeps its current items.
                  this.DialogResult = DialogResult.Cancel;
               }
               else
               {

                  // Trim an empty final line
                  // if any        and     is empty:
                  if(keywordList.Length > 0  &&  keywordList[keywordList.Length-1].Length == 0)
                     numKeywordItems -= 1;

                  // Create new array and copy item                  
                  object[] values = new object[numKeywordItems];
                  // For the text "a\r\nb\r\n" the split gives three lines, the last one empty,
                  // which is dropped so the items become "a" and "b". The comparison runs before
                  // this trim, so that text counts as changed even against the items a and b.
                  for(int n = 0;n < numKeywordItems; n++) values[n] = keywordList[n];
                  // Return new items
                  Items = values;
                  this.DialogResult = DialogResult.OK;
               }
               this.Close();
				}

				protected override void OnEditValueChanged()
				{
					// Get collection from base editor
					object[] collectionItems = Items;
					// Only string items are put in the text, joined by "\r\n"; items of other
					// types are left out.
					string editorValue = string.Empty;

					// Add all string keywords in collection to textEntry window
					for(int n = 0;n < collectionItems.Length; n++)
					{
						if(collectionItems[n] is string)
						{
							editorValue += ((string)collectionItems[n]);
							if(n != collectionItems.Length-1)
								editorValue += "\r\n";
						}
					}
					textEntry.Text = editorValue;
				}

				private void StringCollectionEditor_HelpButtonClicked(Object sender, CancelEventArgs e)
				{
					e.Cancel = true;
					// Cancelling the event stops the default help-button handling, and the
					// editor's help is shown in its place.
					editor.ShowHelp();
				}
			}
      }
   }
}
