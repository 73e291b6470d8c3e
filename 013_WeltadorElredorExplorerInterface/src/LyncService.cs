/*
 * Presence states and detected client versions used with the Lync service contract.
 */
namespace Weltador.Elredor.Explorer.Interfaces {
   public enum PresenceStatus {
      None = 0,
      /// <summary>
      /// The Indeterminable values record why no presence status could be read.
      /// </summary>
      Indeterminable_LyncNotInstalled,
      Indeteminable_LyncSDKNotInstalled,
      Indeterminable_Other,
      Unknown,
      Offline,
      Free,
      Away,
      Busy,
      DoNotDisturb,
      Blocked,
   }

   public enum LyncVersion {
      Uninitialized = 0,
      None = 1,
      v2010 = 2,
      v2013 = 3,
   }
}
