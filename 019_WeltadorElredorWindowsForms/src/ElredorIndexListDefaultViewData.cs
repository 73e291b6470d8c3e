/*
 * Bundles a list's default grouping and sorting settings: group column, whether grouping is on,
 * group order, sort column and sort order.
 */
namespace Weltador.Elredor.Windows.Forms
{
   internal struct ElredorIndexListDefaultViewData
   {
      public string                 GroupBy;
      public bool                   Group;
      public ElredorIndexListSortOrder  GroupOrder;
      public string                 SortBy;
      public ElredorIndexListSortOrder  SortOrder;

      public ElredorIndexListDefaultViewData(string groupBy, bool group, ElredorIndexListSortOrder groupOrder, string sortBy, ElredorIndexListSortOrder sortOrder)
      {
         GroupBy     = groupBy;
         Group       = group;
         GroupOrder  = groupOrder;
         SortBy      = sortBy;
         SortOrder   = sortOrder;
      }
      public static ElredorIndexListDefaultViewData Empty
      {
         // Empty uses empty column names, grouping off and ascending orders.
         get {return new ElredorIndexListDefaultViewData("", false, ElredorIndexListSortOrder.Ascending, "", ElredorIndexListSortOrder.Ascending);}
      }
      public bool IsEmpty 
      {
         // Both orders are ignored, so empty names with Group false count as empty whatever the
         // orders; a null GroupBy or SortBy never counts as empty.
         get {return ("".Equals(GroupBy) && !Group && "".Equals(SortBy));}
      }
   }
}
