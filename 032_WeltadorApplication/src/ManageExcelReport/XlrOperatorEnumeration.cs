/*
 * Lists the operators usable in expressions, each with a name and display text in declaration
 * order; __na has no entry.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.ManageExcelReport
{
   [ElredorEnumNames("EqualTo", "NotEqualTo", "GreaterThan", "GreaterThanOrEqualTo", "LessThan", "LessThanOrEqualTo", "In", "Between", "Like", "IsNull", "IsNotNull", "Add", "Subtract", "Multiply", "Divide", "LeftParenthesis", "RightParenthesis", "Comma", "And", "Or", "Not", "Concatenate", "Union", "RegexpLike")]
   [ElredorEnumDisplayValues("Equal To", "Not Equal To", "Greater Than", "Greater Than Or Equal To", "Less Than", "Less Than Or Equal To", "In", "Between", "Like", "Is Null", "Is Not Null", "Add", "Subtract", "Multiply", "Divide", "Left Parenthesis", "Right Parenthesis", "Comma", "And", "Or", "Not", "Concatenate", "Union", "Regexp Like")]
   internal enum XlrOperatorEnumeration
   {
      /// <summary>
      /// Comparisons come first, then set, range and pattern tests, null tests, arithmetic,
      /// parentheses and comma, logical operators, Concatenate and Union, with RegexpLike placed
      /// last rather than beside Like.
      /// </summary>
      EqualTo,
      NotEqualTo,
      GreaterThan,
      GreaterThanOrEqualTo,
      LessThan,
      LessThanOrEqualTo,
      In,
      Between,
      Like,
      IsNull,
      IsNotNull,
      Add,
      Subtract,
      Multiply,
      Divide,
      LeftParenthesis,
      RightParenthesis,
      Comma,
      And,
      Or,
      Not,
      Concatenate,
      Union,
      RegexpLike,
      __na
   }
}
