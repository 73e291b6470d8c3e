using System;

namespace Weltador.Elredor.Diagnostics
{
   /// <summary>
   /// Event usually fired by Translations trace. Since we are referincing Weltador.Elredor.Core in Translations,
   /// we are unable to reference Weltador.Elredor.Diagnostics in the same time - this would make circural references
   /// which is not allowed. This event is used to provide Translations trace with additional info about current
   /// translations. The Translations trace itself doesn't know anything about diagnostics.
   /// </summary>
   public class TranslationsAdditionalInfoRequestedEventArgs : EventArgs
   {
      /// <summary>
      /// Holds the entry the handler reports on; it is replaced wholesale through the property
      /// rather than changed in place.
      /// </summary>
      private TranslationsTraceEventInfo translationInfo;

      /// <summary>
      /// Custom constructor for Translations additional 
      /// </summary>
      /// <param name="translationInfo">Translations tennatn to return additional information for</param>
      public TranslationsAdditionalInfoRequestedEventArgs(TranslationsTraceEventInfo translationInfo)
      {
         this.translationInfo = translationInfo;
      }

      /// <summary>
      /// Custom constructor for Translations additional 
      /// </summary>
      /// <param name="translationPath">Path of the Tennant string</param>
      public TranslationsAdditionalInfoRequestedEventArgs(string translationPath)
      {
         // Builds the entry from the path alone, for callers that only know the translation path.
         translationInfo = new TranslationsTraceEventInfo(translationPath);
      }

      /// <summary>
      /// Translations tennatn to return additional information for 
      /// </summary>
      public TranslationsTraceEventInfo TranslationInfo
      {
         get { return translationInfo; }
         // A handler may swap in a different or richer entry, and the raiser reads it back after
         // the event returns.
         set { translationInfo = value; }
      }

   }
}
