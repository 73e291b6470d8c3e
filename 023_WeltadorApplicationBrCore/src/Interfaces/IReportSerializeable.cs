/*
 * Objects that read or write themselves through a single Exchange call with a serializer.
 */
namespace Weltador.Application.Br.Core.Interfaces
{
	public interface IReportSerializeable
	{
		void Exchange(IReportSerializer ser);
	}
}
