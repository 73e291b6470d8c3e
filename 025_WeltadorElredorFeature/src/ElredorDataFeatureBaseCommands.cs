/*
 * Builds the standard toolbar buttons and File-menu entries for a data page, and binds
 * page-supplied commands to them. The constructor creates every item and sets its location,
 * toolbar section, placement or relative index and shortcut keys. It then registers the items with
 * a command manager, which callers reach through CommandManager. Each command property's setter
 * points a toolbar item, its drop-down entry and its File-menu twin at one command, hides entries
 * whose command is null and refreshes the tooltip. For save and new, the setter also recomputes
 * which button or which root command is shown, so the order of assignments matters.
 */
using System;
using System.Windows.Forms;
using Weltador.Elredor.Windows.Forms;
using CommandUIProvider = Weltador.Elredor.Windows.Forms.CommandUIProvider;

namespace Weltador.Elredor.Feature
{
    /// <summary>
    /// Callers set each command once through a property, and the class keeps every toolbar and menu
    /// face of that command in step. The fields hold the only references to the items, and Dispose
    /// releases them.
    /// </summary>
    public sealed class ElredorDataFeatureBaseCommands : IElredorCommonPageCommands, IDisposable
    {
        /// <summary>
        /// Receives every top-level item in the constructor. It is handed out by CommandManager and
        /// is null after Dispose(true).
        /// </summary>
        private ElredorCommandManager commandManager;
        /// <summary>
        /// Holds the icons for the command manager; it uses 32-bit colour depth.
        /// </summary>
        private ImageList imageList;

        /// <summary>
        /// The split button whose root command is the search command; its drop-down holds the
        /// Search and Populate entries.
        /// </summary>
        private ElredorToolStripSplitButton queryButton;
        /// <summary>
        /// The split variant of the save button, which shares PlacementIndex 2 with saveButton.
        /// Once a save command exists, SetSaveButtonStyle makes exactly one of the two available.
        /// </summary>
        private ElredorToolStripSplitButton saveDropDownButton;
        /// <summary>
        /// The plain save button, shown only when no draft or template save command is set.
        /// </summary>
        private ElredorToolStripButton saveButton;
        /// <summary>
        /// Its root command is switched between the new and duplicate commands by
        /// SetNewButtonRootCommand.
        /// </summary>
        private ElredorToolStripSplitButton newDropDownButton;
        private ElredorToolStripButton deleteButton;
        private ElredorToolStripButton lovButton;

        /// <summary>
        /// File-menu counterparts of the toolbar commands, ordered by RelativeIndex in the
        /// constructor.
        /// </summary>
        private ElredorToolStripMenuItem populateMenuItem;
        private ElredorToolStripMenuItem lovMenuItem;
        private ElredorToolStripMenuItem newMenuItem;
        private ElredorToolStripMenuItem newFromDraftMenuItem;
        private ElredorToolStripMenuItem newFromTemplateMenuItem;
        private ElredorToolStripMenuItem duplicateMenuItem;
        private ElredorToolStripMenuItem saveMenuItem;
        /// <summary>
        /// A second F12 File-menu item for the save command. Its VisibleChanged handler forces it
        /// back to hidden whenever it becomes visible.
        /// </summary>
        private ElredorToolStripMenuItem saveMenuItemInternal;
        private ElredorToolStripMenuItem saveDraftMenuItem;
        private ElredorToolStripMenuItem saveTemplateMenuItem;
        private ElredorToolStripMenuItem deleteMenuItem;

        /// <summary>
        /// Separators 1, 2, 3, 4, 6 and 8 sit in the File menu. Separator 7 sits only in the new
        /// button's drop-down, ahead of the draft entry.
        /// </summary>
        private ElredorToolStripSeparator separatorMenuItem1;
        private ElredorToolStripSeparator separatorMenuItem2;
        private ElredorToolStripSeparator separatorMenuItem3;
        private ElredorToolStripSeparator separatorMenuItem4;
        private ElredorToolStripSeparator separatorMenuItem6;
        private ElredorToolStripSeparator separatorMenuItem7;
        private ElredorToolStripSeparator separatorMenuItem8;

        /// <summary>
        /// Entries in the query button's drop-down, in the order Search, Populate.
        /// </summary>
        private ElredorToolStripMenuItem queryButtonMenuItemSearch;
        private ElredorToolStripMenuItem queryButtonMenuItemPopulate;

        /// <summary>
        /// Entries in the save split button's drop-down, in the order Save, Save as Draft, Save as
        /// Template.
        /// </summary>
        private ElredorToolStripMenuItem saveButtonMenuItemSave;
        private ElredorToolStripMenuItem saveButtonMenuItemSaveDraft;
        private ElredorToolStripMenuItem saveButtonMenuItemSaveAsTemplate;

        /// <summary>
        /// Entries in the new split button's drop-down; the constructor orders them New, Duplicate,
        /// New from Template, separator, New from Draft.
        /// </summary>
        private ElredorToolStripMenuItem newButtonMenuItemDuplicate;
        private ElredorToolStripMenuItem newButtonMenuItemNew;
        private ElredorToolStripMenuItem newButtonMenuItemNewDraft;
        private ElredorToolStripMenuItem newButtonMenuItemNewFromTemplate;

        /// <summary>
        /// Set at the end of Dispose(true); later calls to Dispose see it and do nothing.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Every item is created and configured here before any command exists. The command
        /// properties only attach commands to items that are already placed.
        /// </summary>
        public ElredorDataFeatureBaseCommands()
        {
            // Assigned to commandManager.ImageList further down.
            imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;

            commandManager = new ElredorCommandManager();
            queryButton = new ElredorToolStripSplitButton();
            saveDropDownButton = new ElredorToolStripSplitButton();
            saveButton = new ElredorToolStripButton();
            newDropDownButton = new ElredorToolStripSplitButton();
            deleteButton = new ElredorToolStripButton();
            lovButton = new ElredorToolStripButton();
            // The drop-down entries get fixed literal captions, while the toolbar buttons set
            // IgnoreCommandText.
            queryButtonMenuItemSearch = new ElredorToolStripMenuItem("Search");
            queryButtonMenuItemPopulate = new ElredorToolStripMenuItem("Populate");
            saveButtonMenuItemSave = new ElredorToolStripMenuItem("Save");
            saveButtonMenuItemSaveDraft = new ElredorToolStripMenuItem("Save as Draft...");
            saveButtonMenuItemSaveAsTemplate = new ElredorToolStripMenuItem("Save as Template...");
            newButtonMenuItemNew = new ElredorToolStripMenuItem("New");
            newButtonMenuItemDuplicate = new ElredorToolStripMenuItem("Duplicate");
            newButtonMenuItemNewDraft = new ElredorToolStripMenuItem("New from Draft...");
            newButtonMenuItemNewFromTemplate = new ElredorToolStripMenuItem("New from Template");
            separatorMenuItem7 = new ElredorToolStripSeparator();


          // The toolbar buttons go in the feature section of the page toolbar. PlacementIndex
          // values 1, 2, 4, 6 and 8 order query, save, new, delete and lov; both save variants use
          // 2 because only one of them is available at a time.
          queryButton.IgnoreCommandText = true;
          queryButton.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          queryButton.ToolStripSection = CommandUIProvider.ElredorToolStripSections.FeatureSection;
          queryButton.PlacementIndex = 1;
          queryButton.IsStandardToolStripItem = true;
          // Search goes first and Populate second in the query drop-down.
          queryButton.DropDownItems.Add(queryButtonMenuItemSearch);
          queryButton.DropDownItems.Add(queryButtonMenuItemPopulate);

          saveDropDownButton.IgnoreCommandText = true;
          saveDropDownButton.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          saveDropDownButton.ToolStripSection = CommandUIProvider.ElredorToolStripSections.FeatureSection;
          saveDropDownButton.PlacementIndex = 2;
          saveDropDownButton.IsStandardToolStripItem = true;

          saveButton.IgnoreCommandText = true;
          saveButton.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          saveButton.ToolStripSection = CommandUIProvider.ElredorToolStripSections.FeatureSection;
          saveButton.PlacementIndex = 2;
          saveButton.IsStandardToolStripItem = true;

          // Drop-down order is Save, Save as Draft, Save as Template.
          saveDropDownButton.DropDownItems.Add(saveButtonMenuItemSave);
          saveDropDownButton.DropDownItems.Add(saveButtonMenuItemSaveDraft);
          saveDropDownButton.DropDownItems.Add(saveButtonMenuItemSaveAsTemplate);

          // The save drop-down entries sit in the page toolbar location. The draft entry carries
          // Shift+F12, the same keys as saveDraftMenuItem in the File menu.
          saveButtonMenuItemSave.PreDefinedLocationId                = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          saveButtonMenuItemSaveDraft.ShortcutKeys = Keys.F12 | Keys.Shift;
          saveButtonMenuItemSaveDraft.ShowShortcutKeys = true;
          saveButtonMenuItemSaveDraft.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          saveButtonMenuItemSaveAsTemplate.PreDefinedLocationId      = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;

          // The new split button uses PlacementIndex 4, which puts it after the save button at 2
          // and before delete at 6.
          newDropDownButton.IgnoreCommandText = true;
          newDropDownButton.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          newDropDownButton.ToolStripSection = CommandUIProvider.ElredorToolStripSections.FeatureSection;
          newDropDownButton.PlacementIndex = 4;
          newDropDownButton.IsStandardToolStripItem = true;
          newDropDownButton.IgnoreCommandVisibleChange = true;

          // Separator 7 only divides the draft entry from the rest of the drop-down. The
          // VisibleChanged handler and NewDraftCommand hide it together with that entry.
          newDropDownButton.DropDownItems.Add(newButtonMenuItemNew);
          newDropDownButton.DropDownItems.Add(newButtonMenuItemDuplicate); 
          newDropDownButton.DropDownItems.Add(newButtonMenuItemNewFromTemplate);
          newDropDownButton.DropDownItems.Add(separatorMenuItem7);
          newDropDownButton.DropDownItems.Add(newButtonMenuItemNewDraft);

          // The New entry gets F5 from the NewCommand setter, not here.
          newButtonMenuItemNew.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          newButtonMenuItemNew.IsStandardToolStripItem = true;

          newButtonMenuItemDuplicate.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          newButtonMenuItemDuplicate.IsStandardToolStripItem = true;
          // F6 duplicates in both the drop-down entry and duplicateMenuItem.
          newButtonMenuItemDuplicate.ShortcutKeys = Keys.F6;
          newButtonMenuItemDuplicate.ShowShortcutKeys = true;

          newButtonMenuItemNewDraft.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          // Each visibility change of the draft entry re-evaluates the separator above it, in
          // newButtonMenuItemNewDraft_VisibleChanged.
          newButtonMenuItemNewDraft.VisibleChanged += new EventHandler(newButtonMenuItemNewDraft_VisibleChanged);

          deleteButton.IgnoreCommandText = true;
          deleteButton.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          deleteButton.ToolStripSection = CommandUIProvider.ElredorToolStripSections.FeatureSection;
          // Delete sits at PlacementIndex 6 and lov at 8, the last two positions in the feature
          // section.
          deleteButton.PlacementIndex = 6;
          deleteButton.IsStandardToolStripItem = true;

          lovButton.IgnoreCommandText = true;
          lovButton.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationFrameworkPageToolBar;
          lovButton.ToolStripSection = CommandUIProvider.ElredorToolStripSections.FeatureSection;
          lovButton.PlacementIndex = 8;
          lovButton.IsStandardToolStripItem = true;

          // The File-menu items are created here; the drop-down entries were already created
          // above.
          populateMenuItem = new ElredorToolStripMenuItem();
          separatorMenuItem1 = new ElredorToolStripSeparator();
          separatorMenuItem4 = new ElredorToolStripSeparator();
          newMenuItem = new ElredorToolStripMenuItem();
          newFromDraftMenuItem = new ElredorToolStripMenuItem();
          newFromTemplateMenuItem = new ElredorToolStripMenuItem();
          duplicateMenuItem = new ElredorToolStripMenuItem();
          saveMenuItem = new ElredorToolStripMenuItem();
          saveMenuItemInternal = new ElredorToolStripMenuItem();
          saveDraftMenuItem = new ElredorToolStripMenuItem();
          saveTemplateMenuItem = new ElredorToolStripMenuItem();
          separatorMenuItem2 = new ElredorToolStripSeparator();
          deleteMenuItem = new ElredorToolStripMenuItem();
          separatorMenuItem3 = new ElredorToolStripSeparator();
          lovMenuItem = new ElredorToolStripMenuItem();
          separatorMenuItem6 = new ElredorToolStripSeparator();
          separatorMenuItem8 = new ElredorToolStripSeparator();

          // The File-menu items all target the internal File menu. Shortcuts are F2 populate, F3
          // search, F5 new, F6 duplicate, F7 delete, F8 lov, F12 save and Shift+F12 save draft.
          populateMenuItem.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          populateMenuItem.ShortcutKeys = Keys.F2;
          populateMenuItem.IsStandardToolStripItem = true;
          separatorMenuItem1.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          // The search drop-down entry is also given a File-menu location and F3, and it is
          // registered with the command manager below.
          queryButtonMenuItemSearch.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          queryButtonMenuItemSearch.IsStandardToolStripItem = true;
          queryButtonMenuItemSearch.ShowShortcutKeys = true;
          queryButtonMenuItemSearch.ShortcutKeys = Keys.F3;
          separatorMenuItem4.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          newMenuItem.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          newMenuItem.ShortcutKeys = Keys.F5;
          newMenuItem.ShowShortcutKeys = true;
          newMenuItem.IsStandardToolStripItem = true;
          newFromDraftMenuItem.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          newFromDraftMenuItem.IsStandardToolStripItem = true;
          newFromTemplateMenuItem.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          newFromTemplateMenuItem.IsStandardToolStripItem = true;
          duplicateMenuItem.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          duplicateMenuItem.IsStandardToolStripItem = true;
          duplicateMenuItem.ShowShortcutKeys = true;
          duplicateMenuItem.ShortcutKeys = Keys.F6;
          saveMenuItem.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          saveMenuItem.ShortcutKeys = Keys.F12;
          saveMenuItem.ShowShortcutKeys = true;
          saveMenuItem.IsStandardToolStripItem = true;
          // It starts hidden. The VisibleChanged subscription keeps it hidden after any later
          // change, including the one in the SaveCommand setter.
          saveMenuItemInternal.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          saveMenuItemInternal.ShortcutKeys = Keys.F12;
          saveMenuItemInternal.ShowShortcutKeys = true;
          saveMenuItemInternal.Visible = false;
          saveMenuItemInternal.VisibleChanged += new EventHandler(saveMenuItemInternal_VisibleChanged);
          saveDraftMenuItem.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          saveDraftMenuItem.ShortcutKeys = Keys.F12 | Keys.Shift;
          saveDraftMenuItem.ShowShortcutKeys = true;
          saveDraftMenuItem.IsStandardToolStripItem = true;
          saveTemplateMenuItem.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          saveTemplateMenuItem.IsStandardToolStripItem = true;
          separatorMenuItem2.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          deleteMenuItem.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          deleteMenuItem.IsStandardToolStripItem = true;
          deleteMenuItem.ShowShortcutKeys = true;
          deleteMenuItem.ShortcutKeys = Keys.F7;
          separatorMenuItem3.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          separatorMenuItem8.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          lovMenuItem.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;
          lovMenuItem.IsStandardToolStripItem = true;
          lovMenuItem.ShowShortcutKeys = true;
          lovMenuItem.ShortcutKeys = Keys.F8;
          separatorMenuItem6.PreDefinedLocationId = CommandUIProvider.ElredorCommandUILocation.LocationInternalMenuFile;

          // Ascending RelativeIndex lays out the File menu. The result is 100 populate, separator
          // 1 and search; 101 separator 4; 102 save; 103 save draft and new from draft; 104
          // separator 8; 105 save template; 106 separator 2; 107 new; 108 duplicate; 109 new from
          // template; 110 separator 6; 114 delete; 115 separator 3; 116 lov. Equal values such as
          // 100 and 103 do not set an order between those items by themselves.
          populateMenuItem.RelativeIndex     = 100;
          separatorMenuItem1.RelativeIndex = 100;
          queryButtonMenuItemSearch.RelativeIndex = 100;
          separatorMenuItem4.RelativeIndex   = 101;
          saveMenuItem.RelativeIndex        = 102;
          saveDraftMenuItem.RelativeIndex    = 103;
          newFromDraftMenuItem.RelativeIndex    = 103;
          separatorMenuItem8.RelativeIndex = 104;
          saveTemplateMenuItem.RelativeIndex = 105;
          separatorMenuItem2.RelativeIndex = 106;
          newMenuItem.RelativeIndex          = 107;
          duplicateMenuItem.RelativeIndex    = 108;
          newFromTemplateMenuItem.RelativeIndex = 109;
          separatorMenuItem6.RelativeIndex = 110;
          deleteMenuItem.RelativeIndex       = 114;
          separatorMenuItem3.RelativeIndex   = 115;
          lovMenuItem.RelativeIndex = 116;

          // Assign the image list to the command manager,(required for icons)
          commandManager.ImageList = imageList;

            // Register each component in the command manager,
            // if you miss one, it will not show up in the correct place on the frame.
            commandManager.Components.Add(queryButton);
          commandManager.Components.Add(saveDropDownButton);
          commandManager.Components.Add(saveButton);
          commandManager.Components.Add(newDropDownButton);
          commandManager.Components.Add(deleteButton);
          commandManager.Components.Add(lovButton);
          commandManager.Components.Add(populateMenuItem);
          commandManager.Components.Add(separatorMenuItem1);
          commandManager.Components.Add(queryButtonMenuItemSearch );
          commandManager.Components.Add(separatorMenuItem4);
          commandManager.Components.Add(saveMenuItem );
          commandManager.Components.Add(saveMenuItemInternal);
          commandManager.Components.Add(saveDraftMenuItem);
          commandManager.Components.Add(saveTemplateMenuItem);
          commandManager.Components.Add(separatorMenuItem2);
          commandManager.Components.Add(newMenuItem);
          commandManager.Components.Add(duplicateMenuItem);
          commandManager.Components.Add(newFromTemplateMenuItem);
          commandManager.Components.Add(newFromDraftMenuItem);
          commandManager.Components.Add(deleteMenuItem);
          commandManager.Components.Add(separatorMenuItem3);
          commandManager.Components.Add(lovMenuItem);
          commandManager.Components.Add(separatorMenuItem6);
          commandManager.Components.Add(separatorMenuItem8);
        }

        /// <summary>
        /// Dispose(false) does all of its work inside the disposing branch, so the finalizer only
        /// checks the flag.
        /// </summary>
        ~ElredorDataFeatureBaseCommands()
        {
            Dispose(false);
        }

        /// <summary>
        /// Returns null once Dispose(true) has run.
        /// </summary>
        public ElredorCommandManager CommandManager
        {
            get
            {
                return commandManager;
            }
        }

        /// <summary>
        /// The getter reads the Populate drop-down entry, which holds the same command as
        /// populateMenuItem.
        /// </summary>
        public ElredorCommand PopulateCommand
        {
            get
            {
                return queryButtonMenuItemPopulate.Command;
            }
            set
            {
                // The image resource is set only on a non-null command, and it is set after the
                // command is assigned so that it lands on the new object.
                queryButtonMenuItemPopulate.Command = value;
                if (value != null)
                {
                    queryButtonMenuItemPopulate.Command.ImageResource = "FNDWIN/PageToolbarPopulate";
                }
                // F2 is reapplied on every assignment, as the other setters do with their shortcut
                // keys.
                queryButtonMenuItemPopulate.ShortcutKeys = Keys.F2;

                // A null command hides only the drop-down entry; populateMenuItem keeps its
                // Available state. Setting a command later does not set Available back to true
                // here.
                if (value == null)
                {
                    queryButtonMenuItemPopulate.Available = false;
                }
                populateMenuItem.Command = value;
                // The tooltip uses populateMenuItem's shortcut settings, so the text comes from
                // the File-menu item, not from the drop-down entry.
                SetCommandTooltip(populateMenuItem);
            }
        }

        public ElredorCommand LOVCommand
        {
            get
            {
                return lovButton.Command;
            }
            set
            {
                // Assigning the same command again skips the item updates and the tooltip rebuild.
                if (value != lovButton.Command)
                {
                    lovButton.Command = value;                    
                    lovMenuItem.Command = value;
                    SetCommandTooltip(lovMenuItem);
                }
            }
        }

        public ElredorCommand SaveCommand
        {
            // The getter reads saveButton, which always receives the same value as the other save
            // items.
            get 
            {
                return saveButton.Command;
            }
            set
            {
                // One command drives five items: both toolbar variants, the visible and the hidden
                // F12 File-menu items, and the Save drop-down entry.
                saveDropDownButton.Command = value;
                saveButton.Command = value;
                saveMenuItem.Command = value;
                saveMenuItem.ShortcutKeys = Keys.F12;
                saveMenuItemInternal.Command = value;
                saveMenuItemInternal.ShortcutKeys = Keys.F12;
                // Visible is forced false again here, and saveMenuItemInternal_VisibleChanged also
                // resets it if anything makes it visible later.
                saveMenuItemInternal.Visible = false;
                saveButtonMenuItemSave.Command = value;
                // The drop-down Save entry uses Ctrl+S, while the File-menu save items use F12.
                saveButtonMenuItemSave.ShortcutKeys = Keys.S | Keys.Control;
                SetCommandTooltip(saveMenuItem);
                // This runs last so it sees the new command together with whatever draft and
                // template commands are already set.
                this.SetSaveButtonStyle();
            }
        }

        /// <summary>
        /// The getter reads the drop-down entry, which always holds the same value as
        /// saveDraftMenuItem.
        /// </summary>
        public ElredorCommand SaveDraftCommand
        {
            get
            {
                return saveButtonMenuItemSaveDraft.Command;
            }
            set
            {
                saveButtonMenuItemSaveDraft.Command = value;                
                saveDraftMenuItem.Command = value;
                // A null command hides both the drop-down entry and the File-menu item. A later
                // non-null value does not make them available again here.
                if (value == null)
                {
                    saveButtonMenuItemSaveDraft.Available = false;
                    saveDraftMenuItem.Available = false;
                }
                // SetSaveButtonStyle does nothing while SaveCommand is null. If the draft command
                // is set first, the button style is first decided when SaveCommand is assigned.
                this.SetSaveButtonStyle();
            }
        }

        public ElredorCommand SaveTemplateCommand
        {
            // The getter reads the File-menu item; the drop-down entry holds the same value.
            get
            {
                return saveTemplateMenuItem.Command;
            }
            set
            {
                saveTemplateMenuItem.Command = value;                
                saveButtonMenuItemSaveAsTemplate.Command = value;
                // Null hides both template save faces. With draft also null, SetSaveButtonStyle
                // then falls back to the plain save button.
                if (value == null)
                {
                    saveTemplateMenuItem.Available = false;
                    saveButtonMenuItemSaveAsTemplate.Available = false;
                }
                this.SetSaveButtonStyle();
            }
        }

        public ElredorCommand NewCommand
        {
            get 
            {
                // The getter reads newMenuItem, not the split button, because the split button may
                // carry the duplicate command instead.
                return newMenuItem.Command;
            }
            set
            {
                // The handler is removed from the old command before it is replaced. Otherwise the
                // old command's EnabledChanged would keep rerouting the split button.
                if (newMenuItem.Command != null)
                {
                    newMenuItem.Command.EnabledChanged -= Command_EnabledChanged;
                }
                // This assignment is provisional; SetNewButtonRootCommand below may replace it
                // with the duplicate command.
                newDropDownButton.Command = value;
                newMenuItem.Command = value;
                if (newMenuItem.Command != null)
                {
                    // Subscribing to the new command lets an enable change reroute the split
                    // button later without another property set.
                    newMenuItem.Command.EnabledChanged += Command_EnabledChanged;
                }
                newButtonMenuItemNew.Command = value;
                newButtonMenuItemNew.ShortcutKeys = Keys.F5;
                this.SetNewButtonRootCommand();
                // The tooltip goes on whichever command the split button now holds. It is built
                // from that command's caption and newMenuItem's F5 shortcut text.
                SetCommandTooltip(newMenuItem, newDropDownButton.Command);
            }
        }

        /// <summary>
        /// Shared by the new and duplicate commands, so a change in either one's Enabled
        /// re-evaluates the split button's root command.
        /// </summary>
        private void Command_EnabledChanged(object sender, EventArgs e)
        {
            this.SetNewButtonRootCommand();
        }

        /// <summary>
        /// Example: if New is disabled and Duplicate is enabled, clicking the split button runs
        /// Duplicate. When New becomes enabled again, its EnabledChanged fires, the first test
        /// fails and the button goes back to New. A null duplicate command always leaves New in
        /// place.
        /// </summary>
        private void SetNewButtonRootCommand()
        {
            if (this.NewCommand != null && !this.NewCommand.Enabled && this.DuplicateCommand != null && this.DuplicateCommand.Enabled)
            {
                newDropDownButton.Command = this.DuplicateCommand;
            }
            else if (newDropDownButton.Command != this.NewCommand)
            {
                newDropDownButton.Command = this.NewCommand;
            }
        }

        public ElredorCommand NewFromTemplateCommand
        {
            get
            {
                return newButtonMenuItemNewFromTemplate.Command;
            }
            set
            {
                // Null hides both the File-menu and drop-down faces of the command. A later
                // non-null value does not restore them here.
                newButtonMenuItemNewFromTemplate.Command = value;                
                newFromTemplateMenuItem.Command = value;
                if (value == null)
                {
                    newFromTemplateMenuItem.Available = false;
                    newButtonMenuItemNewFromTemplate.Available = false;
                }
            }
        }

        public ElredorCommand NewDraftCommand
        {
            get
            {
                return newButtonMenuItemNewDraft.Command;
            }
            set
            {
                newButtonMenuItemNewDraft.Command = value;                
                newFromDraftMenuItem.Command = value;
                // Null also hides separator 7, so the drop-down does not end with a lone
                // separator.
                if (value == null)
                {
                    separatorMenuItem7.Available = false;                   
                    newButtonMenuItemNewDraft.Available = false;
                    newFromDraftMenuItem.Available = false;
                }
            }
        }

        /// <summary>
        /// Replacing the drop-down drops the New, Duplicate, template and draft entries added in
        /// the constructor from the button's menu.
        /// </summary>
        public ToolStripDropDown NewButtonMenu
        {
            get
            {
                return newDropDownButton.DropDown;
            }
            set
            {
                newDropDownButton.DropDown = value;
            }
        }

        /// <summary>
        /// Replacing the drop-down drops the Search and Populate entries added in the constructor
        /// from the button's menu.
        /// </summary>
        public ToolStripDropDown QueryButtonMenu
        {
            get
            {
                return queryButton.DropDown;
            }
            set
            {
                queryButton.DropDown = value;
            }
        }

        /// <summary>
        /// Sub-items that callers add here appear under the File menu's New from Template item, not
        /// under the new split button's drop-down.
        /// </summary>
        public ToolStripItemCollection MainMenuTemplatesMenuItems
        {
            get
            {
                return newFromTemplateMenuItem.DropDownItems;
            }
        }

        public ElredorCommand DuplicateCommand
        {
            get
            {
                return newButtonMenuItemDuplicate.Command;
            }
            set
            {
                // Repeating the same command skips everything, including the handler rewiring.
                if (value != newButtonMenuItemDuplicate.Command)
                {
                    // The old handler is removed first so the previous duplicate command no longer
                    // triggers SetNewButtonRootCommand.
                    if (newButtonMenuItemDuplicate.Command != null)
                    {
                        this.newButtonMenuItemDuplicate.Command.EnabledChanged -= Command_EnabledChanged;
                    }
                    newButtonMenuItemDuplicate.Command = value;                    
                    duplicateMenuItem.Command = value;
                    if (newButtonMenuItemDuplicate.Command != null)
                    {
                        this.newButtonMenuItemDuplicate.Command.EnabledChanged += Command_EnabledChanged;
                    }
                    // Changing the duplicate command can change the split button's root command,
                    // for example when New is currently disabled.
                    this.SetNewButtonRootCommand();
                    // The tooltip goes on the duplicate command and carries duplicateMenuItem's F6
                    // shortcut text.
                    SetCommandTooltip(duplicateMenuItem, newButtonMenuItemDuplicate.Command);
                }
            }
        }

        public ElredorCommand DeleteCommand
        {
            get 
            {
                return deleteButton.Command;
            }
            set
            {
                // Repeating the same command skips the reassignment and the tooltip rebuild.
                if (value != deleteButton.Command)
                {
                    deleteButton.Command = value;
                    deleteMenuItem.Command = value;
                    SetCommandTooltip(deleteMenuItem);
                }
            }
        }

        public ElredorCommand SearchCommand
        {
            get
            {
                return queryButtonMenuItemSearch.Command;
            }
            set 
            {
                if (value != queryButtonMenuItemSearch.Command)
                {
                    // The chained assignment gives the drop-down entry and the split button's root
                    // the same command, so the getter can read either one.
                    queryButtonMenuItemSearch.Command = queryButton.Command = value;
                    SetCommandTooltip(queryButtonMenuItemSearch);

                    // After the chained assignment, queryButton.Command is value, so the image
                    // goes on the new command.
                    if (value != null)
                    {
                        queryButton.Command.ImageResource = "FNDWIN/PageToolbarSearch";
                    }
                }
            }
        }

        /// <summary>
        /// Setting Visible to false inside the handler raises VisibleChanged once more. Visible is
        /// then false, so the handler returns without another change.
        /// </summary>
        private void saveMenuItemInternal_VisibleChanged(object sender, EventArgs e)
        {
            if (saveMenuItemInternal.Visible)
            {
                saveMenuItemInternal.Visible = false;
            }
        }

        /// <summary>
        /// The separator follows the draft command's own Visible flag, not the entry's. Example: if
        /// the entry becomes visible but NewDraftCommand.Visible is false, the separator stays
        /// hidden.
        /// </summary>
        private void newButtonMenuItemNewDraft_VisibleChanged(object sender, EventArgs e)
        {
            if (this.NewDraftCommand != null)
            {
                separatorMenuItem7.Available = this.NewDraftCommand.Visible;
                separatorMenuItem7.Visible = this.NewDraftCommand.Visible;
            }
            else
            {
                separatorMenuItem7.Available = false;
                separatorMenuItem7.Visible = false;
            }
        }

        /// <summary>
        /// Nothing changes while SaveCommand is null. With a save command and no draft or template
        /// command, only the plain button is available; if either extra command exists, only the
        /// split button is. The button that is shown is enabled only when the save command is both
        /// visible and enabled.
        /// </summary>
        private void SetSaveButtonStyle()
        {
            if (this.SaveCommand != null)
            {
                if (this.SaveDraftCommand == null && this.SaveTemplateCommand == null)
                {
                    saveButton.Available = true;
                    saveButton.Enabled = this.SaveCommand.Visible && this.SaveCommand.Enabled;
                    saveDropDownButton.Available = false;
                    saveDropDownButton.IgnoreCommandVisibleChange = true;
                }
                else
                {
                    saveButton.Available = false;
                    saveButton.IgnoreCommandVisibleChange = true;
                    saveDropDownButton.Available = true;
                    saveDropDownButton.Enabled = this.SaveCommand.Visible && this.SaveCommand.Enabled;
                }
            }
        }

        /// <summary>
        /// The command passed in otherCommand takes precedence over the item's own command. Either
        /// way the tooltip is the caption plus, when the item shows its shortcut, the helper's
        /// shortcut text in parentheses after a space. If both commands are null, nothing changes.
        /// </summary>
        internal static void SetCommandTooltip(ElredorToolStripMenuItem menuItem, ElredorCommand otherCommand = null)
        {
            if (otherCommand != null)
            {
                otherCommand.ToolTip = otherCommand.Caption + (menuItem.ShowShortcutKeys && !menuItem.ShortcutKeys.Equals(Shortcut.None) ? " (" + ToolStripMenuItemTextHelper.GetShortcutText(menuItem) + ")" : string.Empty);
            }
            else if (menuItem.Command != null)
            {
                menuItem.Command.ToolTip = menuItem.Command.Caption + (menuItem.ShowShortcutKeys && !menuItem.ShortcutKeys.Equals(Shortcut.None) ? " (" + ToolStripMenuItemTextHelper.GetShortcutText(menuItem) + ")" : string.Empty);
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // The managed items are released here, so the finalizer is suppressed afterwards.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each field is disposed and then nulled. After this runs, the command properties
        /// dereference null fields, so the instance must not be used again.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // The image list and the command manager are released before the items
                    // registered with them.
                    if (imageList != null)
                    {
                        imageList.Dispose();
                        imageList = null;
                    }
                    if (commandManager != null)
                    {
                        commandManager.Dispose();
                        commandManager = null;
                    }
                    if (queryButton != null)
                    {
                        queryButton.Dispose();
                        queryButton = null;
                    }
                    if (saveDropDownButton != null)
                    {
                        saveDropDownButton.Dispose();
                        saveDropDownButton = null;
                    }
                    if (saveButton != null)
                    {
                        saveButton.Dispose();
                        saveButton = null;
                    }
                    if (newDropDownButton != null)
                    {
                        newDropDownButton.Dispose();
                        newDropDownButton = null;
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
                    if (populateMenuItem != null)
                    {
                        populateMenuItem.Dispose();
                        populateMenuItem = null;
                    }
                    if (lovMenuItem != null)
                    {
                        lovMenuItem.Dispose();
                        lovMenuItem = null;
                    }
                    if (newMenuItem != null)
                    {
                        newMenuItem.Dispose();
                        newMenuItem = null;
                    }
                    if (newFromDraftMenuItem != null)
                    {
                        newFromDraftMenuItem.Dispose();
                        newFromDraftMenuItem = null;
                    }
                    if (newFromTemplateMenuItem != null)
                    {
                        newFromTemplateMenuItem.Dispose();
                        newFromTemplateMenuItem = null;
                    }
                    if (duplicateMenuItem != null)
                    {
                        duplicateMenuItem.Dispose();
                        duplicateMenuItem = null;
                    }
                    if (saveMenuItem != null)
                    {
                        saveMenuItem.Dispose();
                        saveMenuItem = null;
                    }
                    if (saveMenuItemInternal != null)
                    {
                        saveMenuItemInternal.Dispose();
                        saveMenuItemInternal = null;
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
                    if (deleteMenuItem != null)
                    {
                        deleteMenuItem.Dispose();
                        deleteMenuItem = null;
                    }
                    if (queryButtonMenuItemSearch != null)
                    {
                        queryButtonMenuItemSearch.Dispose();
                        queryButtonMenuItemSearch = null;
                    }
                    if (queryButtonMenuItemPopulate != null)
                    {
                        queryButtonMenuItemPopulate.Dispose();
                        queryButtonMenuItemPopulate = null;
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
                    if (separatorMenuItem3 != null)
                    {
                        separatorMenuItem3.Dispose();
                        separatorMenuItem3 = null;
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
                    if (separatorMenuItem7 != null)
                    {
                        separatorMenuItem7.Dispose();
                        separatorMenuItem7 = null;
                    }
                    if (separatorMenuItem8 != null)
                    {
                        separatorMenuItem8.Dispose();
                        separatorMenuItem8 = null;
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
                    if (newButtonMenuItemDuplicate != null)
                    {
                        newButtonMenuItemDuplicate.Dispose();
                        newButtonMenuItemDuplicate = null;
                    }
                    if (newButtonMenuItemNew != null)
                    {
                        newButtonMenuItemNew.Dispose();
                        newButtonMenuItemNew = null;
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

                    // The flag is set only on the disposing path, so a later explicit Dispose
                    // after a finalizer call still performs the cleanup.
                    disposed = true;
                }
            }
        }
    }
}
