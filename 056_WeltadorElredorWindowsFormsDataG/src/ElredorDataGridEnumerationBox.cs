/*
 * Shows the display values of an enumeration type in a read-only drop-down list, optionally
 * followed by an empty entry. The list box may not exist yet when EnumerationType is set, so the
 * values are staged in arr and copied once OnListControlAdded runs. UseEmptyValue and SetMandatory
 * add or remove the empty entry in whichever store is current.
 */
using System;
using Weltador.Elredor.Data.Typed;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	[ToolboxItem(false)]
	public class ElredorDataGridEnumerationBox : ElredorDropDownList
	{
		#region declarations

		private Type enumerationType;
		private System.Windows.Forms.ListBox listBox;
		private bool useEmptyValue = true;
		private ArrayList arr = new ArrayList();

		#endregion

		#region initialization
		/// <summary>
		/// Class constructor.
		/// </summary>
		public ElredorDataGridEnumerationBox():base()
		{
			AlwaysReadOnly = true;
			ReadOnly = true;
		}
		#endregion 
	
		#region Properties
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false),DefaultValue(false)]
		public Type EnumerationType
		{
			
			get
			{
				return enumerationType;
			}

			set
			{
				this.enumerationType = value;
				// listBox is refreshed on every set, so later UseEmptyValue or SetMandatory calls
				// target the list box if it exists and arr otherwise. When GetDisplayValues
				// returns null, both stores keep their previous entries.
				listBox = this.CustomList as ListBox;
				string[] displayMemberStrings = ElredorTypedEnumeration.GetDisplayValues(value);
				if (displayMemberStrings != null)
				{
					if (listBox != null) 
					{	
                        // Cleared first so that switching types does not mix the entries of two
                        // enumerations.
                        listBox.Items.Clear();
						for (int i = 0; i< displayMemberStrings.Length ; i++ )
						{
							listBox.Items.Add(displayMemberStrings[i]);
						}
						if (useEmptyValue) listBox.Items.Add("");
					}
					else
					{
						arr.Clear();
						for (int i = 0; i< displayMemberStrings.Length ; i++ )
						{
							arr.Add(displayMemberStrings[i]);
						}
						if (useEmptyValue) arr.Add("");
					}
				}
			}
		}

        [DefaultValue(true)]
        public bool UseEmptyValue
        {
            get { return this.useEmptyValue;}
            set
            {
		        useEmptyValue = value;
		        if (listBox != null) 
		        {
			        // Adds the empty entry only if it is absent and removes it only if it is
			        // present, so repeated calls do not pile up blanks.
			        if ( useEmptyValue && !listBox.Items.Contains("")) listBox.Items.Add("");
			        else if ( !useEmptyValue && listBox.Items.Contains("")) listBox.Items.Remove("");
		        }
		        else
		        {
			        if ( useEmptyValue && !arr.Contains("")) arr.Add("");
			        else if ( !useEmptyValue && arr.Contains("")) arr.Remove("");
		        }
            }
        }


		[DefaultValue(ElredorMruActivationType.Disabled), Category("MostRecentlyUsed")]
		public ElredorMruActivationType Mru 
		{ 
			get
            {
				return this.TextControl.Mru;
			}
			set 
			{
				// Assigns only on a change, leaving TextControl.Mru untouched when the value is
				// the same.
				if (value != TextControl.Mru)
				{
					TextControl.Mru = value;
				}
			}
		}

		#endregion 

		internal void SetMandatory(bool mandatory) 
		{ 
			// Acts only while empty values are allowed: mandatory removes the empty entry and
			// optional restores it; with UseEmptyValue false nothing changes.
			if (useEmptyValue)
			{
				if (listBox != null) 
				{
					if ( !mandatory && !listBox.Items.Contains("")) listBox.Items.Add("");
					else if (mandatory && listBox.Items.Contains("")) listBox.Items.Remove("");
				}
				else
				{
					if ( !mandatory && !arr.Contains("")) arr.Add("");
					else if (mandatory && arr.Contains("")) arr.Remove("");
				}
			}
		} 

		protected internal override void OnListControlAdded(EventArgs e)
		{
			base.OnListControlAdded (e);
			// Copies the staged values only when no list box was known yet and arr holds
			// something; the new list box is not cleared first.
			if ((listBox == null)&& (arr.Count > 0))
			{
				this.listBox = this.CustomList as ListBox;
			
				for (int i = 0 ; i < arr.Count ; i++)
				{
					listBox.Items.Add(arr[i]);
				}
			}
		}


	}
}
