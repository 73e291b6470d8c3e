using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   ///Available values for boolean.
   ///Abbreviations:
   ///ElredorBooleanE := Elredor_Boolean_API.Enumerate
   ///True := Elredor_Boolean_API.DB_TRUE
   ///False := Elredor_Boolean_API.DB_FALSE
   ///</summary>
   [ElredorEnumNames("FALSE","TRUE")]
   [ElredorEnumDisplayValues("False","True")]
   public enum ElredorBooleanEnumeration
   {
     /// <summary>
     /// FALSE comes first here and in both attribute lists; the order must stay the same in all
     /// three.
     /// </summary>
     FALSE,
     TRUE,
     /// <summary>
     /// This member has no attribute entry and stays after TRUE.
     /// </summary>
     __na
   }
}
