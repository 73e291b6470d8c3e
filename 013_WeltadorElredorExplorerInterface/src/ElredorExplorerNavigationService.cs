/*
 * Groups navigation settings with the enums they are built from. ElredorNavigationOptions starts
 * from defaults that request no change to panes, the user's preferred window choice, detected
 * repopulation and navigator node lookup, and each constructor overrides only the values it takes.
 * The settable properties let a caller adjust the options after construction.
 * ExplorerPaneVisibility is a flags enum, while the other enums hold single choices.
 */
using System;
using System.ComponentModel;

namespace Weltador.Elredor.Explorer.Interfaces
{
   public static class ElredorExplorerNavigationService
   {
      public class ElredorNavigationOptions
      {
         /// <summary>
         /// These initializers are the baseline for every constructor; a constructor that does not
         /// assign a field leaves it at this value.
         /// </summary>
         private ExplorerPaneVisibility visiblePanes = ExplorerPaneVisibility.NoChange;
         private ContextPaneVisibility contextPaneVisibility = ContextPaneVisibility.NoChange;
         private string defaultNavigatorFilter;
         private NavigationOpenWindowAction openInNewWindow = NavigationOpenWindowAction.UserPreference;
         private RepopulatePolicy repopulate = RepopulatePolicy.Detect;
         private bool navigatorNodeLookup = true;


         public ElredorNavigationOptions()
         {
         }

         public ElredorNavigationOptions(NavigationOpenWindowAction openInNewWindow, RepopulatePolicy repopulate = RepopulatePolicy.Detect, bool navigatorNodeLookup = true)
         {
            this.openInNewWindow = openInNewWindow;
            this.repopulate = repopulate;
            this.navigatorNodeLookup = navigatorNodeLookup;
         }

         /// <summary>
         /// Leaves repopulate at Detect. A call such as (NavigationOpenWindowAction.ForceNew,
         /// false) binds here, because a bool cannot match the RepopulatePolicy parameter of the
         /// constructor above.
         /// </summary>
         public ElredorNavigationOptions(NavigationOpenWindowAction openInNewWindow, bool navigatorNodeLookup)
         {
            this.openInNewWindow = openInNewWindow;
            this.navigatorNodeLookup = navigatorNodeLookup;
         }

         /// <summary>
         /// Leaves openInNewWindow at UserPreference.
         /// </summary>
         public ElredorNavigationOptions(RepopulatePolicy repopulate, bool navigatorNodeLookup = true)
         {
            this.repopulate = repopulate;
            this.navigatorNodeLookup = navigatorNodeLookup;
         }

         /// <summary>
         /// Keeps every other default, so new ElredorNavigationOptions(false) only turns off node
         /// lookup.
         /// </summary>
         public ElredorNavigationOptions(bool navigatorNodeLookup)
         {
            this.navigatorNodeLookup = navigatorNodeLookup;
         }

         public NavigationOpenWindowAction OpenInNewWindow
         {
            get
            {
               return openInNewWindow;
            }
            set
            {
               openInNewWindow = value;
            }
         }

         public RepopulatePolicy Repopulate
         {
            get
            {
               return repopulate;
            }
            set
            {
               repopulate = value;
            }
         }

         public ExplorerPaneVisibility VisiblePanes
         {
            get
            {
               return visiblePanes;
            }
            set
            {
               visiblePanes = value;
            }
         }

         public ContextPaneVisibility ContextPaneVisibility
         {
            get
            {
               return contextPaneVisibility;
            }
            set
            {
               contextPaneVisibility = value;
            }
         }

         private string DefaltNavigatorFilter
         {
            get
            {
               return defaultNavigatorFilter;
            }
            set
            {
               defaultNavigatorFilter = value;
            }
         }

         [DefaultValue(true)]
         public bool NavigatorNodeLookup
         {
            get
            {
               return navigatorNodeLookup;
            }
            set
            {
               navigatorNodeLookup = value;
            }
         }
      }

		public enum ContextPaneVisibility
		{
			NoChange, Show, Hide
		}

		/// <summary>
		/// Members other than NoChange are distinct bits, so they combine with bitwise OR: Top |
		/// Left gives 5. NoChange is 0, the value with no bit set, so a HasFlag test for NoChange
		/// is true for every value.
		/// </summary>
		[Flags]
		public enum ExplorerPaneVisibility : int
		{
			NoChange = 0,
			Top = 1,
			Bottom = 2,
			Left = 4,
			None = 8
		}

		public enum NavigationActivityType
		{
			Browse,
			Edit,
			Any
		}
      
      public enum NavigationOpenWindowAction
      {
         NewWindow, ForceNew, ForceSame, UserPreference
      }

      public enum RepopulatePolicy
		{
			Force, Detect
		}
   }
}
