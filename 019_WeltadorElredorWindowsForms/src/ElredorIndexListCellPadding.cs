using System;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms {

	/// <summary>
	/// Defines the internal padding that will be applied to all the cells displayed in 
	/// the alphabetic list (ElredorIndexList).
	/// 
	/// Internal padding is the space left between the inner border of ElredorIndexList and 
	/// the outer border of the cells in the same.
	/// </summary>
	[TypeConverter(typeof(ElredorIndexListCellPaddingConverter))]
	public class ElredorIndexListCellPadding {

		#region Constructors
		//===============================================================================
		//  Constructors
		//===============================================================================

		public ElredorIndexListCellPadding() {
			// Bottom starts at 2 while the other sides start at 0, which matches the DefaultValue
			// attributes on each property, so the designer only serializes sides that differ from
			// these values.
			top    = 0;
			left   = 0;
			right  = 0;
			bottom = 2;
		}
		#endregion
		
		#region Methods
		//===============================================================================
		//  Methods
		//===============================================================================

		public override string ToString() {
			// Sides are listed Top, Bottom, Left, Right, which differs from the order the
			// converter shows them in the property grid.
			return "Top=" + Top + ", " + 
				"Bottom=" + Bottom + ", " + 
				"Left=" + Left + ", " +
				"Right=" + Right;
		}
		#endregion
		
		#region Properties
		//===============================================================================
		//  Properties
		//===============================================================================
		[Description("Space in pixels to be left inside all borders.")]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(0)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int All {
			
			get {
				// All reports a value only when the four sides are equal; otherwise it returns 0.
				// For example, with the default Bottom of 2 and the others 0, All reads 0.
				if (Top == Bottom && Top == Left && Top == Right)
					return Top;
				else
					return 0;
			}
			// All is hidden from designer serialization, so setting it persists only through the
			// four side properties it writes.
			set {
				// Zero is accepted despite the message text; only negative values throw, and
				// nothing is assigned before the check passes.
				if (value < 0)
					throw new System.ArgumentOutOfRangeException("value", value, "should be positive");

				Top = value;
				Bottom = value;
				Left = value;
				Right = value;
			}
		}

		[Description("Space in pixels to be left after the top border.")]
		[RefreshProperties(RefreshProperties.All)]
		[DefaultValue(0)]
		public int Top {
			get {
				return top;
			}
			set {
				if (value < 0)
					throw new System.ArgumentOutOfRangeException("value", value, "should be positive.");
				top = value;
			}
		}

		[DefaultValue(2)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Space in pixels to be left before the bottom border.")]
		public int Bottom {
			get {
				return bottom;
			}
			set {
				if (value < 0)
					throw new System.ArgumentOutOfRangeException("value", value, "should be positive.");
				bottom = value;
			}
		}

		[Description("Space in pixels to be left after the left border.")]
		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.All)]
		public int Left {
			get {
				return left;
			}
			set {
				if (value < 0)
					throw new System.ArgumentOutOfRangeException("value", value, "should be positive.");
				left = value;
			}
		}

		[DefaultValue(0)]
		[RefreshProperties(RefreshProperties.All)]
		[Description("Space in pixels to be left before the right border.")]
		public int Right {
			get {
				return right;
			}
			set {
				if (value < 0)
					throw new System.ArgumentOutOfRangeException("value", value, "should be positive.");
				right = value;
			}
		}
		#endregion
		#region Fields
		//===============================================================================
		//  Fields
		//===============================================================================
		private      int bottom;
		private      int left;
		private      int right;
		private      int top;
		#endregion
	}


	/// <summary>
	/// Converts <see cref="Weltador.Elredor.Windows.Forms.ElredorIndexListCellPadding" /> from 
	/// one data type to another.
	/// </summary>
	public class ElredorIndexListCellPaddingConverter : TypeConverter {
			
		#region Methods
		//===============================================================================
		//  Methods
		//===============================================================================

        /// <summary>
        /// Return the collection of properties for the ElredorIndexListCellPadding.
        /// </summary>
        /// <param name="context">Describes the context information of a type.</param>
        /// <param name="value">A value of type <see cref="System.Object" />.</param>
        /// <param name="attributes">An array of type <see cref="System.Attribute" /> to be used as a filter.</param>
        /// <returns>                The collection of properties for the object represented by the value
        ///                          parameter, or <see langword="null" /> if there are no properties.</returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			// The converter ignores the value and context and always describes the padding type,
			// so the grid expands any instance with the same five properties.
			PropertyDescriptorCollection p = TypeDescriptor.GetProperties(typeof(ElredorIndexListCellPadding), attributes);
			// Property names not present on the type are ignored by Sort, so a renamed property
			// falls back to alphabetical placement after these.
			string[] sortOrder = new string[] {"All", "Left", "Top", "Right", "Bottom" };
			return p.Sort(sortOrder);
		}	

		/// <summary>
		/// Returning true makes the property grid show the padding as an expandable node that uses
		/// GetProperties.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
			return true;
		}
		#endregion
	}
}
