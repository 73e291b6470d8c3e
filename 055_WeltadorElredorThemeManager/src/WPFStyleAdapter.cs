using System.ComponentModel;

namespace Weltador.Elredor.ThemeManager
{
   /// <summary>
   /// Wraps one shared WinFormsStyle and exposes its value converted to a WPF type, so bindings to
   /// Value refresh whenever the theme changes.
   /// </summary>
   internal abstract class WPFStyleAdapter<T> : INotifyPropertyChanged
   {
      PropertyChangedEventHandler propertyChangedHandler;

      WinFormsStyle source;

      public event PropertyChangedEventHandler PropertyChanged
      {
         add { this.propertyChangedHandler += value; }
         remove { this.propertyChangedHandler -= value; }
      }

      public WPFStyleAdapter(WinFormsStyle source)
      {
         this.source = source;

         if (source != null)
         {
            // The handler keeps this adapter reachable for as long as the source lives; the
            // adapter never unsubscribes.
            this.source.PropertyChanged += source_PropertyChanged;
         }
      }

      /// <summary>
      /// Gets the value of the WinFormsStyle adapted as WPF style.
      /// </summary>
      public T Value
      {
         get
         {
            // A null source still yields a value, because each converter substitutes a palette
            // default when given null.
            return GetWpfValue(source != null ? source.Value : null);
         }
      }

      /// <summary>
      /// Converts the specified value to corresponding WPF value.
      /// </summary>
      /// <param name="winFormsValue">The value to convert.</param>
      /// <returns>Converted value.</returns>
      protected abstract T GetWpfValue(object winFormsValue);

      private void source_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         if (propertyChangedHandler != null)
         {
            // Always reports "Value", whatever property changed on the source, since Value is the
            // only property bindings read.
            propertyChangedHandler(this, new PropertyChangedEventArgs("Value"));
         }
      }
   }
}
