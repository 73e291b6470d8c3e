namespace Weltador.Application.Br.Core.Interfaces
{
   /// <summary>
   /// Serializer whose state is exposed as a single string.
   /// </summary>
   public interface IStringSerializer : ISerializer
   {
      /// <summary>
      /// Get or set the value represented by this serializer.
      /// </summary>
      string Value
      {
         // Both get and set are required, so implementations must accept assignment.
         get; set;
      }
   }
}
