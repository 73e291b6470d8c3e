namespace Weltador.Elredor.Data
{
   /// <summary>
   /// A column that shows an attribute of a contained record. Target is the attribute's path with
   /// '/' between the levels (such as "CUSTOMER/NAME"); it is also the column's name, which is how
   /// ElredorDataColumn follows a shortcut.
   /// </summary>
   public class ElredorShortcutColumn : ElredorDataColumn
   {
      public ElredorShortcutColumn(string target)
         : base(target, ElredorAttributeType.Shortcut)
      {
      }

      public string Target
      {
         get { return Name; }
      }
   }
}
