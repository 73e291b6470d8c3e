/*
 * Lists the communication method codes. The ElredorEnumNames and ElredorEnumDisplayValues
 * attributes pair each stored name with a display text by position, and the trailing __na member
 * has no entry in either list.
 */
using Weltador.Elredor.Data.Typed;

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   ///Additional PLADES available Values for Communication method. 
   ///</summary>
   [ElredorEnumNames("PHONE","MOBILE","FAX","FAXSERVER","PAGER","E_MAIL","INTERCOM","MESSENGER","WWW")]
   [ElredorEnumDisplayValues("Phone","Mobile","Fax","Fax Server","Pager","E-Mail","Intercom","Messenger","www")]
   public enum CommMethodCodeEnumeration
   {
     PHONE,
     MOBILE,
     FAX,
     FAXSERVER,
     PAGER,
     E_MAIL,
     INTERCOM,
     MESSENGER,
     WWW,
     __na
   }
}
