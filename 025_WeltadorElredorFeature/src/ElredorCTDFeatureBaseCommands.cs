/*
 * Builds a fixed set of page-toolbar buttons, split-button drop-down entries, File-menu items and
 * View-menu items in the constructor. It gives each one a predefined location, section, placement
 * or relative index and shortcut, then registers the top-level ones in a private
 * ElredorCommandManager exposed through CommandManager. Callers then assign ElredorCommand objects
 * through the command properties. Each setter writes the same command reference into every item
 * tied to that action, stamps an image resource onto the command when it is not null, and in
 * several cases marks items unavailable when null is passed. Dispose releases every item and the
 * manager once. The static helper registers location definitions on a manager supplied by the
 * caller.
 */
using Weltador.Elredor.Windows.Forms;
using System;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms.CommandUIProvider;
using Weltador.Elredor.Explorer.Interfaces;

namespace Weltador.Elredor.Feature
{
   /// <summary>
   /// Builds one fixed set of page toolbar buttons, File-menu items and View-menu items, and routes
   /// each assigned command to every item that stands for it. One command is usually bound to two
   /// or three items: a toolbar button, an entry in that button's drop-down and a File-menu item.
   /// The toolbar buttons and menu items are registered with this instance's own ElredorCommandManager,
   /// exposed through CommandManager.
   /// </summary>
   public sealed class ElredorCTDFeatureBaseCommands : IElredorCommonPageCommands, IDisposable
   {
      //=================================================
      // Fields
      //=================================================

      ElredorCommandManager commandManager;
      /// <summary>
      /// Becomes true only at the end of the Dispose(true) path, so a second Dispose call skips all
      /// the work; the finalizer path never sets it.
      /// </summary>
      bool disposed;

      /// <summary>
      /// Top-level page-toolbar items. Every button gets PreDefinedLocationId
      /// LocationFrameworkPageToolBar, FeatureSection and a PlacementIndex (1, 2, 4, 5, 6, 8, 9, 13
      /// and 16 in constructor order). separator1 gets none of these settings.
      /// </summary>
      ElredorToolStripSplitButton queryButton;
      ElredorToolStripSplitButton saveButton;
      ElredorToolStripSeparator separator1;
      ElredorToolStripSplitButton newButton;
      ElredorToolStripButton duplicateButton;
      ElredorToolStripButton deleteButton;
      ElredorToolStripButton lovButton;
      ElredorToolStripButton zoomButton;
      ElredorToolStripButton chartButton;
      ElredorToolStripSplitButton subscribeButton;
      /// <summary>
      /// Entries shown inside the split buttons' drop-downs. They are created with fixed display
      /// text, and their commands are filled in later by the command property setters.
      /// </summary>
      ElredorToolStripMenuItem queryButtonMenuItemSearch;
      ElredorToolStripMenuItem queryButtonMenuItemPopulate;
      ElredorToolStripMenuItem saveButtonMenuItemSave;
      ElredorToolStripMenuItem saveButtonMenuItemSaveDraft;
      ElredorToolStripMenuItem saveButtonMenuItemSaveAsTemplate;
      ElredorToolStripMenuItem newButtonMenuItemNew;
      ElredorToolStripMenuItem newButtonMenuItemDuplicate;
      ElredorToolStripMenuItem newButtonMenuItemNewDraft;
      ElredorToolStripMenuItem newButtonMenuItemNewFromTemplate;
      ElredorToolStripMenuItem subscribeButtonMenuItemSubscribe;
      ElredorToolStripMenuItem subscribeButtonMenuItemUnsubscribe;
      /// <summary>
      /// The only separator placed inside a drop-down. It sits just above the "New from Draft..."
      /// entry in newButton, and NewDraftCommand and the VisibleChanged handler show or hide it
      /// together with that entry.
      /// </summary>
      ElredorToolStripSeparator separatorMenuItem7;
      /// <summary>
      /// File-menu items, all placed at LocationInternalMenuFile. Apart from
      /// newFromTemplateMenuItem they are created without text, and their order comes from the
      /// RelativeIndex values set in the constructor.
      /// </summary>
      ElredorToolStripMenuItem populateMenuItem;
      ElredorToolStripMenuItem searchMenuItem;
      ElredorToolStripMenuItem searchCurrentMenuItem;
      ElredorToolStripMenuItem saveMenuItem;
      ElredorToolStripMenuItem saveDraftMenuItem;
      ElredorToolStripMenuItem saveTemplateMenuItem;
      ElredorToolStripMenuItem newMenuItem;
      ElredorToolStripMenuItem newDuplicateMenuItem;
      ElredorToolStripMenuItem newDraftMenuItem;
      ElredorToolStripMenuItem deleteMenuItem;
      ElredorToolStripMenuItem lovMenuItem;
      ElredorToolStripMenuItem zoomMenuItem;
      ElredorToolStripMenuItem chartMenuItem;
      ElredorToolStripMenuItem subscribeMenuItem;
      ElredorToolStripMenuItem unsubscribeMenuItem;
      ElredorToolStripMenuItem newFromTemplateMenuItem;
      /// <summary>
      /// The next three fields are the View-menu entries, placed at LocationMainMenuView with
      /// relative indexes 13 to 15.
      /// </summary>
      ElredorToolStripMenuItem nextBlockMenuItem;
      ElredorToolStripMenuItem historyLogMenuItem;
      ElredorToolStripMenuItem dropDownCalendarMenuItem;
      /// <summary>
      /// Plain separators. Numbers 1, 2, 4, 6, 8 and 10 go to the File menu, and 9 and 11 go to the
      /// View menu at relative indexes 14 and 16.
      /// </summary>
      ElredorToolStripSeparator separatorMenuItem1;
      ElredorToolStripSeparator separatorMenuItem2;
      ElredorToolStripSeparator separatorMenuItem4;
      ElredorToolStripSeparator separatorMenuItem6;
      ElredorToolStripSeparator separatorMenuItem8;
      ElredorToolStripSeparator separatorMenuItem9;
      ElredorToolStripSeparator separatorMenuItem10;
      ElredorToolStripSeparator separatorMenuItem11;

      //=================================================
      // Constructor
      //=================================================
      public ElredorCTDFeatureBaseCommands()
      {
         // The manager is created first because every later Components.Add call in this
         // constructor goes through it.
         commandManager = new ElredorCommandManager();
         queryButton = new ElredorToolStripSplitButton();
         saveButton = new ElredorToolStripSplitButton();
         separator1 = new ElredorToolStripSeparator();
         newButton = new ElredorToolStripSplitButton();
         duplicateButton = new ElredorToolStripButton();
         deleteButton = new ElredorToolStripButton();
         lovButton = new ElredorToolStripButton();
         zoomButton = new ElredorToolStripButton();
         chartButton = new ElredorToolStripButton();
         subscribeButton = new ElredorToolStripSplitButton();
         // Drop-down entries get their text through the constructor argument, while most File-menu
         // items are created bare further down.
         queryButtonMenuItemSearch = new ElredorToolStripMenuItem("Search");
         queryButtonMenuItemPopulate = new ElredorToolStripMenuItem("Populate");
         saveButtonMenuItemSave = new ElredorToolStripMenuItem("Save");
         saveButtonMenuItemSaveDraft = new ElredorToolStripMenuItem("Save as Draft...");
         saveButtonMenuItemSaveAsTemplate = new ElredorToolStripMenuItem("Save as Template...");
         newButtonMenuItemNew = new ElredorToolStripMenuItem("New");
         newButtonMenuItemDuplicate = new ElredorToolStripMenuItem("Duplicate");
         newButtonMenuItemNewDraft = new ElredorToolStripMenuItem("New from Draft...");
         newButtonMenuItemNewFromTemplate = new ElredorToolStripMenuItem("New from Template");
         // newFromTemplateMenuItem is created here with text. The File-menu block below configures
         // it but does not create it again.
         newFromTemplateMenuItem = new ElredorToolStripMenuItem("New from Template");
         separatorMenuItem7 = new ElredorToolStripSeparator();
         subscribeMenuItem = new ElredorToolStripMenuItem("Subscription");
         subscribeButtonMenuItemSubscribe = new ElredorToolStripMenuItem("Subscription");
         subscribeButtonMenuItemUnsubscribe = new ElredorToolStripMenuItem("Unsubscribe");

         // Among the drop-down entries, only "New" gets an explicit Available = true here; the
         // command setters later turn some of the others off when given null.
         newButtonMenuItemNew.Available = true;

         // Query Button  (Internal. Used in the right mouse buttons menu)
         queryButton.IgnoreCommandText = true;
         // Toolbar placement: the location picks the standard page toolbar, and FeatureSection
         // plus PlacementIndex give its slot among the feature buttons.
         queryButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         queryButton.ToolStripSection = ElredorToolStripSections.FeatureSection;
         // Placement indexes are not contiguous. Query is 1, Save is 2 and New is 4, so 3 and 7
         // are free between the standard buttons.
         queryButton.PlacementIndex = 1;
         queryButton.IsStandardToolStripItem = true;
         queryButton.AccessibleName = "ToolStripButton_Search";
         // Search comes before Populate in this drop-down. SearchCommand also assigns its command
         // to queryButton itself, but PopulateCommand does not.
         queryButton.DropDownItems.Add(queryButtonMenuItemSearch);
         queryButton.DropDownItems.Add(queryButtonMenuItemPopulate);

         // Save Button  (Internal. Used in the right mouse buttons menu)
         saveButton.IgnoreCommandText = true;
         saveButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         saveButton.ToolStripSection = ElredorToolStripSections.FeatureSection;
         saveButton.PlacementIndex = 2;
         saveButton.IsStandardToolStripItem = true;
         saveButton.AccessibleName = "ToolStripButton_Save";
         saveButton.DropDownItems.Add(saveButtonMenuItemSave);
         saveButton.DropDownItems.Add(saveButtonMenuItemSaveDraft);
         saveButton.DropDownItems.Add(saveButtonMenuItemSaveAsTemplate);

         // Hooked before newButton receives its entries. Until NewDraftCommand is set, the handler
         // reads a null command and keeps separatorMenuItem7 hidden on any visibility change of
         // the draft entry.
         newButtonMenuItemNewDraft.VisibleChanged += new EventHandler(newButtonMenuItemNewDraft_VisibleChanged);

         // New Button  (Internal. Used in the right mouse buttons menu)
         newButton.IgnoreCommandText = true;
         newButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         newButton.ToolStripSection = ElredorToolStripSections.FeatureSection;
         newButton.PlacementIndex = 4;
         newButton.IsStandardToolStripItem = true;
         newButton.AccessibleName = "ToolStripButton_New";
         // Set only on newButton among the toolbar buttons.
         newButton.IgnoreCommandVisibleChange = true;
         // Drop-down order is New, Duplicate, New from Template, separator, New from Draft..., so
         // the separator only divides the draft entry from the rest.
         newButton.DropDownItems.Add(newButtonMenuItemNew);
         newButton.DropDownItems.Add(newButtonMenuItemDuplicate);
         newButton.DropDownItems.Add(newButtonMenuItemNewFromTemplate);
         newButton.DropDownItems.Add(separatorMenuItem7);
         newButton.DropDownItems.Add(newButtonMenuItemNewDraft);

         // Duplicate Button (Internal. Used in the right mouse buttons menu. status strip is not currently added to form componentcollection)
         duplicateButton.IgnoreCommandText = true;
         duplicateButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         duplicateButton.ToolStripSection = ElredorToolStripSections.FeatureSection;
         duplicateButton.PlacementIndex = 5;
         duplicateButton.IsStandardToolStripItem = true;
         duplicateButton.AccessibleName = "ToolStripButton_Duplicate";

         // Delete Button (Internal. Used in the right mouse buttons menu. status strip is not currently added to form componentcollection)
         deleteButton.IgnoreCommandText = true;
         deleteButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         deleteButton.ToolStripSection = ElredorToolStripSections.FeatureSection;
         deleteButton.PlacementIndex = 6;
         deleteButton.IsStandardToolStripItem = true;
         deleteButton.AccessibleName = "ToolStripButton_Delete";

         // LOV Button (Internal. Used in the right mouse buttons menu. status strip is not currently added to form componentcollection)
         lovButton.IgnoreCommandText = true;
         lovButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         lovButton.ToolStripSection = ElredorToolStripSections.FeatureSection;
         lovButton.PlacementIndex = 8;
         lovButton.IsStandardToolStripItem = true;
         lovButton.AccessibleName = "ToolStripButton_Lov";

         // Zoom Button (Internal. Used in the right mouse buttons menu. status strip is not currently added to form componentcollection)
         zoomButton.IgnoreCommandText = true;
         zoomButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         zoomButton.ToolStripSection = ElredorToolStripSections.FeatureSection;
         zoomButton.PlacementIndex = 9;
         zoomButton.IsStandardToolStripItem = true;
         zoomButton.AccessibleName = "ToolStripButton_Zoom";

         // Chart Button (Internal. Used in the right mouse buttons menu. status strip is not currently added to form componentcollection)
         chartButton.IgnoreCommandText = true;
         chartButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         chartButton.ToolStripSection = ElredorToolStripSections.FeatureSection;
         chartButton.PlacementIndex = 13;
         chartButton.IsStandardToolStripItem = true;

         // Subscribe Button  (Internal. Used in the right mouse buttons menu)
         subscribeButton.IgnoreCommandText = true;
         subscribeButton.PreDefinedLocationId = ElredorCommandUILocation.LocationFrameworkPageToolBar;
         subscribeButton.ToolStripSection = ElredorToolStripSections.FeatureSection;
         subscribeButton.PlacementIndex = 16;
         subscribeButton.AccessibleName = "ToolStripButton_Subscribe";
         subscribeButton.DropDownItems.Add(subscribeButtonMenuItemSubscribe);
         subscribeButton.DropDownItems.Add(subscribeButtonMenuItemUnsubscribe);

         // Add all toolbar buttons to commandmanager
         commandManager.Components.Add(queryButton);
         commandManager.Components.Add(saveButton);
         commandManager.Components.Add(newButton);
         commandManager.Components.Add(duplicateButton);
         commandManager.Components.Add(deleteButton);
         commandManager.Components.Add(lovButton);
         commandManager.Components.Add(zoomButton);
         commandManager.Components.Add(chartButton);
         commandManager.Components.Add(subscribeButton);



         // File Menu start.
         populateMenuItem = new ElredorToolStripMenuItem();
         separatorMenuItem1 = new ElredorToolStripSeparator();
         saveMenuItem = new ElredorToolStripMenuItem();
         saveDraftMenuItem = new ElredorToolStripMenuItem();
         saveTemplateMenuItem = new ElredorToolStripMenuItem();
         separatorMenuItem2 = new ElredorToolStripSeparator();
         newMenuItem = new ElredorToolStripMenuItem();
         newDuplicateMenuItem = new ElredorToolStripMenuItem();
         newDraftMenuItem = new ElredorToolStripMenuItem();
         deleteMenuItem = new ElredorToolStripMenuItem();
         separatorMenuItem4 = new ElredorToolStripSeparator();
         lovMenuItem = new ElredorToolStripMenuItem();
         zoomMenuItem = new ElredorToolStripMenuItem();
         chartMenuItem = new ElredorToolStripMenuItem();
         separatorMenuItem6 = new ElredorToolStripSeparator();
         separatorMenuItem8 = new ElredorToolStripSeparator();
         separatorMenuItem10 = new ElredorToolStripSeparator();
         searchMenuItem = new ElredorToolStripMenuItem();
         searchCurrentMenuItem = new ElredorToolStripMenuItem();
         dropDownCalendarMenuItem = new ElredorToolStripMenuItem();
         subscribeMenuItem = new ElredorToolStripMenuItem();
         unsubscribeMenuItem = new ElredorToolStripMenuItem();

         // Populate.
         populateMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         // F2 is also given to the Populate drop-down entry each time PopulateCommand is set, so
         // both items carry the same shortcut.
         populateMenuItem.ShortcutKeys = Keys.F2;
         populateMenuItem.IsStandardToolStripItem = true;

         // Search.
         searchMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         searchMenuItem.ShortcutKeys = Keys.F3;
         searchMenuItem.IsStandardToolStripItem = true;

         searchCurrentMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         // Keys values combine with bitwise OR, and modifiers are separate bits from the key code.
         // F3 | Shift therefore means Shift+F3, a different shortcut from the plain F3 on
         // searchMenuItem.
         searchCurrentMenuItem.ShortcutKeys = Keys.F3 | Keys.Shift;
         searchCurrentMenuItem.IsStandardToolStripItem = true;
         // Hidden from the start. SearchCurrentCommand hides it again after every assignment, so
         // it stays invisible while its Shift+F3 shortcut is still configured.
         searchCurrentMenuItem.Visible = false;

         // Separator.
         separatorMenuItem1.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;

         // SaveMenuItem.
         saveMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         // F12 is the File-menu save shortcut, while SaveCommand gives the Save drop-down entry
         // Ctrl+S.
         saveMenuItem.ShortcutKeys = Keys.F12;
         saveMenuItem.IsStandardToolStripItem = true;

         saveDraftMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         // The same Shift+F12 is set again on the "Save as Draft..." drop-down entry by
         // SaveDraftCommand.
         saveDraftMenuItem.ShortcutKeys = Keys.F12 | Keys.Shift;
         saveDraftMenuItem.IsStandardToolStripItem = true;

         saveTemplateMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         saveTemplateMenuItem.IsStandardToolStripItem = true;

         // Separator.
         separatorMenuItem2.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;

         // New
         newMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         // F5 is reused on the New drop-down entry by NewCommand, and Ctrl+F5 is taken by the
         // subscription item.
         newMenuItem.ShortcutKeys = Keys.F5;
         newMenuItem.IsStandardToolStripItem = true;

         newDuplicateMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         // F6 is repeated on the Duplicate drop-down entry by DuplicateCommand.
         newDuplicateMenuItem.ShortcutKeys = Keys.F6;
         newDuplicateMenuItem.IsStandardToolStripItem = true;

         newDraftMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         newDraftMenuItem.IsStandardToolStripItem = true;

         // Delete.
         deleteMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         deleteMenuItem.ShortcutKeys = Keys.F7;
         deleteMenuItem.IsStandardToolStripItem = true;

         // Separator.
         separatorMenuItem4.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;

         // Lov.
         lovMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         lovMenuItem.ShortcutKeys = Keys.F8;
         lovMenuItem.IsStandardToolStripItem = true;

         // Zoom.
         zoomMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         zoomMenuItem.ShortcutKeys = Keys.F9;
         zoomMenuItem.IsStandardToolStripItem = true;

         // Chart.
         chartMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         // Ctrl+F8, distinct from the plain F8 used by lovMenuItem.
         chartMenuItem.ShortcutKeys = Keys.F8 | Keys.Control;
         chartMenuItem.IsStandardToolStripItem = true;

         // Subscription.
         subscribeMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         // Ctrl+F5, distinct from the plain F5 used by newMenuItem.
         subscribeMenuItem.ShortcutKeys = Keys.F5 | Keys.Control;
         subscribeMenuItem.IsStandardToolStripItem = true;
         unsubscribeMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         unsubscribeMenuItem.IsStandardToolStripItem = true;

         // Separator.
         separatorMenuItem6.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;

         // Separator
         separatorMenuItem8.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;

         // Separator.
         separatorMenuItem10.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;

         // New from template
         newFromTemplateMenuItem.IsStandardToolStripItem = true;
         // The only item in this class given an explicit Name and Size.
         newFromTemplateMenuItem.Name = "newFromTemplateMenuItem";
         newFromTemplateMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         newFromTemplateMenuItem.Size = new Size(32, 19);

         // Drop down calender
         dropDownCalendarMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationInternalMenuFile;
         // The shortcut is the bitwise OR of the three Keys values as written. The item stays
         // invisible but is still registered with the manager below.
         dropDownCalendarMenuItem.ShortcutKeys = Keys.Back | Keys.Space | Keys.Alt;
         dropDownCalendarMenuItem.Visible = false;

         // File menu set relative indexes
         populateMenuItem.RelativeIndex = 100;
         separatorMenuItem8.RelativeIndex = 101;
         searchMenuItem.RelativeIndex = 102;
         searchCurrentMenuItem.RelativeIndex = 103;
         separatorMenuItem1.RelativeIndex = 104;
         saveMenuItem.RelativeIndex = 105;
         saveDraftMenuItem.RelativeIndex = 106;
         newDraftMenuItem.RelativeIndex = 106;
         separatorMenuItem10.RelativeIndex = 107;
         saveTemplateMenuItem.RelativeIndex = 108;
         separatorMenuItem2.RelativeIndex = 109;
         newMenuItem.RelativeIndex = 110;
         newDuplicateMenuItem.RelativeIndex = 111;
         newFromTemplateMenuItem.RelativeIndex = 112;
         separatorMenuItem6.RelativeIndex = 113;
         deleteMenuItem.RelativeIndex = 116;
         separatorMenuItem4.RelativeIndex = 117;
         lovMenuItem.RelativeIndex = 118;
         zoomMenuItem.RelativeIndex = 119;
         chartMenuItem.RelativeIndex = 120;
         subscribeMenuItem.RelativeIndex = 121;
         unsubscribeMenuItem.RelativeIndex = 122;

         // Add all file menu buttons to componentcollection.
         commandManager.Components.Add(populateMenuItem);
         commandManager.Components.Add(separatorMenuItem8);
         commandManager.Components.Add(searchMenuItem);
         commandManager.Components.Add(searchCurrentMenuItem);
         commandManager.Components.Add(separatorMenuItem1);
         commandManager.Components.Add(saveMenuItem);
         commandManager.Components.Add(saveDraftMenuItem);
         commandManager.Components.Add(saveTemplateMenuItem);
         commandManager.Components.Add(separatorMenuItem2);
         commandManager.Components.Add(newMenuItem);
         commandManager.Components.Add(newDuplicateMenuItem);
         commandManager.Components.Add(newDraftMenuItem);
         commandManager.Components.Add(deleteMenuItem);
         commandManager.Components.Add(separatorMenuItem4);
         commandManager.Components.Add(lovMenuItem);
         commandManager.Components.Add(zoomMenuItem);
         commandManager.Components.Add(chartMenuItem);
         commandManager.Components.Add(subscribeMenuItem);
         commandManager.Components.Add(unsubscribeMenuItem);
         commandManager.Components.Add(separatorMenuItem6);
         commandManager.Components.Add(newFromTemplateMenuItem);
         commandManager.Components.Add(separatorMenuItem10);
         commandManager.Components.Add(dropDownCalendarMenuItem);
         // File Menu End

         // Next Block
         nextBlockMenuItem = new ElredorToolStripMenuItem();
         nextBlockMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationMainMenuView;
         nextBlockMenuItem.ShortcutKeys = Keys.F10;
         nextBlockMenuItem.IsStandardToolStripItem = true;
         nextBlockMenuItem.RelativeIndex = 13;
         commandManager.Components.Add(nextBlockMenuItem);

         // Separator
         separatorMenuItem9 = new ElredorToolStripSeparator();
         separatorMenuItem9.PreDefinedLocationId = ElredorCommandUILocation.LocationMainMenuView;
         separatorMenuItem9.RelativeIndex = 14;
         commandManager.Components.Add(separatorMenuItem9);

         // Show History.
         historyLogMenuItem = new ElredorToolStripMenuItem();
         historyLogMenuItem.PreDefinedLocationId = ElredorCommandUILocation.LocationMainMenuView;
         // Ctrl+F9, distinct from the plain F9 used by zoomMenuItem.
         historyLogMenuItem.ShortcutKeys = Keys.F9 | Keys.Control;
         historyLogMenuItem.IsStandardToolStripItem = true;
         historyLogMenuItem.RelativeIndex = 15;
         commandManager.Components.Add(historyLogMenuItem);

         // Separator
         separatorMenuItem11 = new ElredorToolStripSeparator();
         separatorMenuItem11.PreDefinedLocationId = ElredorCommandUILocation.LocationMainMenuView;
         separatorMenuItem11.RelativeIndex = 16;
         commandManager.Components.Add(separatorMenuItem11);
      }
      //---------------------------------------------------------------

      //=================================================
      // Destructor
      //=================================================
      ~ElredorCTDFeatureBaseCommands()
      {
         // With disposing false, Dispose(bool) skips its whole body, so the finalizer releases
         // nothing and leaves the disposed flag false.
         Dispose(false);
      }

      //=================================================
      // Properties
      //=================================================

      public ElredorCommandManager CommandManager
      {
         // Returns null after Dispose, because Dispose(true) clears the field.
         get
         {			
            return commandManager;
         }
      }

      /// <summary>
      /// Gets or sets the populate command.
      /// </summary>
      public ElredorCommand PopulateCommand
      {
         get
         {
            // Reads back from the Populate drop-down entry; populateMenuItem holds the same
            // reference after a set.
            return queryButtonMenuItemPopulate.Command;
         }
         set
         {
            // The drop-down entry is assigned first so that the image can be written through it
            // onto the command object.
            queryButtonMenuItemPopulate.Command = value;								
            if (value != null)
            {
               // The image resource is written on the command object itself, not on the item. It
               // therefore changes the caller's command for every holder of that reference.
               queryButtonMenuItemPopulate.Command.ImageResource = "FNDWIN/PageToolbarPopulate";
            }
            // The F2 shortcut is applied again on every set, whether or not the value is null.
            queryButtonMenuItemPopulate.ShortcutKeys = Keys.F2;
            // A null command makes the drop-down entry unavailable. A later non-null assignment
            // here does not set Available back to true.
            if (value == null)
            {
               queryButtonMenuItemPopulate.Available = false;
            }
            populateMenuItem.Command = value;
            // The tooltip helper is called with the File-menu item and a null second argument,
            // after the command has been assigned to it.
            ElredorDataFeatureBaseCommands.SetCommandTooltip(populateMenuItem, null);
         }
      }

      /// <summary>
      /// Gets or sets the search command.
      /// </summary>
      public ElredorCommand SearchCommand
      {
         // Reads searchMenuItem. The setter gives queryButton, searchMenuItem and the Search
         // drop-down entry the same reference.
         get
         {						
            return searchMenuItem.Command;
         }
         set
         {
            // A chained assignment yields the assigned value, so all three items receive exactly
            // the value passed in, assigned right to left.
            queryButtonMenuItemSearch.Command = searchMenuItem.Command = queryButton.Command = value;			   
            if (value != null)
            {
               // Both sides write to the same command object, so the second assignment sets the
               // same ImageResource again.
               searchMenuItem.Command.ImageResource = queryButton.Command.ImageResource = "FNDWIN/PageToolbarSearch";
            }
            ElredorDataFeatureBaseCommands.SetCommandTooltip(searchMenuItem, null);
         }
      }

      /// <summary>
      /// Gets or sets the search current command.
      /// </summary>
      public ElredorCommand SearchCurrentCommand
      {
         get
         {						
            return searchCurrentMenuItem.Command;
         }
         set
         {						
            // The command is assigned and its image set, then the item is forced back to hidden
            // after the tooltip call.
            searchCurrentMenuItem.Command = value;							  
            if (value != null)
            {
               searchCurrentMenuItem.Command.ImageResource = "FNDWIN/PageToolbarSearch";
            }
            ElredorDataFeatureBaseCommands.SetCommandTooltip(searchCurrentMenuItem, null);
            searchCurrentMenuItem.Visible = false;
         }
      }

      /// <summary>
      /// Gets or sets the save command.
      /// </summary>
      public ElredorCommand SaveCommand
      {
         get
         {						
            // Reads the toolbar split button. The Save drop-down entry and saveMenuItem are given
            // the same command.
            return saveButton.Command;
         }
         set
         {
            // The toolbar button is assigned first so that the image can be written through it. A
            // null value skips the image and leaves all three items holding null.
            saveButton.Command = value;
            if (value != null)
            {
               saveButton.Command.ImageResource = "FNDWIN/PageToolbarSave";
            }
            saveButtonMenuItemSave.Command = value;
            // Ctrl+S on the drop-down entry, while saveMenuItem keeps the F12 set in the
            // constructor.
            saveButtonMenuItemSave.ShortcutKeys = Keys.S | Keys.Control;
            saveMenuItem.Command = value;
            ElredorDataFeatureBaseCommands.SetCommandTooltip(saveMenuItem, null);
         }
      }

      /// <summary>
      /// Gets or sets the new command.
      /// </summary>
      public ElredorCommand NewCommand
      {
         get
         {						
            // Reads the New drop-down entry. The setter also binds newButton and newMenuItem to
            // the same command.
            return newButtonMenuItemNew.Command;
         }
         set
         {						
            // Unlike PopulateCommand and SaveDraftCommand, a null value here changes no Available
            // flag; it only clears the command on the three items.
            newButton.Command = value;
            if (value != null)
            {
               newButton.Command.ImageResource = "FNDWIN/PageToolbarNew";
            }
            newButtonMenuItemNew.Command = value;
            newButtonMenuItemNew.ShortcutKeys = Keys.F5;
            newMenuItem.Command = value;
            ElredorDataFeatureBaseCommands.SetCommandTooltip(newMenuItem, null);
         }
      }

      /// <summary>
      /// Gets or sets the duplicate command.
      /// </summary>
      public ElredorCommand DuplicateCommand
      {
         get
         { 
            // Reads the Duplicate entry in the New drop-down, not duplicateButton, although both
            // get the same reference.
            return newButtonMenuItemDuplicate.Command;         
         }
         set
         {
            // Three items are bound: the standalone duplicateButton, the Duplicate entry under
            // newButton and the File-menu newDuplicateMenuItem.
            duplicateButton.Command = value;
            if (value != null)
            {
               duplicateButton.Command.ImageResource = "FNDWIN/PageToolbarDuplicate";
            }
            newButtonMenuItemDuplicate.Command = value;
            newDuplicateMenuItem.Command = value;
            newButtonMenuItemDuplicate.ShortcutKeys = Keys.F6;
            // Unlike the other setters, the tooltip helper is called with the drop-down entry
            // rather than the File-menu item.
            ElredorDataFeatureBaseCommands.SetCommandTooltip(newButtonMenuItemDuplicate, null);
         }
      }

      /// <summary>
      /// Gets or sets the pop-up menu assigned to the "New"-button
      /// </summary>
      public ToolStripDropDown NewButtonMenu
      {
         get
         {
            // Returns whatever drop-down newButton currently holds, which is the one filled in the
            // constructor unless a caller has replaced it.
            return newButton.DropDown;
         }
         set
         {
            // Replacing the drop-down leaves the five entry fields pointing at the original items,
            // and NewCommand, DuplicateCommand and the others keep updating those items.
            this.newButton.DropDown = value;
         }
      }

      /// <summary>
      /// Gets or sets the pop-up menu assigned to the "Query"-button
      /// </summary>
      public ToolStripDropDown QueryButtonMenu
      {
         get
         {
            return this.queryButton.DropDown;
         }
         set
         {
            this.queryButton.DropDown = value;
         }
      }

      /// <summary>
      /// Gets the items which associated with the "New from Template"-menuitem.
      /// </summary>
      public ToolStripItemCollection MainMenuTemplatesMenuItems
      {
         get
         {
            // Returns the live sub-item collection of the File-menu "New from Template" item, so
            // callers add or remove template entries directly on it.
            return this.newFromTemplateMenuItem.DropDownItems;
         }
      }

      /// <summary>
      /// Gets or sets the save as draft command.
      /// </summary>
      public ElredorCommand SaveDraftCommand
      {
         get
         {						
            // Reads the "Save as Draft..." drop-down entry; saveDraftMenuItem holds the same
            // reference after a set.
            return saveButtonMenuItemSaveDraft.Command;
         }
         set
         {
            // Follows the same pattern as PopulateCommand: assign, stamp the image, reapply
            // Shift+F12, and make only the drop-down entry unavailable on null.
            saveButtonMenuItemSaveDraft.Command = value;
            if (value != null)
            {
               saveButtonMenuItemSaveDraft.Command.ImageResource = "FNDWIN/PageToolbarSaveAsDraft";
            }
            saveButtonMenuItemSaveDraft.ShortcutKeys = Keys.F12 | Keys.Shift;
            if (value == null)
            {
               saveButtonMenuItemSaveDraft.Available = false;
            }
            saveDraftMenuItem.Command = value;
            ElredorDataFeatureBaseCommands.SetCommandTooltip(saveDraftMenuItem, null);
         }
      }

      /// <summary>
      /// Gets or sets the save as template command.
      /// </summary>
      public ElredorCommand SaveTemplateCommand
      {
         get
         {						
            // Returns the previous command if the last set was refused by the permission check,
            // because a refused set assigns nothing.
            return saveTemplateMenuItem.Command;
         }
         set
         {
            // The presentation-object permission is checked on every set. Without it, only
            // saveTemplateMenuItem is hidden and the method returns before touching either
            // command, so the drop-down entry keeps whatever it had.
            if (!Weltador.Elredor.Explorer.Interfaces.IElredorApplication.ElredorApplication.Security.IsPresObjectGranted(UISecurityPresentationObjects.EE_TEMPLATES_CONFIG))
            {
               saveTemplateMenuItem.Visible  = false;
               return;
            }
            else
            {
               // With the permission granted, the File-menu item is made visible again even if an
               // earlier set hid it.
               saveTemplateMenuItem.Visible  = true;
            }
            // Both items get the passed reference. The image is then stamped twice onto that
            // single command object.
            saveButtonMenuItemSaveAsTemplate.Command = saveTemplateMenuItem.Command = value;
            if (value != null)
            {
               saveButtonMenuItemSaveAsTemplate.Command.ImageResource = saveTemplateMenuItem.Command.ImageResource = "FNDWIN/PageToolbarSaveAsTemplate";
            }
            else
            {
               // On null both items become unavailable. The File-menu item's Visible stays true
               // from the line above, so Available and Visible are tracked separately here.
               saveTemplateMenuItem.Available  = false;
               saveButtonMenuItemSaveAsTemplate.Available = false;
            }
         }
      }

      /// <summary>
      /// Gets or sets the new as draft command.
      /// </summary>
      public ElredorCommand NewDraftCommand
      {
         get
         {						
            // Also read by the VisibleChanged handler to decide whether separatorMenuItem7 is
            // shown.
            return newButtonMenuItemNewDraft.Command;
         }
         set
         {
            // The File-menu item and the drop-down entry share the command, but the image is
            // stamped through the drop-down entry only.
            newDraftMenuItem.Command = newButtonMenuItemNewDraft.Command = value;
            if (value != null)
            {
               newButtonMenuItemNewDraft.Command.ImageResource = "FNDWIN/PageToolbarDraft";
            }
            else
            {
               // A null command removes both the draft entry and the separator above it, so the
               // New drop-down does not end with a dangling separator.
               separatorMenuItem7.Available = false;
               newButtonMenuItemNewDraft.Available = false;
            }
         }
      }

      /// <summary>
      /// Gets or sets the new from template command.
      /// </summary>
      public ElredorCommand NewFromTemplateCommand
      {
         get
         {					
            return newButtonMenuItemNewFromTemplate.Command;
         }
         set
         {
            // The File-menu item and the drop-down entry receive the same reference. Its sub-items
            // in MainMenuTemplatesMenuItems are not touched here.
            newFromTemplateMenuItem.Command = newButtonMenuItemNewFromTemplate.Command = value;
            if (value != null)
            {
               newFromTemplateMenuItem.Command.ImageResource = "FNDWIN/PageToolbarNewFromTemplate";
            }
            else
            {
               // Both items become unavailable on null, and no tooltip helper is called in this
               // setter.
               newButtonMenuItemNewFromTemplate.Available = false;
               newFromTemplateMenuItem.Available = false;
               
            }
         }
      }

      /// <summary>
      /// Gets or sets the delete command.
      /// </summary>
      public ElredorCommand DeleteCommand
      {
         get
         {						
            // Reads the toolbar button; deleteMenuItem gets the same reference, and there is no
            // Delete entry in any drop-down.
            return deleteButton.Command;
         }
         set
         {
            // The same shape is used by LOVCommand, ZoomCommand and ChartCommand: one toolbar
            // button plus one File-menu item, with the image stamped through the button when the
            // value is not null.
            deleteMenuItem.Command = deleteButton.Command = value;
            if (value != null)
            {
               deleteButton.Command.ImageResource = "FNDWIN/PageToolbarDelete";
            }
            ElredorDataFeatureBaseCommands.SetCommandTooltip(deleteMenuItem, null);
         }
      }		

      /// <summary>
      /// Gets or sets the lov command.
      /// </summary>
      public ElredorCommand LOVCommand
      {
         get
         {						
            return lovButton.Command;
         }
         set
         {
            // Binds lovButton and the F8 File-menu item to the same command.
            lovMenuItem.Command = lovButton.Command = value;
            if (value != null)
            {
               lovButton.Command.ImageResource = "FNDWIN/PageToolbarLOV";
            }
            ElredorDataFeatureBaseCommands.SetCommandTooltip(lovMenuItem, null);
         }
      }		

      /// <summary>
      /// Gets or sets the zoom command.
      /// </summary>
      public ElredorCommand ZoomCommand
      {
         get
         {						
            return zoomButton.Command;
         }
         set
         {
            // Binds zoomButton and the F9 File-menu item to the same command.
            zoomMenuItem.Command = zoomButton.Command = value;
            if (value != null)
            {
               zoomButton.Command.ImageResource = "FNDWIN/PageToolbarZoom";
            }
            ElredorDataFeatureBaseCommands.SetCommandTooltip(zoomMenuItem, null);
         }
      }

      /// <summary>
      /// Gets or sets the chart command.
      /// </summary>
      public ElredorCommand ChartCommand
      {
         get
         {						
            return chartButton.Command;
         }
         set
         {
            // Binds chartButton and the Ctrl+F8 File-menu item to the same command.
            chartMenuItem.Command = chartButton.Command = value;
            if (value != null)
            {
               chartButton.Command.ImageResource = "FNDWIN/PageToolbarChart";
            }	
            ElredorDataFeatureBaseCommands.SetCommandTooltip(chartMenuItem, null);
         }
      }

      /// <summary>
      /// Gets or sets the subscribe command.
      /// </summary>
      public ElredorCommand SubscribeCommand
      {
         get
         { 
            // Reads the File-menu item. The setter binds the split button, its Subscribe entry and
            // the File-menu item together.
            return subscribeMenuItem.Command;         
         }
         set
         {
            // Three items get the same value, assigned right to left. Both image lines then write
            // onto that one command object.
            subscribeButtonMenuItemSubscribe.Command = subscribeMenuItem.Command = subscribeButton.Command = value;			
            if (value != null)
            {
               subscribeButton.Command.ImageResource = "FNDWIN/PageToolbarSubscribe";
               subscribeMenuItem.Command.ImageResource = "FNDWIN/PageToolbarSubscribe";
            }
            ElredorDataFeatureBaseCommands.SetCommandTooltip(subscribeMenuItem, null);
         }
      }

      /// <summary>
      /// Gets or sets the unsubscribe command.
      /// </summary>
      public ElredorCommand UnsubscribeCommand
      {
         get
         { 
            // Reads the File-menu item; the Unsubscribe entry in the subscribe drop-down holds the
            // same reference.
            return unsubscribeMenuItem.Command;         
         }
         set
         {
            // Unsubscribe has no toolbar button of its own, only the drop-down entry and the
            // File-menu item.
            subscribeButtonMenuItemUnsubscribe.Command = unsubscribeMenuItem.Command = value;
            if (value != null)
            {
               unsubscribeMenuItem.Command.ImageResource = "FNDWIN/PageToolbarUnsubscribe";
            }
            ElredorDataFeatureBaseCommands.SetCommandTooltip(unsubscribeMenuItem, null);
         }
      }
      /// <summary>
      /// Gets the "New"-button of the page toolbar.
      /// </summary>
      internal ElredorToolStripSplitButton NewButton
      {
         get
         {
            // Gives code in the same assembly direct access to the split button, for example to
            // its drop-down and entries.
            return this.newButton;
         }
      }

      /// <summary>
      /// Gets or sets the next page block command.
      /// </summary>
      public ElredorCommand NextBlockCommand
      {
         get
         {						
            return nextBlockMenuItem.Command;
         }
         set
         {						
            // These three View and hidden-item setters only pass the command through: no image,
            // shortcut, availability or tooltip handling.
            nextBlockMenuItem.Command = value;
         }
      }

      /// <summary>
      /// Gets or sets the HistoryLog command.
      /// </summary>
      public ElredorCommand HistoryLogCommand
      {
         get
         {						
            return historyLogMenuItem.Command;
         }
         set
         {						
            historyLogMenuItem.Command = value;
         }
      }

      /// <summary>
      /// Gets or sets the DropDown Calendar command.
      /// </summary>
      public ElredorCommand DropDownCalendarCommand
      {
         get
         {						
            return dropDownCalendarMenuItem.Command;
         }
         set
         {						
            dropDownCalendarMenuItem.Command = value;
         }
      }
      

      /// <summary>
      /// Keeps the separator above the draft entry in step with the draft command's own Visible
      /// flag rather than the entry's.
      /// </summary>
      private void newButtonMenuItemNewDraft_VisibleChanged(object sender, EventArgs e)
      {
         // When NewDraftCommand is null, both Available and Visible become false. Otherwise both
         // copy the command's Visible value, for example true gives a shown separator.
         separatorMenuItem7.Available = this.NewDraftCommand != null ? this.NewDraftCommand.Visible : false;
         separatorMenuItem7.Visible = this.NewDraftCommand != null ? this.NewDraftCommand.Visible : false;
      }

      /// <summary>
      /// Static and independent of any instance. It adds six location definitions (File, View,
      /// Tools and Help menus, the standard context menu and the standard page toolbar) to the
      /// manager passed in.
      /// </summary>
      public static void AddPreDefinedLocationsForExplorerForm(ElredorCommandManager commandManager)
      {
         ElredorPreDefinedLocation location;
         location = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuFile, "File Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.Menu);
         commandManager.PreDefinedLocations.Add(location);
         location = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuView, "View Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.Menu);
         commandManager.PreDefinedLocations.Add(location);
         location = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationStandardContextMenu, "Standard context menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.ContextMenu);
         commandManager.PreDefinedLocations.Add(location);
         location = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuTools, "Tools Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.Menu);
         commandManager.PreDefinedLocations.Add(location);
         location = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationMainMenuHelp, "Help Menu", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.Menu);
         commandManager.PreDefinedLocations.Add(location);
         location = new ElredorPreDefinedLocation(ElredorCommandUILocation.LocationFrameworkPageToolBar, "Standard page toolbar", ElredorPreDefinedLocation.ElredorPreDefinedLocationHolderType.Toolbar);
         commandManager.PreDefinedLocations.Add(location);
      }

      # region IDisposable Members

      /// <summary>
      /// SuppressFinalize is called after the managed cleanup, so the finalizer, which would do
      /// nothing anyway, is not run later.
      /// </summary>
      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      private void Dispose(bool disposing)
      {
         // The flag makes repeated Dispose calls harmless. Each field is also nulled after
         // disposal, so the null checks skip anything already released.
         if (!disposed)
         {
            if (disposing)
            {
               if (duplicateButton != null)
               {
                  duplicateButton.Dispose();
                  duplicateButton = null;
               }
               if (queryButtonMenuItemSearch != null)
               {
                  queryButtonMenuItemSearch.Dispose();
                  queryButtonMenuItemSearch = null;
               }
               // The manager is disposed third, before most of the items it holds in Components.
               // Each item below is still disposed by this class through its own field.
               if (commandManager != null)
               {
                  commandManager.Dispose();
                  commandManager = null;
               }
               if (queryButtonMenuItemPopulate != null)
               {
                  queryButtonMenuItemPopulate.Dispose();
                  queryButtonMenuItemPopulate = null;
               }
               if (queryButton != null)
               {
                  queryButton.Dispose();
                  queryButton = null;
               }
               if (saveButton != null)
               {
                  saveButton.Dispose();
                  saveButton = null;
               }
               if (separator1 != null)
               {
                  separator1.Dispose();
                  separator1 = null;
               }
               if (newButton != null)
               {
                  newButton.Dispose();
                  newButton = null;
               }
               if (deleteButton != null)
               {
                  deleteButton.Dispose();
                  deleteButton = null;
               }
               if (lovButton != null)
               {
                  lovButton.Dispose();
                  lovButton = null;
               }
               if (zoomButton != null)
               {
                  zoomButton.Dispose();
                  zoomButton = null;
               }
               if (chartButton != null)
               {
                  chartButton.Dispose();
                  chartButton = null;
               }
               if (subscribeButton != null)
               {
                  subscribeButton.Dispose();
                  subscribeButton = null;
               }
               if (saveButtonMenuItemSave != null)
               {
                  saveButtonMenuItemSave.Dispose();
                  saveButtonMenuItemSave = null;
               }
               if (saveButtonMenuItemSaveDraft != null)
               {
                  saveButtonMenuItemSaveDraft.Dispose();
                  saveButtonMenuItemSaveDraft = null;
               }
               if (saveButtonMenuItemSaveAsTemplate != null)
               {
                  saveButtonMenuItemSaveAsTemplate.Dispose();
                  saveButtonMenuItemSaveAsTemplate = null;
               }
               if (newButtonMenuItemNew != null)
               {
                  newButtonMenuItemNew.Dispose();
                  newButtonMenuItemNew = null;
               }
               if (newButtonMenuItemDuplicate != null)
               {
                  newButtonMenuItemDuplicate.Dispose();
                  newButtonMenuItemDuplicate = null;
               }
               if (newButtonMenuItemNewDraft != null)
               {
                  newButtonMenuItemNewDraft.Dispose();
                  newButtonMenuItemNewDraft = null;
               }
               if (newButtonMenuItemNewFromTemplate != null)
               {
                  newButtonMenuItemNewFromTemplate.Dispose();
                  newButtonMenuItemNewFromTemplate = null;
               }
               if (separatorMenuItem7 != null)
               {
                  separatorMenuItem7.Dispose();
                  separatorMenuItem7 = null;
               }
               if (populateMenuItem != null)
               {
                  populateMenuItem.Dispose();
                  populateMenuItem = null;
               }
               if (searchMenuItem != null)
               {
                  searchMenuItem.Dispose();
                  searchMenuItem = null;
               }
               if (searchCurrentMenuItem != null)
               {
                  searchCurrentMenuItem.Dispose();
                  searchCurrentMenuItem = null;
               }
               if (saveMenuItem != null)
               {
                  saveMenuItem.Dispose();
                  saveMenuItem = null;
               }
               if (saveDraftMenuItem != null)
               {
                  saveDraftMenuItem.Dispose();
                  saveDraftMenuItem = null;
               }
               if (saveTemplateMenuItem != null)
               {
                  saveTemplateMenuItem.Dispose();
                  saveTemplateMenuItem = null;
               }
               if (newMenuItem != null)
               {
                  newMenuItem.Dispose();
                  newMenuItem = null;
               }
               if (newDuplicateMenuItem != null)
               {
                  newDuplicateMenuItem.Dispose();
                  newDuplicateMenuItem = null;
               }
               if (newDraftMenuItem != null)
               {
                  newDraftMenuItem.Dispose();
                  newDraftMenuItem = null;
               }
               if (deleteMenuItem != null)
               {
                  deleteMenuItem.Dispose();
                  deleteMenuItem = null;
               }
               if (lovMenuItem != null)
               {
                  lovMenuItem.Dispose();
                  lovMenuItem = null;
               }
               if (zoomMenuItem != null)
               {
                  zoomMenuItem.Dispose();
                  zoomMenuItem = null;
               }
               if (chartMenuItem != null)
               {
                  chartMenuItem.Dispose();
                  chartMenuItem = null;
               }
               if (subscribeMenuItem != null)
               {
                  subscribeMenuItem.Dispose();
                  subscribeMenuItem = null;
               }
               if (unsubscribeMenuItem != null)
               {
                  unsubscribeMenuItem.Dispose();
                  unsubscribeMenuItem = null;
               }
               if (subscribeButtonMenuItemSubscribe != null)
               {
                  subscribeButtonMenuItemSubscribe.Dispose();
                  subscribeButtonMenuItemSubscribe = null;
               }
               if (subscribeButtonMenuItemUnsubscribe != null)
               {
                  subscribeButtonMenuItemUnsubscribe.Dispose();
                  subscribeButtonMenuItemUnsubscribe = null;
               }
               if (newFromTemplateMenuItem != null)
               {
                  newFromTemplateMenuItem.Dispose();
                  newFromTemplateMenuItem = null;
               }
               if (nextBlockMenuItem != null)
               {
                  nextBlockMenuItem.Dispose();
                  nextBlockMenuItem = null;
               }
               if (historyLogMenuItem != null)
               {
                  historyLogMenuItem.Dispose();
                  historyLogMenuItem = null;
               }
               if (separatorMenuItem1 != null)
               {
                  separatorMenuItem1.Dispose();
                  separatorMenuItem1 = null;
               }
               if (separatorMenuItem2 != null)
               {
                  separatorMenuItem2.Dispose();
                  separatorMenuItem2 = null;
               }
               if (separatorMenuItem4 != null)
               {
                  separatorMenuItem4.Dispose();
                  separatorMenuItem4 = null;
               }
               if (separatorMenuItem6 != null)
               {
                  separatorMenuItem6.Dispose();
                  separatorMenuItem6 = null;
               }
               if (separatorMenuItem8 != null)
               {
                  separatorMenuItem8.Dispose();
                  separatorMenuItem8 = null;
               }
               if (separatorMenuItem9 != null)
               {
                  separatorMenuItem9.Dispose();
                  separatorMenuItem9 = null;
               }
               if (separatorMenuItem10 != null)
               {
                  separatorMenuItem10.Dispose();
                  separatorMenuItem10 = null;
               }
               if (separatorMenuItem11 != null)
               {
                  separatorMenuItem11.Dispose();
                  separatorMenuItem11 = null;
               }
               if (dropDownCalendarMenuItem != null)
               {
                  dropDownCalendarMenuItem.Dispose();
                  dropDownCalendarMenuItem = null;
               }              
               // Set only inside the disposing branch. After this, CommandManager returns null,
               // and any command setter would throw NullReferenceException on the cleared item
               // fields.
               disposed = true;
            }
         }
      }

      #endregion
   }
}
