/*
 * Serves as a rich text editor for a grid cell and exposes its content as a cell value in one of
 * three forms chosen by RTFValueType: RTF markup, plain text, or the RTF markup stored as UTF-16
 * bytes. Text changes are forwarded to DataGridEditorValueChanged subscribers unless the ignor
 * flag is set. GetFormattedDisplayValue turns a stored value into plain display text by loading it
 * into the separate formatterBox, so the editor's own content is not changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   [ToolboxItem(false)]
   public class ElredorGridRichTextBox : Weltador.Elredor.Windows.Forms.ElredorRichTextBox, IElredorDataGridEditorText, IElredorDataGridEditorFormattedDisplayValue
   {
      /// <summary>
      /// Set only while GetFormattedDisplayValue runs; while it is true, TextChanged on this
      /// control is not forwarded.
      /// </summary>
      private bool ignor;
      private ElredorDataGridRTFValueType rtfValueType = ElredorDataGridRTFValueType.RTF;
      /// <summary>
      /// Used only as a converter: RTF is loaded into it and its Text is read back as plain text.
      /// </summary>
      private Weltador.Elredor.Windows.Forms.ElredorRichTextBox formatterBox = new Weltador.Elredor.Windows.Forms.ElredorRichTextBox();
      private event EventHandler datagridEditorValueChanged;

      public ElredorGridRichTextBox()
      {       
         this.TextChanged+=new EventHandler(GridRichTextBox_TextChanged);
      }
      
      private string ConvertByteArrayToString(object bytes)
      {
         if (bytes != null)
         {
            // DBNull and any value that is not a byte array both give an empty string; byte arrays
            // are decoded as UTF-16 little-endian (Encoding.Unicode).
            if (bytes.GetType().Equals(typeof(DBNull)))
            {
               return string.Empty;
            }
            else
               if (bytes.GetType().Equals(typeof(byte[])))
            {
               return Encoding.Unicode.GetString((byte[])bytes);
            }            
         }
         return string.Empty;
      }

      private object ConvertStringToByteArray(string text)
      {
         // Empty text yields string.Empty instead of an array. Other text is encoded as UTF-16
         // with two bytes per character, so "ab" gives four bytes.
         if (text.Length > 0)
         {
            return Encoding.Unicode.GetBytes(text);
         }
         return string.Empty;
      }

      private void GridRichTextBox_TextChanged(object sender, EventArgs e)
      {
         if (!ignor && (datagridEditorValueChanged != null))
         {
            datagridEditorValueChanged(this, e);
         }
      }

      public virtual event EventHandler DataGridEditorValueChanged
      {
         add
         {
            EventHandler oldValue;
            EventHandler newValue = datagridEditorValueChanged;
            // Lock-free subscribe: the handler is combined with the current delegate, and the
            // result is published only if the field still holds that delegate. If another thread
            // changed the field, CompareExchange returns the newer value and the loop retries from
            // there.
            do
            {
               oldValue = newValue;
               EventHandler objectValue = (EventHandler)Delegate.Combine(oldValue, value);
               newValue = System.Threading.Interlocked.CompareExchange(
                 ref datagridEditorValueChanged, objectValue, oldValue);
            }
            while ((object)newValue != (object)oldValue);
         }
         remove
         {
            EventHandler oldValue;
            EventHandler newValue = datagridEditorValueChanged;
            // Same retry loop as add, using Delegate.Remove instead.
            do
            {
               oldValue = newValue;
               EventHandler objectValue = (EventHandler)Delegate.Remove(oldValue, value);
               newValue = System.Threading.Interlocked.CompareExchange(
                 ref datagridEditorValueChanged, objectValue, oldValue);
            }
            while ((object)newValue != (object)oldValue);
         }
      }

      #region IElredorDataGridEditorControl Members

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public virtual object CellValue
      {
         get
         {
            switch (rtfValueType)
            {
               // In ByteArray mode the RTF markup is what gets encoded, not the plain text.
               case ElredorDataGridRTFValueType.ByteArray:
                  return ConvertStringToByteArray(this.Rtf);
               case ElredorDataGridRTFValueType.RTF:
                  return this.Rtf;
               case ElredorDataGridRTFValueType.Text:
               default:
                  return this.Text;
            }           
         }
         set
         {
            // A null value clears the RTF whatever the value type.
            if (value != null)
            {
               switch (rtfValueType)
               {
                  case ElredorDataGridRTFValueType.ByteArray:
                     // ConvertByteArrayToString turns DBNull or a value that is not a byte array
                     // into an empty string, which clears the box.
                     this.Rtf = ConvertByteArrayToString(value);
                     break;
                  case ElredorDataGridRTFValueType.RTF:
                     this.Rtf = value.ToString();
                     break;
                  case ElredorDataGridRTFValueType.Text:
                  default:
                     this.Text = value.ToString();
                     break;
               }
            }
            else
            {
               this.Rtf =string.Empty;
            }            
         }
      }

      /// <summary>
      /// Gets or sets the value indicating the value type of rich editor.
      /// </summary>
      [Browsable(true)]
      [Description("Gets or sets the value indicating the value type of rich editor.")]
      [DefaultValue(typeof(ElredorDataGridRTFValueType), "RTF")]
      public ElredorDataGridRTFValueType RTFValueType
      {
         get
         {
            return rtfValueType;
         }
         set
         {
            rtfValueType = value;
         }
      }

      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public virtual int CursorPosition
      {
         get
         {
            return this.SelectionStart;
         }
         set
         {
            this.SelectionStart = value;
         }
      }
      #endregion

      #region IElredorDataGridEditorFormattedDisplayValue Members

      public virtual string GetFormattedDisplayValue(object cellValue)
      {
         string strValue = "";
         //this event handler was causing errors as there was
         //an extrordinary amount of nested method calls.
         //Added the ignore flag to combat this.
         ignor = true;
         // Null gives an empty string. In RTF and ByteArray modes the markup is rendered by
         // formatterBox and only its plain text is returned; Text mode returns ToString()
         // unchanged.
         if (cellValue != null)
         {
            switch (rtfValueType)
            {
               case ElredorDataGridRTFValueType.ByteArray:                  
                  formatterBox.Rtf = ConvertByteArrayToString(cellValue);
                  strValue = formatterBox.Text;
                  break;
               case ElredorDataGridRTFValueType.RTF:  
                  formatterBox.Rtf = cellValue.ToString(); 
                  strValue = formatterBox.Text;
                  break;
               case ElredorDataGridRTFValueType.Text:
               default:
                  strValue = cellValue.ToString();
                  break;
            }                                    
         }
         ignor = false;
         return strValue;
      }

      #endregion
   }
}
