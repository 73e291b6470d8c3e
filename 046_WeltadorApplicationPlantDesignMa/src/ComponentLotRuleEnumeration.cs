using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   ///Value representations for Lot track method.
   ///Abbreviations
   ///ComponentLotRuleE := Inventory_Part_API.Enumerate_Component_Lot_Rule__
   ///ManyLotsAllowed := Inventory_Part_API.Component_Lot_Rule_Db.MANY_LOTS_ALLOWED
   ///OneLotAllowed := Inventory_Part_API.Component_Lot_Rule_Db.ONE_LOT_ALLOWED
   ///</summary>
   [ElredorEnumNames("MANY_LOTS_ALLOWED","ONE_LOT_ALLOWED")]
   [ElredorEnumDisplayValues("Many Lots Allowed","One Lot Allowed")]
   public enum ComponentLotRuleEnumeration
   {
     /// <summary>
     /// Members pair by position with the attribute lists, so keep member order in step with both
     /// lists.
     /// </summary>
     MANY_LOTS_ALLOWED,
     ONE_LOT_ALLOWED,
     /// <summary>
     /// This member is not in the attribute lists and stays last, after every listed value.
     /// </summary>
     __na
   }
}
