using System;
using System.ComponentModel;

using Weltador.Elredor.Windows.Forms;


namespace Weltador.Elredor.Windows.Forms
{
   // This class is used to add a history of all the texts used in the TextBox
   // This provides the ability to act as a CodeCompletion
   internal class TypeAheadTextBox : System.Windows.Forms.RichTextBox
   {
      private System.ComponentModel.Container components;

      /// <summary>
      /// Starts empty, so nothing matches until keywords are assigned.
      /// </summary>
      private StructKeyWord[] keyWordList = new StructKeyWord[0];
      private bool update;
      private bool autoCompleting; // is true during our update of text

      public StructKeyWord[] KeyWordList
      {
         get{ return keyWordList; }
         set{ keyWordList = value; }
      }

      internal bool AutoCompleting
      {
         get{ return autoCompleting; }
      }

      /// <summary>
      /// Adding to the container makes the container dispose this control along with its other
      /// components.
      /// </summary>
      public TypeAheadTextBox( System.ComponentModel.IContainer container )
      {
         ///
         /// Required for Windows.Forms Class Composition Designer support
         ///
         container.Add(this);
         InitializeComponent();
      }

      public TypeAheadTextBox()
      {
         ///
         /// Required for Windows.Forms Class Composition Designer support
         ///
         InitializeComponent();
      }

      protected override void Dispose( bool disposing )
      {
         if(disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Setting Text during completion raises TextChanged again. The flag skips that nested call,
      /// so handlers see one event per edit.
      /// </summary>
      protected override void OnTextChanged(EventArgs e)
      {
         if (!autoCompleting)
            AutoComplete(e);
      }

      private void AutoComplete(EventArgs e)
      {
         // detect autoCompleting condition
         autoCompleting = true;
         try
         {
            string text = Text.ToUpper();
            // update is true while Backspace or Delete is held, so a deletion is not immediately
            // re-completed.
            if( Elredor.ElredorString.IsEmpty(text) || update )
            {
               base.OnTextChanged(e);
               return;
            }

            //Iterate in the Collection to see if a word entered by user exists in the collection
            //if so, return this selected text
            System.Collections.IEnumerator enumerator = KeyWordList.GetEnumerator();
            bool match = false;
            // The first keyword in array order whose start matches, ignoring case, wins; Count
            // plays no part.
            while( enumerator.MoveNext() && !match )
            {   
               string sWord = ( (StructKeyWord)enumerator.Current ).KeyWord;
               if( sWord.ToUpper().IndexOf( text ) == 0 )
               {
                  update = true;
                  Text = sWord;
                  // The completed tail is selected so further typing replaces it. With "ab" typed
                  // and keyword "Abcde", the box shows "Abcde" with 3 characters selected from
                  // position 2, and the typed letters take the keyword's case.
                  this.SelectionStart = text.Length;
                  this.SelectionLength = sWord.Length - text.Length;
                  match = true;
                  update = false;
               }
            }

         base.OnTextChanged(e);
         }
         finally
         {
            // restore autocompleting state
            autoCompleting = false;
         }
      }

      protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
      {
         //capture the delete key

         if( e.KeyValue == (int)System.Windows.Forms.Keys.Back || e.KeyValue == (int)System.Windows.Forms.Keys.Delete )
            update = true;
         
         base.OnKeyDown(e);
      
      }

      protected override void OnKeyUp( System.Windows.Forms.KeyEventArgs e )
      {
         if( e.KeyValue == (int)System.Windows.Forms.Keys.Back || e.KeyValue == (int)System.Windows.Forms.Keys.Delete )
            update = false;
         
         base.OnKeyUp(e);
      }

      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
      }
   }
}
