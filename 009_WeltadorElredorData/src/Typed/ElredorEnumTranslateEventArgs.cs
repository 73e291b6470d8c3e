namespace Weltador.Elredor.Data.Typed
{
   /// <summary>Provides data for the <see cref="ElredorEnumTranslateEventHandler"/> delegate.</summary>
   public class ElredorEnumTranslateEventArgs : System.EventArgs
   {
      /// <summary>
      /// Stored as passed, with no copy or null check; callers and handlers share the same array.
      /// </summary>
      private string[] termIDs;
      /// <summary>
      /// Stays null until a handler assigns it, so a reader must expect null when no handler
      /// answered.
      /// </summary>
      private string[] translatedValues;

      /// <summary>Creates a new <see cref="ElredorEnumTranslateEventArgs"/> instance.</summary>
      /// <param name="termIDs">The IDs of the terms.</param>
      public ElredorEnumTranslateEventArgs( string[] termIDs )
      {
         this.termIDs = termIDs;
      }

      /// <summary>Gets the IDs of the terms.</summary>
      public string[] TermIDs
      {
         get { return termIDs; }
      }

      /// <summary>Gets or sets the translated values.</summary>
      public string[] TranslatedValues
      {
         get { return translatedValues; }
         set
         {
            translatedValues = value;
         }
      }

   }
}
