/*
 * Configuration factory that returns the system parameters and loads a fact map from its string
 * id.
 */
#region Using Directives

using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Util;

#endregion

namespace Weltador.Application.Br.Core.Interfaces
{
	public interface IBrSystemConfigurationFactory
	{
		SystemParameters GetSystemParameters();

		FactMap LoadFactMap(string id);
	}
}
