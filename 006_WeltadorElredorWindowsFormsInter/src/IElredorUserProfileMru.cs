using System.Collections;
using System.Collections.Generic;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Windows.Forms.Interfaces
{
   /// <summary>
   /// History contract. Text and reference entries share one store but are matched in different
   /// ways.
   /// </summary>
   public interface IElredorUserProfileMru
   {
      /// <summary>
      /// Adds a string to the MRU.
      /// </summary>
      /// <param name="text">text</param>
      bool Add(string text);

      /// <summary>
      /// Adds a data row to the current MRU.
      /// </summary>
      /// <param name="row">row</param>
      /// <param name="searchString">searchString</param>
      /// <param name="formattedText">formattedText</param>
      void Add(ElredorDataRow row, string searchString, string formattedText);

      /// <summary>
      /// Clears the MRU.
      /// </summary>
      void Clear();

      /// <summary>
      /// Generate an arraylist containing all suggestions after the enetered string.
      /// </summary>
      /// <param name="enteredText">text entered</param>
      /// <returns>ArrayList containing all suggestions</returns>
      ArrayList GetTextSuggestions(string enteredText);

      /// <summary>
      /// Generate an arraylist containing all suggestions after the enetered string.
      /// </summary>
      /// <param name="enteredText">text entered</param>
      /// <returns>ArrayList containing all suggestions</returns>
      List<ElredorMruSuggestion> GetReferenceSuggestions(string enteredText);

      /// <summary>
      /// Exact, case-sensitive match on the stored text.
      /// </summary>
      void RemoveTextSuggestion(string text);

      /// <summary>
      /// Matches against the display text of a reference entry.
      /// </summary>
      void RemoveReferenceSuggestion(string text);
   }
}
