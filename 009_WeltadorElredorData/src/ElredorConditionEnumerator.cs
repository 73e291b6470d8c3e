/*
 * Walks a condition tree from left to right and yields only its ElredorSimpleCondition leaves; the
 * same file also maps condition operators between their text forms and enum values. The enumerator
 * keeps an explicit stack of compound nodes whose right side is still pending. The first MoveNext
 * descends left from the top node, and each later call pops a node, moves to its right child and
 * descends left again. It cannot be reset, and when the top node is itself a leaf it yields that
 * leaf once.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// Helper class to enumerate all "leaf" elements in an ElredorCondition tree structure.
   /// </summary>
   class ElredorConditionEnumerator : IEnumerator<ElredorSimpleCondition>
   {
      #region Member variables
      /// <summary>
      /// Compound nodes passed on the way down whose right subtree has not been visited yet.
      /// </summary>
      Stack<ElredorCondition> traverseStack = new Stack<ElredorCondition>();
      /// <summary>
      /// Current position; after MoveNext returns true it is always a leaf.
      /// </summary>
      private ElredorCondition traverseNode;
      bool initialized;
      #endregion 

      #region Constructors
      public ElredorConditionEnumerator(ElredorCondition topNode)
      {
         this.traverseNode = topNode;
      }
      #endregion 

      #region IEnumerator<ElredorSimpleCondition> Members

      public ElredorSimpleCondition Current
      {
         // Valid only after MoveNext has returned true. Before that it holds the top node, and the
         // cast fails if that node is compound.
         get { return (ElredorSimpleCondition)traverseNode; }
      }

      #endregion

      #region IDisposable Members

      public void Dispose()
      {
      }

      #endregion

      #region IEnumerator Members

      object IEnumerator.Current
      {
         get { return Current; }
      }

      /// <summary>
      /// Trace for AND(a, OR(b, c)): the first call pushes AND and yields a. The next pops AND,
      /// moves to OR, pushes it and yields b. The next pops OR and yields c. The fourth finds the
      /// stack empty and returns false.
      /// </summary>
      public bool MoveNext()
      {
         if (!this.initialized)
         {
            this.initialized = true;

            // Traverse down the left subtree until hitting a leaf node
            while (!(traverseNode is ElredorSimpleCondition))
            {
               this.traverseStack.Push(this.traverseNode);

               // A compound node without a left child. Because initialized is already true, the
               // recursive call takes the else branch, pops this node and continues with its right
               // child.
               if (this.traverseNode.Left == null)
                  return this.MoveNext();
               else
                  this.traverseNode = this.traverseNode.Left;
            }

            // Hit leaf node, yield it
            return true;
         }
         else
         {
            // An empty stack means every pending right subtree has been visited.
            if (this.traverseStack.Count == 0)
               return false;

            // Go up one step
            this.traverseNode = this.traverseStack.Pop();

            // Continue right
            if (this.traverseNode.Right == null)
               return MoveNext();
            else
               this.traverseNode = this.traverseNode.Right;

            // Traverse down the right subtree until hitting a leaf node
            while (!(traverseNode is ElredorSimpleCondition))
            {
               this.traverseStack.Push(this.traverseNode);

               if (this.traverseNode.Left == null)
                  return this.MoveNext();
               else
                  this.traverseNode = this.traverseNode.Left;
            }

            // Success, hit leaf node, yield it
            return true;
         }
      }

      public void Reset()
      {
         // Resetting is not supported; call GetEnumerator again to start a new walk.
         throw new NotSupportedException();
      }

      #endregion
   }

   // Converts a string representation of an operator to the enum equivalence
   class ElredorConditionOperator
   {
      #region Private fields
      private ElredorConditionOperatorType op;
      #endregion

      #region Constructors
      public ElredorConditionOperator(ElredorConditionOperatorType oper)
      {
         this.op = oper;
      }

      public ElredorConditionOperator(String oper)
      {
         this.op = ParseStringRepresentation(oper);
      }
      #endregion

      #region Public accessors
      public ElredorConditionOperatorType OperatorType
      {
         get { return this.op; }
      }

      public override string ToString()
      {
         return GetStringRepresentation(op);
      }
      #endregion

      #region Private methods
      /// <summary>
      /// Matching is exact and case-sensitive, so 'LIKE' or '&lt;&gt;' throw. '/=' is the spelling
      /// for not equal, and the ic suffix selects the case-ignoring forms.
      /// </summary>
      private ElredorConditionOperatorType ParseStringRepresentation(String oper)
      {
         switch (oper)
         {
            case "=":
               return ElredorConditionOperatorType.Equal;

            case "/=":
               return ElredorConditionOperatorType.NotEqual;

            case "<":
               return ElredorConditionOperatorType.LessThan;

            case "<=":
               return ElredorConditionOperatorType.LessThanOrEqual;

            case ">":
               return ElredorConditionOperatorType.GreaterThan;

            case ">=":
               return ElredorConditionOperatorType.GreaterThanOrEqual;

            case "like":
               return ElredorConditionOperatorType.Like;

            case "not like":
               return ElredorConditionOperatorType.NotLike;

            case "..":
               return ElredorConditionOperatorType.Between;

            case "in":
               return ElredorConditionOperatorType.ValueIn;

            case "not in":
               return ElredorConditionOperatorType.ValueNotIn;

            case "=ic":
               return ElredorConditionOperatorType.EqualIgnoreCase;

            case "/=ic":
               return ElredorConditionOperatorType.NotEqualIgnoreCase;

            case "like ic":
               return ElredorConditionOperatorType.LikeIgnoreCase;

            case "not like ic":
               return ElredorConditionOperatorType.NotLikeIgnoreCase;

            default:
               throw new ElredorSystemException("Unsupported condition operator type");
         }
      }

      private String GetStringRepresentation(ElredorConditionOperatorType oper)
      {
         switch (oper)
         {
            case ElredorConditionOperatorType.Equal:
               return "=";

            case ElredorConditionOperatorType.NotEqual:
               return "/=";

            case ElredorConditionOperatorType.LessThan:
               return "<";

            case ElredorConditionOperatorType.LessThanOrEqual:
               return "<=";

            case ElredorConditionOperatorType.GreaterThan:
               return ">";

            case ElredorConditionOperatorType.GreaterThanOrEqual:
               return ">=";

            case ElredorConditionOperatorType.Like:
               return "like";

            case ElredorConditionOperatorType.NotLike:
               return "not like";

            case ElredorConditionOperatorType.Between:
               return "..";

            case ElredorConditionOperatorType.ValueIn:
               return "in";

            case ElredorConditionOperatorType.ValueNotIn:
               return "not in";

            case ElredorConditionOperatorType.EqualIgnoreCase:
               return "=ic";

            case ElredorConditionOperatorType.NotEqualIgnoreCase:
               return "/=ic";

            case ElredorConditionOperatorType.LikeIgnoreCase:
               return "like ic";

            case ElredorConditionOperatorType.NotLikeIgnoreCase:
               return "not like ic";

            // Soundex is written as '=', which parses back as Equal, so a Soundex operator does
            // not survive a round trip through text.
            case ElredorConditionOperatorType.Soundex:
               return "=";

            default:
               throw new ElredorSystemException("Unsupported condition operator type");
         }
      }
      #endregion
   }
}
