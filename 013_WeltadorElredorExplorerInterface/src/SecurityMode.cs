namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Check security mode for the UI.
   /// </summary>
   public enum SecurityMode
   {
      /// <summary>
      /// The first member, value zero, and so the default.
      /// </summary>
      SimulateNotGranted,
      /// <summary>
      /// Value one.
      /// </summary>
      DebugDisabled,
      /// <summary>
      /// Value two.
      /// </summary>
      Runtime
   }
}
