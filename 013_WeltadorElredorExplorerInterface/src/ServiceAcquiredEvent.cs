/*
 * Callback type that receives a service instance of type T.
 */
namespace Weltador.Elredor.Explorer.Interfaces
{
   public delegate void ServiceAcquiredEventHandler<T>(T service);
}
