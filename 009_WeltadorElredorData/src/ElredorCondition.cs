/*
 * Builds and serializes a binary tree of query conditions. And and Or each create a new compound
 * node with the receiver as left child and the argument as right child, leaving both operands as
 * they are. Write emits each compound node as a named buffer that holds a CATEGORY alpha attribute
 * followed by LEFT and RIGHT child buffers. Read walks the same layout recursively and hands
 * __SIMPLE and __DETAIL buffers to those classes' own Read. Enumeration yields only the leaf
 * conditions, from left to right.
 */
using System;
using System.IO;
using System.Collections.Generic;

using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// Condition class. Forms a tree structure in conjunction with nested instances.
   /// </summary>
   /// Any node or leaf is an ElredorCondition (so need to make this class not abstract...)
   public class ElredorCondition : IEnumerable<ElredorSimpleCondition>, ICloneable
   {
      #region Member variables
      /// <summary>
      /// Buffer type name that Read checks for alongside __SIMPLE and __DETAIL; the base BufferType
      /// returns it.
      /// </summary>
      internal const string ConditionCompound = "__COMPOUND";

      /// <summary>
      /// Names of the entries inside a compound buffer. Read switches on these exact strings, so
      /// the writer and reader must use the same values.
      /// </summary>
      const string condition_left = "LEFT";
      const string condition_right = "RIGHT";
      const string condition_category = "CATEGORY";

      ElredorCondition left;
      ElredorCondition right;
      ElredorConditionCategoryType category;
      #endregion

      #region Constructors
      internal ElredorCondition()
      {
      }
      #endregion

      #region Member accessors
      public virtual ElredorCondition Left
      {
         get { return left; }
         set { left = value; }
      }

      public virtual ElredorCondition Right
      {
         get { return right; }
         set { right = value; }
      }

      public ElredorConditionCategoryType ConditionCategory
      {
         get { return category; }
      }

      internal virtual string BufferType
      {
         get { return ConditionCompound; }
      }
      #endregion

      #region Private methods
      /// <summary>
      /// The receiver becomes the left child, so a.And(b).Or(c) gives OR(AND(a, b), c). Nothing is
      /// copied, so the operands are shared with the new tree.
      /// </summary>
      private ElredorCondition Combine(ElredorCondition condition, ElredorConditionCategoryType cat)
      {
         ElredorCondition node = new ElredorCondition();
         node.left = this;
         node.right = condition;
         node.category = cat;
         return node;
      }

      private static String GetCategoryString(ElredorConditionCategoryType cat)
      {
         // Any category other than Or is written as AND.
         switch (cat)
         {
            case ElredorConditionCategoryType.Or:
               return "OR";
            default:
            case ElredorConditionCategoryType.And:
               return "AND";
         }
      }
      #endregion

      #region Public methods

      public ElredorCondition And(ElredorCondition condition)
      {
         return Combine(condition, ElredorConditionCategoryType.And);
      }

      public ElredorCondition Or(ElredorCondition condition)
      {
         return Combine(condition, ElredorConditionCategoryType.Or);
      }
      #endregion

      #region Internal methods
      internal void Write(BinaryWriter writer)
      {
         Write(writer, BufferType);
      }

      internal static ElredorCondition Read(ElredorTokenReader tr)
      {
         ElredorCondition node = null;

         if (tr.Delimiter == '\u0017')
         {
            string buffername = tr.GetToken();

            // Simple and detail nodes are parsed entirely by their own Read and returned at once;
            // only the compound name creates a node here.
            switch (buffername)
            {
               case ElredorCondition.ConditionCompound:
                  node = new ElredorCondition();
                  break;
               case "__SIMPLE":
                  return ElredorSimpleCondition.Read(tr);
               case "__DETAIL":
                  return ElredorDetailCondition.Read(tr);
            }

            if (tr.Delimiter == '\u0016')
               tr.Advance();

            tr.MatchDelimiter('\u001B');

            while (tr.Delimiter != '\u001A')
            {
               string cbuffername = null;

               if (tr.Delimiter == '\u0018')
                  cbuffername = tr.GetToken();

               switch (cbuffername)
               {
                  case ElredorCondition.condition_category:
                     string type = tr.GetToken();
                     // The category text is parsed ignoring case, so the written 'AND' or 'OR'
                     // maps back to the enum members.
                     node.category = (ElredorConditionCategoryType)Enum.Parse(typeof(ElredorConditionCategoryType), ReadAlphaAttribute(tr, type), true);
                     break;
                  case ElredorCondition.condition_left:
                     node.left = ElredorCondition.Read(tr);
                     break;
                  case ElredorCondition.condition_right:
                     node.right = ElredorCondition.Read(tr);
                     break;
               }
            }
            tr.MatchDelimiter('\u001A');
         }

         return node;
      }

      internal void Write(BinaryWriter writer, String buffername)
      {
         writer.Write('\u0018');
         writer.Write(buffername);
         writer.Write('\u0017');
         writer.Write(BufferType);
         writer.Write('\u001B');

         WriteItems(writer);

         writer.Write('\u001A');
      }

      /// <summary>
      /// Writes the category as an alpha attribute under the Alpha type marker, then the left and
      /// right children; both children must be non-null.
      /// </summary>
      internal virtual void WriteItems(BinaryWriter writer)
      {

         writer.Write('\u0018');
         writer.Write(condition_category);
         writer.Write('\u0017');
         writer.Write(ElredorDataColumn.GetTypeMarker(ElredorAttributeType.Alpha));
         writer.Write('\u0015');
         ElredorAlphaAttribute.WriteValue(writer, ElredorCondition.GetCategoryString(this.category));
         this.left.Write(writer, condition_left);
         this.right.Write(writer, condition_right);
      }

      /// <summary>
      /// Sets the column marshal name on every leaf by recursing through compound nodes, which
      /// therefore need both children present.
      /// </summary>
      public void SetKeyFieldName(String keyName)
      {
         if (this is ElredorSimpleCondition)
            ((ElredorSimpleCondition)this).ColumnMarshalName = keyName;
         else
         {
            Left.SetKeyFieldName(keyName);
            Right.SetKeyFieldName(keyName);
         }
      }

      private static void CheckAttributeName(String name, ElredorTokenReader tr)
      {
         if (name != null)
         {
            tr.CheckDelimiter('\u0018');
            String readName = tr.GetToken();
            if (readName != name)
               throw new ElredorSystemException("Failed to read detail condition, expected " + name + ", found " + readName);
         }
      }

      internal static int ReadIntegerAttribute(String name, ElredorTokenReader tr)
      {
         ElredorCondition.CheckAttributeName(name, tr);
         tr.MatchDelimiter('\u0017');
         return Int32.Parse(tr.GetToken());
      }

      /// <summary>
      /// Type markers LPA and LPT mean length-prefixed text; any other marker is read as a single
      /// raw token.
      /// </summary>
      private static String ReadAlphaAttribute(ElredorTokenReader tr, String type)
      {
         Object val = new Object();

         if (type == "LPA" || type == "LPT")
            ElredorLengthPrefixedTextUtil.ReadValue(tr, ref val);
         else
            val = tr.GetToken();

         return (String)val;
      }

      internal static void ReadAlphaAttribute(String name, ElredorTokenReader tr, out string value, out string status)
      {
         ElredorCondition.CheckAttributeName(name, tr);
         tr.CheckDelimiter('\u0017');
         string type = tr.GetToken();

         if (tr.Delimiter == '\u0016')
            status = tr.GetToken();
         else
            status = null;

         value = ReadAlphaAttribute(tr, type);
      }

      internal static String ReadAlphaAttribute(String name, ElredorTokenReader tr)
      {
         ElredorCondition.CheckAttributeName(name, tr);
         tr.CheckDelimiter('\u0017');
         String type = tr.GetToken();

         return ReadAlphaAttribute(tr, type);
      }
      #endregion


      /// <summary>
      /// Returns an enumerator which only enumerates the "leaf" nodes.
      /// </summary>
      /// Started as a breadth-first expression enumerator, changed to leaf-enumerator.
      #region IEnumerable<ElredorSimpleCondition> Members

      public IEnumerator<ElredorSimpleCondition> GetEnumerator()
      {
         return new ElredorConditionEnumerator(this);
      }

      #endregion

      #region IEnumerable Members

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
         return GetEnumerator();
      }

      #endregion

      #region ICloneable Members

      /// <summary>
      /// Deep copy that clones both children recursively, so neither may be null. This
      /// implementation always creates a base ElredorCondition for the copy.
      /// </summary>
      public virtual object Clone()
      {
         ElredorCondition copy = new ElredorCondition();
         copy.category = this.category;
         copy.Right = (ElredorCondition)this.Right.Clone();
         copy.Left = (ElredorCondition)this.Left.Clone();
         return copy;
      }
      #endregion
   }
}
