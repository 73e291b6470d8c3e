using System.ComponentModel;
using Weltador.Elredor.Feature;

namespace Weltador.Application.PlantDesignManagement
{
   public class UserSitesCursor : ElredorDataTableCursorBase
   {
      [Browsable(false)]
      [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
      public UserSites Current
      {
         get { return (UserSites) this.CurrencyManager.Current; }
         set { this.CurrencyManager.Position = this.CurrencyManager.List.IndexOf(value); }
      }
   
      public UserSites this[int index]
      {
         get
         {
            return (UserSites) this.CurrencyManager.List[index];
         }
      }
      
      private void Add(UserSites row)
      {
         this.CurrencyManager.List.Add(row);
      }
   }
}
