/*
 * A grid-cell drop-down editor whose list offers filter operators and context substitution
 * variables, chosen by the column's data type. The constructor sets up a two-column details
 * ListView, fills it through AddOperatorSymbols and sizes the drop-down from the item count. Text
 * assigned through the Text setter is appended after any operator already ending the current text
 * is stripped, so a new operator replaces the old one. Column widths follow the list on resize and
 * the editor width whenever the drop-down opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.ThemeManager;
using Weltador.Elredor.Windows.Forms.DataGrid.Properties;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
   class AlphaNumericEditor : ElredorDropDownList, IElredorThemeable
   {
      const char prefix = '#';
      const char suffix = '#';
      /// <summary>
      /// Stays null when CustomList is not a ListView, and the constructor then skips all list
      /// setup.
      /// </summary>
      ListView listView;
      Type type;

      internal AlphaNumericEditor(Type type)
      {
         InitializeComponent();

         this.ListType = ElredorDataGridDropDownListType.ListView;
         this.AlwaysReadOnly = false;
         this.TextControl.Mru = ElredorMruActivationType.Default;
         this.Type = type;
         this.ReadOnly = false;
         
         // Everything below depends on the list being a ListView.
         listView = CustomList as ListView;
         if(listView != null)
         {
            listView.SizeChanged += new EventHandler(listView_SizeChanged);
            // Column 0 holds the operator symbol and column 1 its bracketed description; a hidden
            // header style keeps only the rows visible.
            listView.Columns.AddRange(new ColumnHeader[] { new ColumnHeader(), new ColumnHeader() });
            listView.View = View.Details;
            listView.HeaderStyle = ColumnHeaderStyle.None;
            this.AddOperatorSymbols(type);

            // Height is row count times the first row's height (14 when empty) plus 18, e.g. 10
            // rows of 17 pixels give 188, an empty list gives 18.
            MaximumHeight = (listView.Items.Count * (listView.Items.Count > 0 ? listView.Items[0].Bounds.Height : 14)) + 18;
            // Column 0 is fitted to the symbols first so the resize handlers can give the
            // remaining width to column 1.
            listView.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
         }
      }

      private void InitializeComponent()
      {
			this.BackColor = Color.FromKnownColor( KnownColor.Control );
         this.Name = "AlphaNumericEditor";
      }

      protected override void OnParentChanged(EventArgs e)
      {
         base.OnParentChanged(e);
      }

      public override bool ShowDropDown
      {
         get
         {
            return base.ShowDropDown;
         }
         set
         {
            base.ShowDropDown = value;
            if(value)
            {
               // On opening, the description column takes whatever width the editor has beyond the
               // symbol column.
               listView.Columns[1].Width = this.Width - listView.Columns[0].Width;
            }
         }
      }

      public override object CellValue
      {
         get
         {
            return base.CellValue;
         }
         set
         {
            // Writes base.Text directly, bypassing this class's Text setter, so a cell value
            // replaces the text instead of being merged with an operator.
            if (value != null)
               base.Text = value.ToString();
            else
               base.Text = "";
         }
      }

      public override string Text
      {
         get
         {
            return base.Text;
         }
         set
         {
            // If the current text ends in a list entry, oldText is the trimmed text before it;
            // otherwise it is the text unchanged.
            string oldText = RemovePreviousOperator(base.Text);

            //No operator found, just add text
            if(oldText.Equals(base.Text))
            {
               // Appends when no operator was found, e.g. "10" plus "5" gives "105".
               base.Text += value;
               return;
            }
            // Replaces the trailing operator, e.g. "10 >" with value "<=" gives "10 <=".
            base.Text = oldText + value;
         }
      }

      private void listView_SizeChanged(object sender, EventArgs e)
      {
         // The vertical scrollbar width is subtracted as well, leaving room for it beside the
         // description column.
         listView.Columns[1].Width = listView.Width - listView.Columns[0].Width - SystemInformation.VerticalScrollBarWidth;
      }

      private string RemovePreviousOperator(string text)
      {
         string textTrim = text.Trim();
         string operatorFound = "";
         // Every list entry counts, including Boolean words and #-wrapped variables, and the
         // longest matching ending wins: for "5<>" both ">" and "<>" match, and "<>" is removed,
         // leaving "5".
         foreach(ListViewItem lvi in listView.Items)
         {
            if (textTrim.EndsWith(lvi.Text) && (lvi.Text.Length > operatorFound.Length))
               operatorFound = lvi.Text;
         }
         if (ElredorString.HasValue(operatorFound))
            return textTrim.Substring(0, textTrim.LastIndexOf(operatorFound));

         return text;
      }

      private void AddOperatorSymbols(Type type)
      {
         if(listView != null)
         {
            // Stays empty for Boolean and any type not listed, and that empty value is what gets
            // passed to the variable lookup.
            string datatype = "";
            TypeCode tc =  Type.GetTypeCode(type);
            switch(tc)
            {
               case TypeCode.String :
                  listView.Items.Add("%").SubItems.Add("(" + Properties.Resources.AnyValue + ")");
                  listView.Items.Add(">").SubItems.Add("(" + Properties.Resources.LargerThan + ")");
                  listView.Items.Add("<").SubItems.Add("(" + Properties.Resources.LessThan + ")");
                  listView.Items.Add(">=").SubItems.Add("(" + Properties.Resources.LargerOrEqualTo + ")");
                  listView.Items.Add("<=").SubItems.Add("(" + Properties.Resources.LessThenOrEqualTo + ")");
                  listView.Items.Add("<>").SubItems.Add("(" + Properties.Resources.NotEqualTo + ")");
                  listView.Items.Add(";").SubItems.Add("(" + Properties.Resources.Or + ")");
                  listView.Items.Add("!%").SubItems.Add("(" + Properties.Resources.NotLike + ")");
                  datatype = "STRING";
                  break;
               case TypeCode.Int16 :
               case TypeCode.UInt16 :
               case TypeCode.Int32 :
               case TypeCode.UInt32 :
               case TypeCode.Int64 :
               case TypeCode.UInt64 :
               case TypeCode.Double :
               case TypeCode.Decimal :
                  listView.Items.Add("%").SubItems.Add("(" + Properties.Resources.AnyValue + ")");
                  listView.Items.Add(">").SubItems.Add("(" + Properties.Resources.LargerThan + ")");
                  listView.Items.Add("<").SubItems.Add("(" + Properties.Resources.LessThan + ")");
                  listView.Items.Add(">=").SubItems.Add("(" + Properties.Resources.LargerOrEqualTo + ")");
                  listView.Items.Add("<=").SubItems.Add("(" + Properties.Resources.LessThenOrEqualTo + ")");
                  listView.Items.Add("<>").SubItems.Add("(" + Properties.Resources.NotEqualTo + ")");
                  listView.Items.Add(";").SubItems.Add("(" + Properties.Resources.Or + ")");                  
                  listView.Items.Add("..").SubItems.Add("(" + Properties.Resources.Between + ")");                  
                  datatype = "NUMBER";
                  break;
               case TypeCode.Boolean :
                  listView.Items.Add(Properties.Resources.True);
                  listView.Items.Add(Properties.Resources.False);
                  break;
            }

            // The no-value entry is added for every type, after the type-specific ones.
            listView.Items.Add("!").SubItems.Add("(" + Properties.Resources.NoValue + ")");

            //Add context substitution variables
            IElredorContextSubstitutionVariables context = IElredorApplication.ElredorApplication.ContextSubstitutionVariables;
            List<string> contextVariables = context.GetListOnDatatype(datatype);
            // Variables are sorted before they are added, so they follow the operators in
            // alphabetical order.
            contextVariables.Sort();
            foreach(string s in contextVariables)
            {
               // Each variable is shown wrapped as #name#, using the prefix and suffix characters.
               listView.Items.Add(prefix + s + suffix);
            }    
         }            
      }

      public Type Type
      {
         get
         {
            return type;
         }
         set
         {
            type = value;
         }
      }

      public bool BooleanValue
      {
         get
         {
            // True only when the trimmed text exactly equals the resource True word; any other
            // text, including the False word, gives false.
            if (this.Text.Trim() == Resources.True)
               return true;
            return false;
         }
      }

      public override void SetTheme()
      {
         base.SetTheme();
         // Gives the list the search-field colors on top of the base theme.
         listView.BackColor = ElredorColors.SearchFieldBackColor;
         listView.ForeColor = ElredorColors.SearchFieldText;

      }
   }
}
