/*
 * Creates design-model objects from a runtime type and constructor arguments. It can return them
 * either as serializable objects or as designable objects.
 */
#region Using Directives

using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;

#endregion

namespace Weltador.Application.Br.Core.Interfaces
{
	public interface IDesignObjectFactory
	{
        IReportSerializeable CreateSerializableObject(System.Type t, IConstructorArgs args);

		IReportDesignable CreateObject(System.Type t, IConstructorArgs args);
	}
}
