/*
 * Keeps one dictionary of WinFormsStyle objects per WPF Dispatcher, keyed by names such as
 * "Body.Background" built from the public static nested classes and properties of
 * ElredorThemedStyles. The first lookup on a dispatcher creates and fills its dictionary by
 * reflection and hooks shutdown cleanup. GetStyle serves lookups for the calling thread's
 * dispatcher, and Update posts a refresh of every known dispatcher's dictionary onto that
 * dispatcher's own thread.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Threading;
using System.Windows;

namespace Weltador.Elredor.ThemeManager
{
   class WinFormsStylesSource
   {
      static Dictionary<Dispatcher, Dictionary<String, WinFormsStyle>> allStyles;
      static object lockThread;

      private WinFormsStylesSource()
      {
      }

      static WinFormsStylesSource()
      {
         lockThread = new object();
         allStyles = new Dictionary<Dispatcher, Dictionary<string, WinFormsStyle>>();
      }

      internal static void Update()
      {
         foreach (Dispatcher dispatcher in allStyles.Keys)
         {
            // Each refresh is queued on its own dispatcher at Render priority; inside the lambda
            // Dispatcher.CurrentDispatcher is that dispatcher, because the delegate runs on its
            // thread.
            dispatcher.BeginInvoke(
               new Action(() => { Update(Dispatcher.CurrentDispatcher); }),
               System.Windows.Threading.DispatcherPriority.Render);
         }
      }

      internal static WinFormsStyle GetStyle(String name)
      {
         Dictionary<String, WinFormsStyle> styles = GetStylesForDispatcher(Dispatcher.CurrentDispatcher);

         if (styles.ContainsKey(name))
         {
            return styles[name];
         }
         else
         {
            // An unknown name gets a style with a null value, which the adapters turn into their
            // default palette value; storing it makes later lookups of that name return the same
            // object.
            WinFormsStyle returnValue = new WinFormsStyle(null);
            styles[name] = returnValue;
            return returnValue;
         }
      }

      private static void Update(Dispatcher dispatcher)
      {
         Dictionary<String, WinFormsStyle> styles = GetStylesForDispatcher(dispatcher);

         // Style names take the form "NestedClass.Property", built from the public static nested
         // classes and properties of ElredorThemedStyles.
         Type[] nestedTypes = typeof(ElredorThemedStyles).GetNestedTypes(BindingFlags.Static | BindingFlags.Public);
         foreach (Type nestedType in nestedTypes)
         {
            PropertyInfo[] props = nestedType.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.GetProperty);

            foreach (PropertyInfo prop in props)
            {
               String name = nestedType.Name + "." + prop.Name;

               if (styles.ContainsKey(name))
               {
                  // Existing entries are updated in place rather than replaced, so adapters that
                  // subscribed to an entry's PropertyChanged keep the same object.
                  styles[name].Value = prop.GetValue(null, null);
               }
               else
               {
                  styles[name] = new WinFormsStyle(prop.GetValue(null, null));
               }
            }
         }
      }

      /// <summary>
      /// Gets the styles dictionary for all styles in ElredorThemedStyles keyed by style name, for specified dispatcher.
      /// </summary>
      /// <param name="dispatcher">The dispatcher. (created elements) are associated with.</param>
      /// <returns>Returns the styles dictionary for specified dispatcher.</returns>
      private static Dictionary<String, WinFormsStyle> GetStylesForDispatcher(Dispatcher dispatcher)
      {
         lock (lockThread)
         {
            Dictionary<String, WinFormsStyle> returnValue = null;

            if (!allStyles.TryGetValue(dispatcher, out returnValue))
            {
               returnValue = new Dictionary<string, WinFormsStyle>();
               // The entry must be added before Update runs: Update calls back into this method,
               // which re-enters the lock on the same thread and must find the dictionary, or it
               // would recurse without end.
               allStyles[dispatcher] = returnValue;
               Update(dispatcher);

               RegisterForCleanup(dispatcher);
            }

            return returnValue;
         }
      }

      private static void RegisterForCleanup(Dispatcher dispatcher)
      {
         dispatcher.ShutdownFinished += dispatcher_ShutdownFinished;
      }

      private static void dispatcher_ShutdownFinished(object sender, EventArgs e)
      {
         Dispatcher d = sender as Dispatcher;
         d.ShutdownFinished -= dispatcher_ShutdownFinished;
         allStyles.Remove(d);
      }
   }
}
