/*
 * Reuses the alpha attribute's string storage, parsing, comparison and wire format unchanged, and
 * changes only the reported attribute type to Text.
 */
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
   public class ElredorTextAttribute : ElredorAlphaAttribute
   {
      // ---------------------------------------------------------------------
      // -----                         Constructors                      -----
      // ---------------------------------------------------------------------
      public ElredorTextAttribute()
         : base()
      {
      }

      public ElredorTextAttribute(string initialValue)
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
         // ElredorLongTextAttribute overrides this again, so code that branches on kind should use
         // this value rather than the class type.
         return ElredorAttributeType.Text;
      }
   }
}
