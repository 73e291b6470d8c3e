namespace Weltador.Application.Br.Bres.Ooxml.OoxmlAddin
{
    using Weltador.Application.Br.Core.Interfaces;
    using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
    using Weltador.Application.Br.Util;

    public class BrSystemConfigurationFactory : IBrSystemConfigurationFactory
    {
        // Method descriptions can be found in the method definitions at the Interface class
        public SystemParameters GetSystemParameters()
        {
            // No system parameters exist in this loader, so callers must cope with a null result.
            return null;
        }

        public FactMap LoadFactMap(string id)
        {
            // Always null whatever the id, so no fact map is ever loaded here.
            return null;
        }
    }
}
