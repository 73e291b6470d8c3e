namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Used to handlers and providers to create and look for various services.
   /// </summary>
   public interface IElredorServiceManager
   {
      /// <summary>
      /// Retrieves a service specified by T. The same as GetService&lt;T&gt; but on any 
      /// situation it returns an instance. If the instance doesnt exist it tries to retrieve it.
      /// </summary>
      /// <param name="onServiceAquiredDelegate">If it does not retrive the service instance imediately
      /// the onServiceAsyncAquiredDelegate will be called after the service instance is established asynchronously </param>
      /// <returns></returns>
      T RequestService<T>(ServiceAcquiredEventHandler<T> onServiceAquiredDelegate = null);

      /// <summary>
      /// Adds the specified service provider. 
      /// </summary>
      /// <typeparam name="T">The type of the interface which the provider is attached to.</typeparam>
      /// <param name="serviceProviderInstance">The provider instance.</param>
      /// <param name="threadSafe">If this is a thread safe and volatile instance that lives through the entire session. </param>
      void AddServiceProvider<T>(T serviceProviderInstance, bool threadSafe = false);

      /// <summary>
      /// Retrieves the instance of the specified type.
      /// </summary>
      /// <typeparam name="T">The type of the interface which the provider is attached to.</typeparam>
      /// <returns></returns>
      T GetServiceProvider<T>();

      /// <summary>
      /// Alternative service mechanizm that uses strings instead of .NET type for sakes of servisec that are exposed to client. (PL/SQL or other languages that doesn't work with .NET types)
      /// </summary>
      /// <param name="serviceName"></param>
      /// <param name="serviceProviderInstance"></param>
      /// <param name="threadSafe"></param>
      void AddServiceProvider(string serviceName ,object serviceProviderInstance, bool threadSafe = false);

      /// <summary>
      /// Alternative service retrieval with strings. Same as GetServiceProvider&lt;T&gt; but uses string instead for service name.
      /// </summary>
      /// <param name="serviceName"></param>
      /// <returns></returns>
      object GetServiceProvider(string serviceName);
   }
}
