
namespace Weltador.Elredor.Explorer.Interfaces
{
    public class FeatureAssemblyInfo
    {
        public string AssemblyName { get; private set; }
        public string Component { get; private set; }
        public FeatureAssemblyInfo(string assemblyName, string component)
        {
            this.AssemblyName = assemblyName;
            this.Component = component;
        }
    }
}
