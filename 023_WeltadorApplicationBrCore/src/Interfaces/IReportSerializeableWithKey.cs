/*
 * A serializable object that also exposes an object key.
 */
#region Using Directives


#endregion

namespace Weltador.Application.Br.Core.Interfaces
{
	public interface IReportSerializeableWithKey : IReportSerializeable
	{
		object Key { get; }
	}
}
