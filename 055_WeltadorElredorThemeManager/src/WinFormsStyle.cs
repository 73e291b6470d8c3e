using System.ComponentModel;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Holds the current WinForms value (Color, Font, ...) of one themed style and tells its WPF
   /// adapters when a theme change gives it a new value.
   /// </summary>
   internal class WinFormsStyle : INotifyPropertyChanged
   {
      private object value;

      public event PropertyChangedEventHandler PropertyChanged;

      public WinFormsStyle(object value)
      {
         this.value = value;
      }

      public object Value
      {
         get { return value; }
         set
         {
            if (!Equals(this.value, value))
            {
               this.value = value;
               if (PropertyChanged != null)
               {
                  PropertyChanged(this, new PropertyChangedEventArgs("Value"));
               }
            }
         }
      }
   }
}
