/*
 * Holds a control's name, assembly name and class name, plus its property collection. Only the two
 * named constructors create that collection, and ControlProperties offers no setter.
 */
using System;

namespace Weltador.Elredor.ThemeManager
{
	public class ElredorControl
	{
		private String	controlName;
		private String	assemblyName;
		private String	className;
		private ElredorPropertyCollection controlProperties;
		
		/// <summary>
		/// Leaves every field null, including the property collection, so ControlProperties returns
		/// null for an object built this way.
		/// </summary>
		public ElredorControl()
		{
		}

		public ElredorControl( String controlName )
		{
			this.controlName = controlName;
			this.controlProperties = new ElredorPropertyCollection();
			assemblyName = "N/A";
			className = "N/A";
		}

		public ElredorControl( String controlName, String assemblyName, String  className )
		{
			this.controlName = controlName;
			this.className = className;
			this.assemblyName = assemblyName;
			this.controlProperties = new ElredorPropertyCollection();
		}

		public String ControlName
		{
			get
			{
				return controlName;
			}

			set
			{
				controlName = value;
			}
		}
		
		public String AssemblyName
		{
			get
			{
				return  assemblyName ;
			}

			set
			{
				assemblyName = value;
			}
		}

		public String ClassName
		{
			get
			{
				return  className ;
			}

			set
			{
				className = value;
			}
		}

		public ElredorPropertyCollection ControlProperties
		{
			 get
			{
				return controlProperties;
			}
		}
	}
}
