/*
 * Lets the user pick one row reference from a fixed drop-down list whose items are ElredorDataRow
 * objects or DBNull. Items are owner-drawn: rows show their formatted text and DBNull shows
 * "(none)". Choosing an entry assigns Referent, and assigning Referent selects the first item with
 * matching formatted text, so selection and referent follow each other through
 * OnSelectedIndexChanged. Every Referent assignment raises ReferentChanged. The redeclared
 * SelectedValue, SelectedItem, ValueMember and DropDownStyle have no setters and are hidden from
 * the designer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
   public class ElredorReferenceComboBox : ElredorComboBox
   {
      private System.ComponentModel.Container components = null;
      private object referent;

      public ElredorReferenceComboBox()
      {
         InitializeComponent();

         // DropDownList prevents typing free text, and OwnerDrawFixed routes the painting of each
         // item through OnDrawItem.
         base.DropDownStyle = ComboBoxStyle.DropDownList;
         DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      }

      protected override void Dispose( bool disposing )
      {
         if( disposing )
            if (components != null) 
               components.Dispose();
         base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }

      protected override void OnDrawItem(DrawItemEventArgs e)
      {
         base.OnDrawItem(e);

         e.DrawBackground();
         string text = "";
         // Index -1 means there is no item to draw, so the text stays empty and only the
         // background is painted.
         if (e.Index!=-1) 
         {
            object referent = Items[e.Index];
            // Every item that is not DBNull is cast to ElredorDataRow, so any other item type throws
            // InvalidCastException here.
            if (null == (referent as System.DBNull))
            {
               ElredorDataRow row = (ElredorDataRow)referent;
               text = row.Format( row.Columns.FormatString );
            }
            else
               text = "(none)";
         }
         e.Graphics.DrawString(text, e.Font, new SolidBrush(e.ForeColor), e.Bounds);                           
      }

      [
         Bindable(false),
         DefaultValue(null),
         Browsable(false),
         ReadOnly(true)
      ]
      public new object SelectedValue
      {
         get {return base.SelectedValue;}
      }

      [
         Browsable(false),
         DefaultValue(null),
         Bindable(false),
         ReadOnly(true)
      ]
      public new object SelectedItem
      {
         get {return base.SelectedItem;}
      }

      [Browsable(false)]
      [ReadOnly(true)]
      public new string ValueMember
      {
         get {return base.ValueMember;}
      }

      [Browsable(false)]
      [ReadOnly(true)]
      public new ComboBoxStyle DropDownStyle
      {
         // Fixed to DropDownList. There is no setter, so the style cannot be changed through this
         // type.
         get {return System.Windows.Forms.ComboBoxStyle.DropDownList;}
      }

      [
         Browsable(false),
         DefaultValue(null),
         Bindable(true)
      ]
      public object Referent
      {
         // Returns null for anything that is not an ElredorDataRow, DBNull included.
         get { return referent as ElredorDataRow; }
         set 
         {
            object oldVal = value;
            if (!Items.Contains(value))
               System.Console.WriteLine("Not in list");
            // The field keeps the raw value, including DBNull, but the getter exposes it only when
            // it is a row.
            referent = value;
            OnReferentChanged();

            if (oldVal != referent)
               System.Console.WriteLine("Value omitted");

            // this has to be done since references are comparing the row objects and not KEYREF
            ElredorDataRow row = oldVal as ElredorDataRow;
            if (row == null)
               return;
            string value_toString = row.Format(row.Columns.FormatString);
            
            // Rows are matched by formatted text, so a different row object with the same text is
            // found, and the first match wins. Setting SelectedIndex re-enters this setter through
            // OnSelectedIndexChanged with the list's own item.
            for(int i = 0; i < this.Items.Count; i++)
            {
               row = this.Items[i] as ElredorDataRow;
               if ((row != null) && (value_toString == row.Format(row.Columns.FormatString)))
               {
                  this.SelectedIndex = i;
                  break;
               }
            }  
         }
      }

      [Browsable(false)]
      public bool ReferentIsNull
      {
         get
         {
            // This is judged from the selection, not from the referent field, which keeps its last
            // value after the selection is cleared.
            return this.SelectedIndex == -1;
         }
         set 
         {
            if (value)
            {
               // OnSelectedIndexChanged does not pass index -1 on to Referent, so ReferentChanged
               // is raised here explicitly.
               SelectedIndex = -1;
               OnReferentChanged();
            }
         }
      }

      protected override void OnSelectedIndexChanged(EventArgs e)
      {
         base.OnSelectedIndexChanged(e);
         // A cleared selection leaves the referent as it was.
         if (SelectedIndex != -1)
            Referent = Items[SelectedIndex];
      }

      /// <summary>
      /// This is the backing delegate for ReferentChanged, invoked only by OnReferentChanged.
      /// </summary>
      EventHandler cs;
      public event EventHandler ReferentChanged
      {
         add {cs += value;}
         remove {cs -= value;}
      }

      protected virtual void OnReferentChanged()
      {
         if (cs != null)
            cs(this, new EventArgs());
      }
   }
}
