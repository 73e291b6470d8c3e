using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// The technology that application form supports.
   /// </summary>
   [Flags]
   public enum ElredorApplicationSearchDomainViewTechnology
   {
      ///<summary>Default.</summary>
      None = 0x00,
      ///<summary>Web Client support.</summary>
      WebClient = 0x01,
      ///<summary>Smart Client support.</summary>
      ApplicationForms = 0x02,
      ///<summary>Native feature support.</summary>
      NativeFeature = 0x04,
      ///<summary>RWC support.</summary>
      RWC = 0x08,
   }
}
