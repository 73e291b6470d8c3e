/*
 * Assembly-level attribute carrying one ElredorAssemblyType, set in the constructor and read back
 * through the property of the same name. The AttributeUsage does not set AllowMultiple, so an
 * assembly can carry it at most once.
 */
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Placed on an assembly to declare its ElredorAssemblyType.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ElredorAssemblyTypeAttribute : Attribute
    {
        private ElredorAssemblyType assemblyType;

        public ElredorAssemblyTypeAttribute(ElredorAssemblyType assemblyType)
        {
            this.assemblyType = assemblyType;
        }

        public ElredorAssemblyType ElredorAssemblyType
        {
            get { return assemblyType; }
        }
    }
}
