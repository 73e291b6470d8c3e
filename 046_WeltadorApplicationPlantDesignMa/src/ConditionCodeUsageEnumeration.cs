using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   ///Value representations for condition_code_usage in inventory part. 
   ///Abbreviations:
   ///CondCodeUsageE             := Inventory_Part_API.Enumerate_Condition_Code_Usage
   ///AllowCondistionCode        := Inventory_Part_API.Condition_Code_Usage_Db.ALLOW_CONDITION_CODE
   ///NotAllowConditionCode      := Inventory_Part_API.Condition_Code_Usage_Db.NOT_ALLOW_CONDITION_CODE
   ///</summary>
   [ElredorEnumNames("ALLOW_CONDITION_CODE","NOT_ALLOW_CONDITION_CODE")]
   [ElredorEnumDisplayValues("Allow Condition Code","Not Allow Condition Code")]
   public enum ConditionCodeUsageEnumeration
   {
     /// <summary>
     /// Members line up by position with the attribute names and display values; keep the three
     /// lists in the same order.
     /// </summary>
     ALLOW_CONDITION_CODE,
     NOT_ALLOW_CONDITION_CODE,
     /// <summary>
     /// This member has no attribute entry and follows every listed value.
     /// </summary>
     __na
   }
}
