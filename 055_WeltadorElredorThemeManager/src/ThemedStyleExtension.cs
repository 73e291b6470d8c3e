using System;
using System.ComponentModel;
using System.Windows.Markup;
using System.Windows;
using System.Windows.Data;
using WinForms = System.Windows.Forms;

namespace Weltador.Elredor.ThemeManager
{
    /// <summary>
    /// Base class for WPF theme dependent style extensions.
    /// 
    /// All of WPF style extensions needs to inherit this class. If one needs to create a new style extension then
    /// need to inherit this calss and define the styles that the extension provides
    /// Implements the ProvidesValue method. If the target object is a DependencyObject than it returns the reflected value of 
    /// the WinFormsStyle as binding object, otherwise it returns the extension itself. This is handle the cases like
    /// the value being assigned to a property in a Setter element. In such cases returning a Binding object is never 
    /// gets assigned to the property. Existing WPF style extensions are handled without any changes.
    /// 
    /// </summary>
    /// <typeparam name="T">the type of the object provide by the extension.</typeparam>
    [DesignTimeVisible(false)]
   public abstract class ThemedStyleExtension<T> : MarkupExtension 
   {
      protected ThemedStyleExtension()
      {
      }

      /// <summary>
      /// Constructor, need to pass the style reference name so that underlying styles in the ElredorTheme can
      /// be referenced.
      /// </summary>
      /// <param name="name">the style reference name</param>
      protected ThemedStyleExtension(string name) 
      {
         this.Name = name;
      }

      /// <summary>
      /// The style reference name.
      /// </summary>
      [ConstructorArgument("name")]
      public string Name
      {
         get;
         set;
      }

      /// <summary>
      /// Overridde the parent's ProvideValue method
      /// </summary>
      /// <param name="serviceProvider">the service provider</param>
      /// <returns></returns>
      public override object ProvideValue(IServiceProvider serviceProvider)
      {
          WinFormsStyle source = this.Name != null ? WinFormsStylesSource.GetStyle(this.Name) : null;

          IProvideValueTarget target = GetValueProvider(serviceProvider);

          // Only a DependencyObject target gets a binding that is resolved at once through
          // bind.ProvideValue.
          var dp = target.TargetObject as DependencyObject;

          if (dp != null) 
         {
             Binding bind = new Binding("Value") 
            { 
                Source = this.CreateAdapter(source), 
                Mode = BindingMode.OneWay 
            };

            return bind.ProvideValue(serviceProvider);
         }
         // A Setter needs the Binding object itself, since the style applies it later to each
         // element.
         if (target.TargetObject is Setter)
         {
             return new Binding("Value") { Source = this.CreateAdapter(source), Mode = BindingMode.OneWay };
         }

         // Returning the extension lets WPF call ProvideValue again later, as it does for
         // templates.
         return this;
      }

      /// <summary>
      /// Creates the adapter that needs to be used as the source for the binding
      /// </summary>
      /// <param name="source"></param>
      /// <returns></returns>
      internal abstract WPFStyleAdapter<T> CreateAdapter(WinFormsStyle source);

      private IProvideValueTarget GetValueProvider(IServiceProvider serviceProvider)
      {
         IProvideValueTarget valueTarget = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;

         if (valueTarget != null)
            return valueTarget;

         // The text is passed as the parameter name, not as the message.
         throw new ArgumentNullException("IProvideValueTarget is not available. Failed to create theme binding");
      }
   }
}
