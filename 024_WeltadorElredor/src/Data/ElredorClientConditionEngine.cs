/*
 * Filters data rows on the client by evaluating a condition tree against each row.
 * PassesWhereClause is the entry point. TraverseElredorCondition walks the AND and OR nodes
 * recursively and hands each leaf to PassesCondition. PassesCondition reads the row's column value
 * and compares it with the leaf's value through ElredorClientSortEngine.CompareAttributeValues, so
 * filtering and client sorting rank empty and non-empty values the same way.
 */
using System;

namespace Weltador.Elredor.Data
{
   internal class ElredorClientConditionEngine
   {
      private ElredorCondition elredorCondition;

      public ElredorClientConditionEngine(ElredorCondition condition)
      {
         this.elredorCondition = condition;
      }

      public bool PassesWhereClause(ElredorDataRow row) 
      {
         // A null condition means there is no where clause, so every row passes.
         if (this.elredorCondition == null)
         {
            return true;
         }

         return this.TraverseElredorCondition(this.elredorCondition, row);
      }

      private static bool PassesCondition(ElredorDataRow row, ElredorSimpleCondition condition)
      {
         object rowValue;

         // Enumeration columns are compared by the name value from GetEnumNameValue rather than by
         // GetValue, so a leaf on such a column has to carry the name. The column lookup by
         // condition.Name runs before the operator is checked, even for AnyValue.
         if (row.Columns[condition.Name].Type.Equals(ElredorAttributeType.Enumeration))
         {
            rowValue = row.Columns[condition.Name].GetEnumNameValue(row);
         }
         else
         {
            rowValue = row.Columns[(condition.Name)].GetValue(row);
         }

         // Each relational case tests the sign of CompareAttributeValues, which ranks empty values
         // after non-empty ones. Example: a null row value against 5 gives 1, so GreaterThan
         // passes and LessThan fails.
         switch (condition.OperatorType)
         {
            // An any-value leaf passes every row.
            case ElredorConditionOperatorType.AnyValue:
               return true;
            case ElredorConditionOperatorType.Equal:
               return (ElredorClientSortEngine.CompareAttributeValues(rowValue, condition.Value) == 0);
            case ElredorConditionOperatorType.NotEqual:
               return (ElredorClientSortEngine.CompareAttributeValues(rowValue, condition.Value) != 0);
            case ElredorConditionOperatorType.GreaterThan:
               return (ElredorClientSortEngine.CompareAttributeValues(rowValue, condition.Value) > 0);
            case ElredorConditionOperatorType.GreaterThanOrEqual:
               return (ElredorClientSortEngine.CompareAttributeValues(rowValue, condition.Value) >= 0);
            case ElredorConditionOperatorType.LessThan:
               return (ElredorClientSortEngine.CompareAttributeValues(rowValue, condition.Value) < 0);
            case ElredorConditionOperatorType.LessThanOrEqual:
               return (ElredorClientSortEngine.CompareAttributeValues(rowValue, condition.Value) <= 0);
            case ElredorConditionOperatorType.ValueIn:
               // ValueIn expects condition.Value to be an object array, and the row passes on the
               // first element that compares equal. An empty array passes no row here, and
               // ValueNotIn below then passes every row.
               foreach (object testValue in (object[])condition.Value)
               {
                  if ((ElredorClientSortEngine.CompareAttributeValues(rowValue, testValue) == 0))
                  {
                     return true;
                  }
               }
               return false;
            case ElredorConditionOperatorType.ValueNotIn:
               foreach (object testValue in (object[])condition.Value)
               {
                  if ((ElredorClientSortEngine.CompareAttributeValues(rowValue, testValue) == 0))
                  {
                     return false;
                  }
               }
               return true;
            // Operators not listed here make the leaf fail.
            default:
               return false;
         }
      }

      private bool TraverseElredorCondition(ElredorCondition condition, ElredorDataRow row)
      {
         bool resultValue = false;

         if (condition.Left == null && condition.Right == null) // If left and right sub-conditions are null we are at a leaf.
         {
            // A leaf that is not an ElredorSimpleCondition falls through to the category switch and,
            // unless it is AND or OR, returns false.
            if (condition is ElredorSimpleCondition)
            {
               return PassesCondition(row, (ElredorSimpleCondition)condition);
            }
         }

         // And and Or short-circuit, so the right subtree is not evaluated when the left one
         // already decides. Any other category yields false.
         switch (condition.ConditionCategory)
         {
            case ElredorConditionCategoryType.And:
               resultValue = TraverseElredorCondition(condition.Left, row) && TraverseElredorCondition(condition.Right, row);
               break;
            case ElredorConditionCategoryType.Or:
               resultValue = TraverseElredorCondition(condition.Left, row) || TraverseElredorCondition(condition.Right, row);
               break;
         }
         return resultValue;
      }
   }
}
