/*
 * Every service exposes a read-only ServerServiceName string.
 */
namespace Weltador.Application.Br.Authenticator.Interfaces
{
   public interface IServiceBase
   {
      string ServerServiceName { get; }
   }
}
