/*
 * A reference box that holds at most one referent and keeps it as the first entry of the base
 * class's referent list. Referent reads and replaces that entry. InvalidReferent carries text the
 * user typed that does not resolve, marking the entry Invalid and refreshing the display. The
 * binding hooks record the data source and member of the Referent binding, and
 * GetDataMembersForDataSource uses them with FormatString to list the fields the display depends
 * on. While autoSize is on, the height follows the height of a TextBox that has the same font.
 */
using System;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// Single-record variant of ElredorReferenceCollectionBox whose height follows the font unless
	/// AutoSize is turned off.
	/// </summary>
	[System.ComponentModel.DefaultProperty("Referent")]
	[ToolboxBitmap(typeof(ElredorReferenceBox), "Weltador.Elredor.Windows.Forms.ElredorReferenceBox.bmp"),
	ToolboxItem(true)]
	public class ElredorReferenceBox : ElredorReferenceCollectionBox, Weltador.Elredor.Windows.Forms.Interfaces.IElredorDataSourceAccessor
	{
		#region Constructors

		public ElredorReferenceBox()
		{
			// Sets the base property directly, because the hiding property below drops every
			// assignment.
			base.MultiSelect = false;
			ResetHeight();
			ResetMaximumHeight();
		}

		#endregion

		#region MultiSelect

		/// <summary>
		/// Hides the base property: it always reads false and ignores assignments, so single
		/// selection cannot be turned off.
		/// </summary>
		[System.ComponentModel.EditorBrowsable(EditorBrowsableState.Never),
		 System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 System.ComponentModel.Browsable(false)]
		public new bool MultiSelect
		{
			get
			{
				return false;
			}
			set
			{
				// Do nothing...
			}
		}

		#endregion

		#region DataSource

		/// <summary>
		/// Last invalid value; the InvalidReferent getter overwrites it whenever a record exists.
		/// </summary>
		private ElredorInvalidValue invalidValue;

		/// <summary>
		/// Captured from the Referent binding and compared by reference in
		/// GetDataMembersForDataSource.
		/// </summary>
		private ElredorBindingListBase dataSource;

		protected ElredorBindingListBase DataSource
		{
			get
			{
				return dataSource;
			}
			set
			{
				dataSource = value;
			}
		}

		#endregion

		#region DataMember

		private string dataMember;

		protected string DataMember
		{
			get
			{
				return dataMember;
			}
			set
			{
				dataMember = value;
			}
		}

		#endregion

		#region Font

		[System.ComponentModel.Description("Gets or sets the font of the text displayed by the control."),
		System.ComponentModel.Category("Behavior")]
		public override Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
				if (autoSize)
					ResetHeight();
			}
		}

		#endregion

		#region AutoSize

		[ System.ComponentModel.Browsable(false),
		System.ComponentModel.Description("Gets or sets a value indicating whether the height of the control automatically adjusts when the font assigned to the control is changed."),
		System.ComponentModel.Category("Behavior")]
		protected bool AutoSize
		{
			get
			{
				return autoSize;
			}
			set
			{
				autoSize = value;
				// Turning autoSize off keeps the last computed height, because ResetHeight does
				// nothing then.
				ResetHeight();
			}
		}
		/// <summary>
		/// Starting value from a default TextBox; ResetHeight replaces it with the height measured
		/// for the current font.
		/// </summary>
		private int fixedHeight = new TextBox().PreferredHeight;
		private bool autoSize = true;

		#endregion

		#region Referent

		[System.ComponentModel.Bindable(true),
		 System.ComponentModel.DefaultValue(null),
		 System.ComponentModel.Browsable(false)]
		public ElredorDataRow Referent
		{
			get
			{
				// Returns the first referent, or null when the list is empty.
				if (Referents.Count>0)
					return Referents[0];
				else
					return null;
			}
			set
			{
				// Clears first, so assigning null, DBNull or "" leaves the box empty instead of
				// keeping the old referent.
				ClearReferents();
				if (!IsNullValue(value))
				{
					this.AddReferent(value);
				}
			}
		}

		#endregion

		#region ReferentIsNull

		/// <summary>
		/// Gets or sets value indicating whether the value of the Referent property is null.
		/// </summary>
		[System.ComponentModel.Browsable(false),
		 System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ReferentIsNull
		{
			get
			{
				return this.Referents.Count == 0;
			}
			set
			{
				// Only true acts; assigning false leaves the referents as they are.
				if (value)
					ClearReferents();
			}
		}

		#endregion

		#region InvalidReferent

		/// <summary>
		/// Gets or sets the invalid referent.
		/// </summary>
		[System.ComponentModel.Browsable(false),
		 System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ElredorInvalidValue InvalidReferent
		{
			get
			{
				// Builds a new value from the current display text, so what the user typed since is
				// what the binding reads; with no record held the stored value is returned.
				if (this.referentRecords.Count > 0)
					invalidValue = new ElredorInvalidValue(this.referentRecords[0].DisplayName, "Invalid value.");
				return invalidValue;
			}
			// Adds a placeholder record when there is none and a value is given. A row is shown
			// with FormatString, and any other value is shown through ToString, or as "" if that
			// throws. The record is then marked Invalid. A null value blanks the existing record's
			// text but leaves its state unchanged.
			set
			{
				invalidValue = value;
				if (referentRecords.Count == 0 && invalidValue.Value != null)
					referentRecords.Add(new ReferentRecord("", ValidState.Invalid, null));
				if (invalidValue.Value != null)
				{
					if (invalidValue.Value is ElredorDataRow)
					{
						this.referentRecords[0].DisplayName = ((ElredorDataRow)invalidValue.Value).Format(this.FormatString);
					}
					else
					{
						if (invalidValue.Value != null)
							try
							{
								this.referentRecords[0].DisplayName = invalidValue.Value.ToString();
							}
							catch
							{
								this.referentRecords[0].DisplayName = "";
							}
					}
					this.referentRecords[0].State = ValidState.Invalid;
				}
				else
				{
					if (referentRecords.Count > 0)
						this.referentRecords[0].DisplayName = "";
				}
				ShowFromReferentRecords();
			}
		}

		#endregion

		#region BindingAdded

		protected override void BindingAdded(Weltador.Elredor.Windows.Forms.ElredorBinding elredorBinding)
		{
			base.BindingAdded(elredorBinding);
			// Only the Referent binding supplies the source and member used by
			// GetDataMembersForDataSource.
			if (elredorBinding.PropertyName == "Referent")
			{
				DataSource = elredorBinding.DataSource;
				DataMember = elredorBinding.DataMember;
			}
		}

		#endregion

		#region BindingRefreshed

		protected override void BindingRefreshed(Weltador.Elredor.Windows.Forms.ElredorBinding elredorBinding)
		{
			base.BindingRefreshed(elredorBinding);
			if (elredorBinding.PropertyName == "Referent")
			{
				DataSource = elredorBinding.DataSource;
				DataMember = elredorBinding.DataMember;
			}
		}

		#endregion

		#region BindingRemoved

		protected override void BindingRemoved(Weltador.Elredor.Windows.Forms.ElredorBinding elredorBinding)
		{
			base.BindingRemoved(elredorBinding);
			// Clears the source and member whichever property's binding was removed.
			this.DataSource = null;
			this.DataMember = String.Empty;
		}

		#endregion

		#region MultiLine

		[System.ComponentModel.DefaultValue(false)]
		public override bool MultiLine
		{
			get
			{
				return base.MultiLine;
			}
			set
			{
				base.MultiLine = value;
			}
		}

		#endregion

		#region SetBoundsCore

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Any new height passed in is ignored.
			// The new height is set to the height of the control based on its Font property...
			if (autoSize)
				height = fixedHeight;
			// With autoSize off, the requested height is passed through unchanged.
			base.SetBoundsCore(x, y, width, height, specified);		
		}

		#endregion

		#region GetDataMembersForDataSource

		/// <summary>
		/// Returns null unless dataSource is the recorded source and FormatString names at least
		/// one field. Example: FormatString "&lt;%Code%&gt; %Name%" with DataMember "Customer"
		/// matches "&lt;%Code%&gt;" and "%Name%". Trimming the angle brackets and percent signs
		/// gives "Customer.Code" and "Customer.Name".
		/// </summary>
		public string[] GetDataMembersForDataSource(object dataSource)
		{
			string[] dataMembers = null;
			if (DataSource == dataSource)
			{
				StringCollection dataMemberList = new StringCollection();
				// Get the quoted expressions in the formatString
				if (!Weltador.Elredor.ElredorString.IsEmpty(FormatString))
				{
					MatchCollection quotedFields = QuotedFieldExp.Matches(FormatString);
					foreach (Match m in quotedFields)
						dataMemberList.Add(((Weltador.Elredor.ElredorString.IsEmpty(DataMember)) ? "" : DataMember + ".") + m.Value.Trim(new char[] {'<', '>', '%'}));
				}
				if (dataMemberList.Count > 0)
				{
					dataMembers = new string[dataMemberList.Count];
					dataMemberList.CopyTo(dataMembers, 0);
					return dataMembers;
				}
			}
			return null;
		}

		#endregion

		#region OnCreateControl

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			ResetHeight();
		}

		#endregion

		#region ResetHeight

		private void ResetHeight()
		{
			if (autoSize)
			{
				// Measures a new TextBox with this font. The Height assignment then goes through
				// SetBoundsCore, which uses the same fixedHeight.
				TextBox temp = new TextBox();
				temp.Font = Font;
				fixedHeight = temp.Height;
				Height = fixedHeight;
			}
		}

		#endregion
		#region IsNullValue

		private static bool IsNullValue(object value)
		{
			// The empty string counts as null, the same as null and DBNull.
			return (value == null || value.Equals(System.DBNull.Value) || value.Equals(""));
		}

		#endregion

		#region Private variables

		/// <summary>
		/// Lazily matches %...% with any number of angle brackets on either side, so
		/// "&lt;%A%&gt;&lt;%B%&gt;" gives two matches, not one.
		/// </summary>
		private static readonly Regex QuotedFieldExp = new Regex(@"<*%.+?%>*");

		#endregion

	}
}
