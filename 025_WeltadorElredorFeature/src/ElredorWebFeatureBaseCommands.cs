/*
 * Builds, once per explorer form, the portal command UI. On the framework page toolbar this is a
 * navigate button, a dock-out button and a manage-portal drop-down holding configure, remove,
 * create, save-copy, a separator and rearrange; a matching set of items goes in the internal File
 * menu. Instance hands out a form's set from a static table and drops it when the form closes.
 * Callers then assign ElredorCommand values through the properties, and each setter gives the same
 * command to a toolbar item and its menu twin. AddPreDefinedLocationsForExplorerForm separately
 * registers the File menu and the standard page toolbar as locations on a form's command manager.
 */
using System;
using Weltador.Elredor.Windows.Forms;
using System.Collections.Specialized;
using Weltador.Elredor.Windows.Forms.CommandUIProvider;
using Weltador.Elredor.Explorer.Interfaces;
namespace Weltador.Elredor.Feature
{
   /// <summary>
   /// One set of portal toolbar buttons and File menu items per explorer form. Each toolbar item
   /// has a menu twin that shares the same ElredorCommand.
   /// </summary>
   public sealed class ElredorWebFeatureBaseCommands : IDisposable
   {
      /// <summary>
      /// Every item built here is added to this manager's Components; Dispose(true) disposes it
      /// along with the items.
      /// </summary>
      private ElredorCommandManager commandManager;

      /// <summary>
      /// Static table, shared by all explorers, mapping an explorer form's hash code to that form's
      /// command set. Entries are removed only by the forms' Closed events.
      /// </summary>
      private static HybridDictionary explorerInstances = new HybridDictionary();

      /// <summary>
      /// Toolbar items for the framework page toolbar. Each has a menu twin below that receives the
      /// same command.
      /// </summary>
      private ElredorToolStripButton navigateButton;
      private ElredorToolStripButton dockOutButton;
      private ElredorToolStripDropDownButton managePortalButton;

      /// <summary>
      /// Entries in the toolbar drop-down. menuItemConfigure through menuItemReArrange mirror them
      /// in the File menu drop-down.
      /// </summary>
      private ElredorToolStripMenuItem managePortalButtonMenuItemConfigure;
      private ElredorToolStripMenuItem managePortalButtonMenuItemRemove;
      private ElredorToolStripMenuItem managePortalButtonMenuItemCreate;
      private ElredorToolStripMenuItem managePortalButtonMenuItemSaveCopy;
      private ElredorToolStripMenuItem managePortalButtonMenuItemReArrange;
      /// <summary>
      /// Each drop-down gets its own separator: seperator1 for the toolbar and seperator2 for the
      /// menu.
      /// </summary>
      private ElredorToolStripSeparator seperator1;
      private ElredorToolStripSeparator seperator2;

      private ElredorToolStripMenuItem navigateMenuItem;
      private ElredorToolStripMenuItem dockOutMenuItem;
      private ElredorToolStripMenuItem managePortalMenuItem;
      private ElredorToolStripMenuItem menuItemConfigure;
      private ElredorToolStripMenuItem menuItemRemove;
      private ElredorToolStripMenuItem menuItemCreate;
      private ElredorToolStripMenuItem menuItemSaveCopy;
      private ElredorToolStripMenuItem menuItemReArrange;

      /// <summary>
      /// Private, so sets are created only through Instance, one per explorer form.
      /// </summary>
      private ElredorWebFeatureBaseCommands()
      {
         this.commandManager = new ElredorCommandManager();

         navigateButton = new ElredorToolStripButton();
         dockOutButton = new ElredorToolStripButton();
         managePortalButton = new ElredorToolStripDropDownButton();
         managePortalButtonMenuItemConfigure = new ElredorToolStripMenuItem();
         managePortalButtonMenuItemRemove = new ElredorToolStripMenuItem();
         managePortalButtonMenuItemCreate = new ElredorToolStripMenuItem();
         managePortalButtonMenuItemSaveCopy = new ElredorToolStripMenuItem();
         managePortalButtonMenuItemReArrange = new ElredorToolStripMenuItem();

         menuItemConfigure = new ElredorToolStripMenuItem();
         menuItemRemove = new ElredorToolStripMenuItem();
         menuItemCreate = new ElredorToolStripMenuItem();
         menuItemSaveCopy = new ElredorToolStripMenuItem();
         menuItemReArrange = new ElredorToolStripMenuItem();
         seperator1 = new ElredorToolStripSeparator();
         seperator2 = new ElredorToolStripSeparator();

         // The three toolbar items share the same setup: command text ignored, framework page
         // toolbar location, framework section, and marked as standard items.
         navigateButton.IgnoreCommandText = true;
         navigateButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         navigateButton.ToolStripSection = ElredorToolStripSections.FrameworkSection;
         navigateButton.IsStandardToolStripItem = true;

         dockOutButton.IgnoreCommandText = true;
         dockOutButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         dockOutButton.ToolStripSection = ElredorToolStripSections.FrameworkSection;
         dockOutButton.IsStandardToolStripItem = true;

         managePortalButton.IgnoreCommandText = true;
         managePortalButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         managePortalButton.ToolStripSection = ElredorToolStripSections.FrameworkSection;
         managePortalButton.IsStandardToolStripItem = true;

         // Drop-down order is configure, remove, create, save copy, separator, rearrange. The File
         // menu drop-down below repeats this order.
         managePortalButton.DropDown.Items.Add(managePortalButtonMenuItemConfigure);
         managePortalButton.DropDown.Items.Add(managePortalButtonMenuItemRemove);
         managePortalButton.DropDown.Items.Add(managePortalButtonMenuItemCreate);
         managePortalButton.DropDown.Items.Add(managePortalButtonMenuItemSaveCopy);
         managePortalButton.DropDown.Items.Add(seperator1);
         managePortalButton.DropDown.Items.Add(managePortalButtonMenuItemReArrange);

         // Every toolbar item is added to the command manager's components, including the
         // drop-down children and the separator, not only the top-level buttons.
         commandManager.Components.Add(dockOutButton);
         commandManager.Components.Add(managePortalButton);
         commandManager.Components.Add(navigateButton);
         commandManager.Components.Add(managePortalButtonMenuItemConfigure);
         commandManager.Components.Add(managePortalButtonMenuItemRemove);
         commandManager.Components.Add(managePortalButtonMenuItemCreate);
         commandManager.Components.Add(managePortalButtonMenuItemSaveCopy);
         commandManager.Components.Add(managePortalButtonMenuItemReArrange);
         commandManager.Components.Add(seperator1);

         navigateMenuItem = new ElredorToolStripMenuItem();
         dockOutMenuItem = new ElredorToolStripMenuItem();
         managePortalMenuItem = new ElredorToolStripMenuItem();

         // The menu twins go to the internal File menu location. Unlike the toolbar items,
         // IgnoreCommandText is left unset on them.
         navigateMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         navigateMenuItem.IsStandardToolStripItem = true;

         dockOutMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         dockOutMenuItem.IsStandardToolStripItem = true;

         managePortalMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         managePortalMenuItem.IsStandardToolStripItem = true;

         managePortalMenuItem.DropDown.Items.Add(menuItemConfigure);
         managePortalMenuItem.DropDown.Items.Add(menuItemRemove);
         managePortalMenuItem.DropDown.Items.Add(menuItemCreate);
         managePortalMenuItem.DropDown.Items.Add(menuItemSaveCopy);
         managePortalMenuItem.DropDown.Items.Add(seperator2);
         managePortalMenuItem.DropDown.Items.Add(menuItemReArrange);

         // Gives each of the 15 items its own index. The File menu top items come first (navigate
         // 100, manage portal 101, dock out 102), then the toolbar drop-down entries 103 to 108
         // and the menu drop-down entries 109 to 114.
         navigateMenuItem.RelativeIndex = 100;
         managePortalMenuItem.RelativeIndex = 101;
         dockOutMenuItem.RelativeIndex = 102;
         managePortalButtonMenuItemConfigure.RelativeIndex = 103;
         managePortalButtonMenuItemRemove.RelativeIndex = 104;
         managePortalButtonMenuItemCreate.RelativeIndex = 105;
         managePortalButtonMenuItemSaveCopy.RelativeIndex = 106;
         seperator1.RelativeIndex = 107;
         managePortalButtonMenuItemReArrange.RelativeIndex = 108;
         menuItemConfigure.RelativeIndex = 109;
         menuItemRemove.RelativeIndex = 110;
         menuItemCreate.RelativeIndex = 111;
         menuItemSaveCopy.RelativeIndex = 112;
         seperator2.RelativeIndex = 113;
         menuItemReArrange.RelativeIndex = 114;

         // The File menu items are registered the same way as the toolbar set, drop-down children
         // and separator included.
         commandManager.Components.Add(dockOutMenuItem);
         commandManager.Components.Add(managePortalMenuItem);
         commandManager.Components.Add(navigateMenuItem);
         commandManager.Components.Add(menuItemConfigure);
         commandManager.Components.Add(menuItemRemove);
         commandManager.Components.Add(menuItemCreate);
         commandManager.Components.Add(menuItemSaveCopy);
         commandManager.Components.Add(menuItemReArrange);
         commandManager.Components.Add(seperator2);
      }
      public ElredorCommandManager CommandManager
      {
         get { return this.commandManager; }
      }
      /// <summary>
      /// Puts one command on both the toolbar button and the File menu item. The toolbar image is
      /// set through the button's Command after the assignment.
      /// </summary>
      public ElredorCommand NavigateCommand
      {
         get { return this.navigateButton.Command; }
         set
         {
            this.navigateButton.Command = value;
            this.navigateButton.Command.ImageResource = "FNDWIN/ToolbarNavigate16x16";
            this.navigateMenuItem.Command = value;
         }
      }
      /// <summary>
      /// Same pairing as NavigateCommand, with the dock-out image.
      /// </summary>
      public ElredorCommand DockOutCommand
      {
         get { return this.dockOutButton.Command; }
         set
         {
            this.dockOutButton.Command = value;
            this.dockOutButton.Command.ImageResource = "FNDWIN/ToolbarDockOut16x16";
            this.dockOutMenuItem.Command = value;
         }
      }
      /// <summary>
      /// Same pairing for the drop-down buttons themselves; only these top-level commands get an
      /// image.
      /// </summary>
      public ElredorCommand ManagePortalCommand
      {
         get { return this.managePortalButton.Command; }
         set
         {
            this.managePortalButton.Command = value;
            this.managePortalButton.Command.ImageResource = "FNDWIN/ToolbarManagePortal16x16";
            this.managePortalMenuItem.Command = value;

         }
      }
      /// <summary>
      /// The drop-down entry commands get no image; only the two items sharing the command are
      /// updated.
      /// </summary>
      public ElredorCommand RemoveViewCommand
      {
         get { return this.managePortalButtonMenuItemRemove.Command; }
         set
         {
            this.managePortalButtonMenuItemRemove.Command = value;
            this.menuItemRemove.Command = value;
         }
      }
      public ElredorCommand ConfigureViewCommand
      {
         get { return this.managePortalButtonMenuItemConfigure.Command; }
         set
         {
            this.managePortalButtonMenuItemConfigure.Command = value;
            this.menuItemConfigure.Command = value;
         }
      }
      public ElredorCommand CreateViewCommand
      {
         get { return this.managePortalButtonMenuItemCreate.Command; }
         set
         {
            this.managePortalButtonMenuItemCreate.Command = value;
            this.menuItemCreate.Command = value;
         }
      }
      public ElredorCommand SaveCopyCommand
      {
         get { return this.managePortalButtonMenuItemSaveCopy.Command; }
         set
         {
            this.managePortalButtonMenuItemSaveCopy.Command = value;
            this.menuItemSaveCopy.Command = value;
         }
      }
      public ElredorCommand RearrangeCommand
      {
         get { return this.managePortalButtonMenuItemReArrange.Command; }
         set
         {
            this.managePortalButtonMenuItemReArrange.Command = value;
            this.menuItemReArrange.Command = value;
         }
      }
      /// <summary>
      /// Returns the set for the explorer's form and creates it on first request. For example, a
      /// form whose hash code is 42 gets an entry under 42, and every later call for that form
      /// returns the same object until the form closes.
      /// </summary>
      public static ElredorWebFeatureBaseCommands Instance(IElredorExplorer explorer)
      {
         int key = explorer.ExplorerForm.GetHashCode();
         if (explorerInstances.Contains(key))
         {
            return (ElredorWebFeatureBaseCommands)explorerInstances[key];
         }
         else
         {
            ElredorWebFeatureBaseCommands ElredorWebFeatureBaseCommands = new ElredorWebFeatureBaseCommands();
            explorerInstances.Add(key, ElredorWebFeatureBaseCommands);
            // Subscribed only when the set is created, so each form has one Closed handler from
            // this class.
            explorer.ExplorerForm.Closed += new EventHandler(ExplorerForm_Closed);
            return ElredorWebFeatureBaseCommands;
         }
      }
      /// <summary>
      /// The sender is the closed form, so its hash code matches the key used in Instance. The
      /// entry is removed here but not disposed.
      /// </summary>
      private static void ExplorerForm_Closed(object sender, EventArgs e)
      {
         int key = sender.GetHashCode();
         if (explorerInstances.Contains(key))
         {
            explorerInstances.Remove(key);
         }
      }
      /// <summary>
      /// Static helper that adds two predefined locations to the given manager, each with a display
      /// name and holder type: the main File menu as a menu item, and the standard page toolbar as
      /// a toolbar.
      /// </summary>
      public static void AddPreDefinedLocationsForExplorerForm(ElredorCommandManager commandManager)
      {
         ElredorPreDefinedLocation LocationMainMenuFile = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuFile, "File Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.MenuItem);
         commandManager.PreDefinedLocations.Add(LocationMainMenuFile);

         ElredorPreDefinedLocation locationFrameworkPageToolBar = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationFrameworkPageToolBar, "Standard page toolbar", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ToolBar);
         commandManager.PreDefinedLocations.Add(locationFrameworkPageToolBar);


      }
      #region IDisposable Members

      /// <summary>
      /// With true, disposes the command manager and every button, menu item and separator the
      /// constructor built; with false it does nothing. The instance stays in the per-form table
      /// until its form closes.
      /// </summary>
      public void Dispose(bool disposing)
      {
         if (disposing)
         {
            this.commandManager.Dispose();
            this.navigateButton.Dispose();
            this.dockOutButton.Dispose();
            this.managePortalButton.Dispose();


            this.managePortalButtonMenuItemConfigure.Dispose();
            this.managePortalButtonMenuItemRemove.Dispose();
            this.managePortalButtonMenuItemCreate.Dispose();
            this.managePortalButtonMenuItemSaveCopy.Dispose();
            this.managePortalButtonMenuItemReArrange.Dispose();
            this.seperator1.Dispose();
            this.seperator2.Dispose();

            this.navigateMenuItem.Dispose();
            this.dockOutMenuItem.Dispose();
            this.managePortalMenuItem.Dispose();
            this.menuItemConfigure.Dispose();
            this.menuItemRemove.Dispose();
            this.menuItemCreate.Dispose();
            this.menuItemSaveCopy.Dispose();
            this.menuItemReArrange.Dispose();

         }
      }
      /// <summary>
      /// Calls Dispose(true) and then suppresses finalization.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion
   }
}
