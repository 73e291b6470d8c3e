using Weltador.Application.PlantDesign.Schema;

namespace Weltador.Application.PlantDesign.PluginInterfaces
{
	/// <summary>
	/// What a plug-in tells the plug-in manager about itself. A plug-in class implements this
	/// and IBusinessObjectInstanceSerialization, which does the conversion.
	/// </summary>
	public interface IPlantDesignPlugin
	{
		string PluginProductVersion
		{
			get;
		}

		string PluginProductName
		{
			get;
		}

		string PluginCompanyName
		{
			get;
		}

		/// <summary>
		/// The schema the plug-in's data follows.
		/// </summary>
		IAISchema Schema
		{
			get;
			set;
		}
	}
}
