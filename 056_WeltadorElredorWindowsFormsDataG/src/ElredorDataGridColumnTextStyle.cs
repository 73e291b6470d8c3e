/*
 * Holds the text-drawing settings for one data grid column. Alignment, line alignment and format
 * flags live in a single StringFormat that the public properties read and write directly, while
 * margin and visibility are plain fields. Setting Alignment also copies the value onto the column
 * editor's control when that control is a TextBox. Dispose releases the StringFormat.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
	public class ElredorDataGridColumnTextStyle:IDisposable
	{
		#region " Editor Member "

		/// <summary>
		/// Owning column. The Alignment setter reads column.Editor.control, so this field must be
		/// set before Alignment is assigned.
		/// </summary>
		internal ElredorDataGridColumn column;
		internal int cellTextMargin;
		/// <summary>
		/// Shared by the Alignment, LineAlignment and FormatFlags properties, which have no fields
		/// of their own, and released by Dispose.
		/// </summary>
		internal StringFormat stringFormat=new StringFormat();
		internal bool textVisible=true;

		/// <summary>
		/// These defaults match the DefaultValue attributes on the properties: Near on both axes
		/// and NoWrap, so text stays on one line.
		/// </summary>
		internal ElredorDataGridColumnTextStyle()
		{
			stringFormat.Alignment=StringAlignment.Near;
			stringFormat.LineAlignment=StringAlignment.Near;
			stringFormat.FormatFlags=StringFormatFlags.NoWrap;
		}

		#endregion

		#region " Public Instance Property "

		/// <summary>
		/// Gets or sets a value indicating the margine of cell text.
		/// </summary>
		[Category("Appearance"),DefaultValue(0)]
		[Description("Gets or sets a value indicating the margine of cell text.")]
		public int CellTextMargin
		{
			get
			{
				return cellTextMargin;
			}

			set
			{
				cellTextMargin=value;
			}

		}

		/// <summary>
		/// Indicates the cell text visible or not.
		/// </summary>
		[Category("Appearance"),DefaultValue(true)]
		[Description("Indicates the cell text visible or not.")]
		public bool TextVisible
		{
			get
			{
				return textVisible;
			}
			set
			{
				textVisible=value;
			}
		}

		

		[DefaultValue(typeof(StringAlignment),"Near")]
		[Description("Gets or sets text alignment information.")]
		public StringAlignment Alignment
		{
			get
			{
				return this.stringFormat.Alignment;
			}
			set
			{
				this.stringFormat.Alignment=value;
				// The alignment is copied only when the editor control is a TextBox; any other
				// editor control keeps its own alignment.
				TextBox txt=this.column.Editor.control as TextBox;
				if(txt!=null)
					switch(value)
					{
						case StringAlignment.Far:
							txt.TextAlign=HorizontalAlignment.Right;
							break;
						case StringAlignment.Center:
							txt.TextAlign=HorizontalAlignment.Center;
							break;
						case StringAlignment.Near:
							txt.TextAlign=HorizontalAlignment.Left;
							break;
					}
			}
		}

		[DefaultValue(typeof(StringAlignment),"Near")]
		[Description("Gets or sets the LineAlignment of the cell.")]
		public StringAlignment LineAlignment
		{
			get
			{
				return this.stringFormat.LineAlignment;
			}
			set
			{
				this.stringFormat.LineAlignment=value;
			}
		}

		[DefaultValue(typeof(StringFormatFlags),"NoWrap")]
		[Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.EnumEditor,Weltador.Elredor.Windows.Forms.CommonControls.Design","System.Drawing.Design.UITypeEditor")]
		[Description("Gets or sets a StringFormatFlags enumeration that contains formatting information")]
		public StringFormatFlags FormatFlags
		{
			get
			{
				return this.stringFormat.FormatFlags;
			}
			set
			{
				this.stringFormat.FormatFlags=value;
			}
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases the unmanaged resources used by Control and optionally releases the managed resources.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases the unmanaged resources used by Control and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release resource</param>
		protected virtual void Dispose(bool disposing)
		{
			// The StringFormat is released only when disposing is true, which is the case when
			// called through the public Dispose.
			if(disposing)
			{
				this.stringFormat.Dispose();
			}
		}

		#endregion
	}
}
