/*
 * Marks a text attribute as long text. All storage, parsing, comparison and serialization come
 * unchanged from ElredorTextAttribute; only the reported attribute type differs.
 */
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
   public class ElredorLongTextAttribute : ElredorTextAttribute
   {
      // ---------------------------------------------------------------------
      // -----                         Constructors                      -----
      // ---------------------------------------------------------------------
      public ElredorLongTextAttribute()
         : base()
      {
      }

      /// <summary>
      /// SetValue comes from ElredorAlphaAttribute, so the value is kept as a plain string like any
      /// alpha attribute.
      /// </summary>
      public ElredorLongTextAttribute(string initialValue)
         : this()
      {
         SetValue(initialValue);
      }

      // ---------------------------------------------------------------------
      // -----                         Public methods                    -----
      // ---------------------------------------------------------------------
      /// <summary>
      /// <see cref="Weltador.Elredor.Data.ElredorAttribute.GetAttributeType()"/>
      /// </summary>
      public override ElredorAttributeType GetAttributeType()
      {
         return ElredorAttributeType.LongText;
      }
   }
}
