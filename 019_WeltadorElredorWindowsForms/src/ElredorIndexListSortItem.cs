/*
 * One sorting choice: the column to sort by, its caption and direction. Note the constructor takes
 * sortBy before caption; Empty has empty strings and Ascending order.
 */
namespace Weltador.Elredor.Windows.Forms
{
   internal struct ElredorIndexListSortItem
   {
      public string               Caption;
      public string               SortBy;
      public ElredorIndexListSortOrder SortOrder;

      public ElredorIndexListSortItem (string sortBy, string caption, ElredorIndexListSortOrder sortOrder)
      {
         SortBy      = sortBy;
         Caption     = caption;
         SortOrder   = sortOrder;

      }
      public static ElredorIndexListSortItem Empty
      {
         get {return new ElredorIndexListSortItem("", "",  ElredorIndexListSortOrder.Ascending);}
      }
      /// <summary>
      /// Returning the caption lets list and combo boxes display it.
      /// </summary>
      public override string ToString()
      {
         return Caption;
      }
   }
}
