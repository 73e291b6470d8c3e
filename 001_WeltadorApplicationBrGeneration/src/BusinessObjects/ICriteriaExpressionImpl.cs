/*
 * Represents a criteria formula as a binary tree whose inner nodes are And, Or or Not operators
 * and whose leaves wrap a single criteria row. Print walks the tree to write its text form, adding
 * brackets where a child's operator ranks above its parent's. ValidateDataSource walks the tree to
 * check each leaf row, stamping the leaf's Position into a shared Location first. The copy
 * constructor clones the whole tree, and Equals and GetHashCode compare and hash it by structure.
 */
using System;
using System.Linq;
using System.Text;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
   class ICriteriaExpressionImpl : ICriteriaExpression
   {
      /// <summary>
      /// this is the element number within all conditions within a container
      /// </summary>
      internal int Position { get; }

      public ExpressionType Type { get; set; }

      public ICriteriaExpression Left { get; set; }
      public ICriteriaExpression Right { get; set; }
      public ICriteriaRow Row { get; set; }

      /// <summary>
      /// Typed views of the children, used by Print and ValidateDataSource to reach their internal
      /// members; they are null when a child is some other ICriteriaExpression.
      /// </summary>
      public ICriteriaExpressionImpl LeftImpl => Left as ICriteriaExpressionImpl;

      public ICriteriaExpressionImpl RightImpl => Right as ICriteriaExpressionImpl;

      public ICriteriaRow RowImpl => Row;

      /// <summary>
      /// Constructor for the child nodes
      /// </summary>
      internal ICriteriaExpressionImpl(ExpressionType type, int pos)
      {
         Type = type;
         Position = pos;
      }

      /// <summary>
      /// Constructor for the child nodes
      /// </summary>
      internal ICriteriaExpressionImpl(ExpressionType type, int pos, ICriteriaExpression left, ICriteriaExpression right)
      {
         Type = type;
         Position = pos;
         Left = left;
         Right = right;
      }

      /// <summary>
      /// Constructor for leaf node
      /// </summary>
      /// <param name="row"></param>
      /// <param name="pos"></param>
      internal ICriteriaExpressionImpl(ICriteriaRow row, int pos)
      {
         Type = ExpressionType.Row;
         Row = row;
         Position = pos;
      }

      /// <summary>
      /// Copy Contructor for ICriteriaExpressionImpl objects
      /// </summary>
      /// <param name="source"></param>
      internal ICriteriaExpressionImpl(ICriteriaExpression source)
      {
         // Only this implementation can be copied, because Position and the internal members are
         // read from the source; anything else throws ArgumentException.
         if (!(source is ICriteriaExpressionImpl src))
         {
            throw new ArgumentException();
         }
         Type = src.Type;
         // Rows and both subtrees are copied recursively, so the new tree has its own node and row
         // objects, separate from those of the source.
         Row = (src.Row != null) ? new CriteriaRowImpl(src.Row as CriteriaRowImpl) : null;
         Left = (src.Left != null) ? new ICriteriaExpressionImpl(src.Left) : null;
         Right = (src.Right != null) ? new ICriteriaExpressionImpl(src.Right) : null;

         Position = src.Position;
      }

      internal void Print(StringBuilder buf, ExpressionType parentOperator)
      {
         // A bracket is added when this node's ExpressionType value is greater than the parent's,
         // so the declared order of ExpressionType acts as the precedence table; the same test
         // closes the bracket below.
         if (Type > parentOperator)
         {
            buf.Append("(");
         }
         switch (Type)
         {
            case ExpressionType.And:
               // AND passes itself as the parent of its children, so an OR child is bracketed.
               LeftImpl.Print(buf, ExpressionType.And);
               buf.Append(" AND ");
               RightImpl.Print(buf, ExpressionType.And);
               break;
            case ExpressionType.Not:
               buf.Append("NOT ");
               // NOT passes itself as the parent, so its operand is bracketed only when its type
               // ranks above Not.
               LeftImpl.Print(buf, ExpressionType.Not);
               break;
            case ExpressionType.Or:
               // An OR child of an OR has an equal type, not a greater one, so A OR B OR C prints
               // without inner brackets.
               LeftImpl.Print(buf, ExpressionType.Or);
               buf.Append(" OR ");
               RightImpl.Print(buf, ExpressionType.Or);
               break;
            case ExpressionType.Row:
               ((CriteriaRowImpl)Row).Print(buf);
               break;
         }
         if (Type > parentOperator)
         {
            buf.Append(")");
         }
      }

      internal bool ValidateDataSource(DataSource dataSource, Location location)
      {
         // Both sides of And and Or are always checked, without stopping at the first failure, so
         // every leaf row is validated in one pass; the result is false when any side fails.
         bool isValid = true;
         switch (Type)
         {
            case ExpressionType.And:
               if (!LeftImpl.ValidateDataSource(dataSource, location)) isValid = false;
               if (!RightImpl.ValidateDataSource(dataSource, location)) isValid = false;
               break;
            case ExpressionType.Not:
               return LeftImpl.ValidateDataSource(dataSource, location);
            case ExpressionType.Or:
               if (!LeftImpl.ValidateDataSource(dataSource, location)) isValid = false;
               if (!RightImpl.ValidateDataSource(dataSource, location)) isValid = false;
               break;
            case ExpressionType.Row:
               // The same Location object is passed through the whole tree, so its Position is set
               // to this leaf's number just before the row is checked; afterwards it holds the
               // last leaf visited.
               location.Position = this.Position;
               return ((CriteriaRowImpl)Row).ValidateDataSource(dataSource, location);
            default:
               throw new ReportException();
         }
         return isValid;
      }

      /// <summary>
      /// Structural equality: the types must match, and Left, Right and Row must each be either
      /// both null or equal, compared recursively down the tree.
      /// </summary>
      public bool Equals(ICriteriaExpression other)
      {
         if (Type != other.Type)
         {
            return false;
         }
         if (Left != null && other.Left != null)
         {
            if (!Left.Equals(other.Left))
            {
               return false;
            }
         }
         else
         if (Left != null || other.Left != null)
         {
            return false;
         }
         if (Right != null && other.Right != null)
         {
            if (!Right.Equals(other.Right))
            {
               return false;
            }
         }
         else
         if (Right != null || other.Right != null)
         {
            return false;
         }

         if (Row != null && other.Row != null)
         {
            if (!Row.Equals(other.Row))
            {
               return false;
            }
         }
         else
         if (Row != null || other.Row != null)
         {
            return false;
         }
         return true;
      }

      public override bool Equals(object obj)
      {
         var other = (ICriteriaExpression)obj;
         return Equals(other);
      }

      public override int GetHashCode()
      {
         // Sums the type value and each non-null child's hash; addition ignores order, so A AND B
         // and B AND A get the same code even though Equals tells them apart.
         int code = (int)Type;
         if (Left != null) code += Left.GetHashCode();
         if (Right != null) code += Right.GetHashCode();
         if (Row != null) code += Row.GetHashCode();
         return code;
      }
   }
}
