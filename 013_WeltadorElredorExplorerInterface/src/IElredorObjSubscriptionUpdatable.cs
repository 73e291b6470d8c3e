/*
 * Declares the settable fields of an updatable object subscription: ids, notes, flags and expiry
 * date wrapped in typed attributes, plus the list of subscribed columns.
 */
using System.Collections.Generic;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// ElredorConnectedToolsSubscriptions updatable interface
   /// </summary>
   public interface IElredorObjSubscriptionUpdatable
   {
      Weltador.Elredor.Data.ElredorNumberAttribute SubscriptionId { get; set; }
      Weltador.Elredor.Data.ElredorTextAttribute Objid { get; set; }
      Weltador.Elredor.Data.ElredorTextAttribute Objversion { get; set; }
      Weltador.Elredor.Data.ElredorTextAttribute Notes { get; set; }
      /// <summary>
      /// SendEmail, SelfNotify and OneTime are text attributes, not booleans.
      /// </summary>
      Weltador.Elredor.Data.ElredorTextAttribute SendEmail { get; set; }
      Weltador.Elredor.Data.ElredorTextAttribute SelfNotify { get; set; }
      Weltador.Elredor.Data.ElredorTextAttribute OneTime { get; set; }
      Weltador.Elredor.Data.ElredorTimeStampAttribute ExpiryDate { get; set; }
      /// <summary>
      /// A plain bool kept beside the list; this interface does not derive it from
      /// SubscribedColumns.
      /// </summary>
      bool SubscribedColumnsChanged { get; set; }
      List<ElredorObjSubscriptionCol> SubscribedColumns { get; set; }
   }
}
