using Weltador.Elredor.Data;
using System;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Common interface for search control used on various search panels.
   /// </summary>
   public interface IReportParamField : ISearchField
   {
     
         /// <summary>
         /// Determine if entered valueis valid.
         /// </summary>
         /// <returns>Returns true if the value is valid.</returns>
         bool ValidateField();
        
     
   }
   /// <summary>
   /// One input field on a search panel. Setting TextValue validates the text and throws
   /// ElredorException when it fails. ValidateField(false) shows the form's own error box instead of
   /// throwing. IsNull tells whether the field is empty. Values holds the values parsed from the
   /// entered text. Column can be set, so the field may be pointed at a different column.
   /// </summary>
   public interface ISearchField
   {
      /// <summary>
      /// Raised whenever the value is changed.
      /// </summary>
      event EventHandler ValueChanged;

      /// <summary>
      /// Clears the control.
      /// </summary>
      void Clear();
      /// <summary>
      /// Creates a condition for the appliance.
      /// </summary>
      /// <param name="caseSensitive">Specify if the search is case sensitive.</param>
      ElredorCondition GetCondition(bool caseSensitive);
      /// <summary>
      /// Indicates if the search field is empty.
      /// </summary>
      bool IsNull { get; }
      /// <summary>
      /// The actual entered text in the search field. When setting this value validation
      /// occures.
      /// </summary>
      /// <exception cref="ElredorException">Exception is thrown if the value could not pass validation.</exception>
      string TextValue { get; set; }
      /// <summary>
      /// The actual values in the search field.
      /// </summary>
      object[] Values { get; }
      /// <summary>
      /// The ElredorDataColumn which the search field represents.
      /// </summary>
      ElredorDataColumn Column { get; set; }
      /// <summary>
      /// The Control which the search field represents.
      /// </summary>
      Control Control { get; }
      /// <summary>
      /// List of supported <see cref="ElredorConditionOperatorType"/>.
      /// </summary>
      ElredorConditionOperatorType[] SupportedOperators { get; }
      /// <summary>
      /// Determine if entered valueis valid.
      /// </summary>
      /// <returns>Returns true if the value is valid.</returns>
      bool ValidateField();
      /// <summary>
      /// Determine if entered valueis valid and indicate if an exception should be thrown on invalid values.
      /// </summary>
      /// <param name="throwExceptionOnInvalids">Determines if the method throws an exception if the value was valid. When not set the form provides a built-in error message box.</param>
      /// <returns>Returns true if the value is valid.</returns>
      bool ValidateField(bool throwExceptionOnInvalids);
      /// <summary>
      /// Sets a value to the serach field.
      /// </summary>
      void SetValue(object value);
      /// <summary>
      /// Retrives and sets if dropdown is visible.
      /// </summary>
      bool ShowDropDown { get; set; }
      /// <summary>
      /// Order turn for the search control.
      /// </summary>
      void SetFocus();
   }
}
