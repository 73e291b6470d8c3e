/*
 * A tool strip combo box that stores three pieces of placement data, PreDefinedLocationId,
 * ToolStripSection and PlacementIndex, as plain fields that do not affect how the control behaves.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// A combo box that carries placement data for a tool strip. It implements IElredorCommand, but no
	/// command ever drives it.
	/// </summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class ElredorToolStripComboBox : System.Windows.Forms.ToolStripComboBox, IElredorCommand, IElredorToolStripItem
	{
		private string preDefinedLocationId=string.Empty;
		private Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorToolStripSections toolStripSection;
		/// <summary>
		/// -1 matches the [DefaultValue(-1)] on PlacementIndex.
		/// </summary>
		private int index=-1;
		/// <summary>
		/// Created in InitializeComponent and disposed in Dispose.
		/// </summary>
		private IContainer components;
		
		public ElredorToolStripComboBox() : base()
		{		
			InitializeComponent();
		}
		/// <summary>
		/// A null container throws ArgumentNullException. Otherwise the combo box joins the
		/// container and is disposed along with it.
		/// </summary>
		public ElredorToolStripComboBox(IContainer container ) : this()
		{
			if(container==null)
			{
				throw new ArgumentNullException("container");
			}
			container.Add(this);
		}
	
		//Implementing IElredorCommand inteface
		[Browsable(false)]
		[DefaultValue(null)]
		[Localizable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ElredorCommand Command
		{
			// The setter discards the value and the getter always returns null, so code that reads
			// Command through IElredorCommand finds no command bound.
			set{}
			get{ return null; }
		}

		[Browsable(false)]
		[Localizable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue("")]
		public string PreDefinedLocationId
		{
			get { return preDefinedLocationId; }
			set 
			{ 
				if(preDefinedLocationId != value)
				{
					preDefinedLocationId = value;
				}
			}
		}
		[DefaultValue(Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorToolStripSections.FeatureSection)]
		[Browsable(false)]
		public Weltador.Elredor.Windows.Forms.CommandUIProvider.ElredorToolStripSections ToolStripSection
		{
			get { return toolStripSection; }
			set 
			{ 
				if (value != toolStripSection)
				{
					toolStripSection = value;
				}
			}
		}

		[Browsable(false)]
		[DefaultValue(-1)]
		public int PlacementIndex
		{
			get { return index; }
			set 
			{ 
				if(value != index)
				{
					index = value;
				}
			}
		}

		/// <summary>
		/// Disposes the components container created in InitializeComponent before the base control
		/// is disposed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{					
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
