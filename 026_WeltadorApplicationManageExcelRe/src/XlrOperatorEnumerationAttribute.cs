/*
 * Gives the XlrOperatorEnumeration column a typed wrapper. The column stores an operator's name as
 * text, and EnumValue maps between that name and the enumeration member through
 * ElredorTypedEnumeration.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   /// <summary>
   /// The column holds one of these names; EnumValue converts it to and from
   /// XlrOperatorEnumeration.
   /// </summary>
   [ElredorEnumNames("EqualTo", "NotEqualTo", "GreaterThan", "GreaterThanOrEqualTo", "LessThan", "LessThanOrEqualTo", "In", "Between", "Like", "IsNull", "IsNotNull", "Add", "Subtract", "Multiply", "Divide", "LeftParenthesis", "RightParenthesis", "Comma", "And", "Or", "Not", "Concatenate", "Union", "RegexpLike")]
   [ElredorEnumDisplayValues("Equal To", "Not Equal To", "Greater Than", "Greater Than Or Equal To", "Less Than", "Less Than Or Equal To", "In", "Between", "Like", "Is Null", "Is Not Null", "Add", "Subtract", "Multiply", "Divide", "Left Parenthesis", "Right Parenthesis", "Comma", "And", "Or", "Not", "Concatenate", "Union", "Regexp Like")]
   internal class XlrOperatorEnumerationAttribute : ElredorEnumAttribute
   {
      /// <summary>
      /// Wraps an existing column whose stored value is already an operator name.
      /// </summary>
      public XlrOperatorEnumerationAttribute(ElredorDataColumn column) :
         base(column)
      {
      }
      /// <summary>
      /// Starts from a typed value by turning it into its name first. The name is looked up on the
      /// value's runtime type, while EnumValue uses typeof(XlrOperatorEnumeration).
      /// </summary>
      public XlrOperatorEnumerationAttribute(XlrOperatorEnumeration initialValue) : base(ElredorTypedEnumeration.EnumValueToName(initialValue.GetType(), initialValue))
      {
      }
      /// <summary>
      /// Hides the base EnumValue so callers get the typed enumeration instead.
      /// </summary>
      public new XlrOperatorEnumeration EnumValue
      {         
         get
         {
            // Reads the stored name and maps it back to the matching member. The cast holds
            // because the lookup is done against this enumeration type.
            return ((XlrOperatorEnumeration)ElredorTypedEnumeration.NameToEnumValue(typeof(XlrOperatorEnumeration), GetValue()));
         }
         set
         {
            // Stores the member's name rather than its number, so the column always holds one of
            // the names listed above.
            SetValue(ElredorTypedEnumeration.EnumValueToName(typeof(XlrOperatorEnumeration), value));
         }
      }
   }
}
