namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Load states for main source.
   /// </summary>
   public enum LoadState
   {
      /// <summary>
      /// Value zero, the default.
      /// </summary>
      NotLoaded,
      /// <summary>
      /// Value one.
      /// </summary>
      Loaded,
      /// <summary>
      /// Value two.
      /// </summary>
      Failed
   }
}
