using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
   /// <summary>
   /// Holds the commands of a form, page or control together with the UI components (tool strip items,
   /// buttons, menus) that show them, and lets the owner inquire, dirty-mark and dispose them as one.
   /// </summary>
   [ToolboxItem(true), DesignTimeVisible(true)]
   public class ElredorCommandManager : Component
   {
      private readonly ElredorCommandCollection commands;
      private readonly ElredorCommandComponentCollection components = new ElredorCommandComponentCollection();
      private readonly ElredorContextMenuStripCollection contextMenus;
      private readonly List<ElredorToolStripMenuItem> mainMenuItems = new List<ElredorToolStripMenuItem>();
      private readonly List<ElredorPreDefinedLocation> preDefinedLocations = new List<ElredorPreDefinedLocation>();
      private ImageList imageList;
      private Control parent;

      /// <summary>
      /// Occurs when the ImageList property is changed.
      /// </summary>
      public event EventHandler ImageListChanged;

      /// <summary>
      /// Occurs when one of the context menus of this manager asks for the standard context menu; the
      /// sender is that context menu.
      /// </summary>
      public event EventHandler DoIncludeStandardContextMenu;

      public ElredorCommandManager()
      {
         commands = new ElredorCommandCollection(this);
         contextMenus = new ElredorContextMenuStripCollection(this);
      }

      public ElredorCommandManager(IContainer container)
         : this()
      {
         if (container == null)
         {
            throw new ArgumentNullException("container");
         }
         container.Add(this);
      }

      /// <summary>
      /// The commands handled by this manager.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public ElredorCommandCollection Commands
      {
         get { return commands; }
      }

      /// <summary>
      /// The UI components (tool strip items, buttons, menu items) that show the commands.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public ElredorCommandComponentCollection Components
      {
         get { return components; }
      }

      /// <summary>
      /// The context menus whose request for the standard context menu is passed on.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public ElredorContextMenuStripCollection ContextMenus
      {
         get { return contextMenus; }
      }

      /// <summary>
      /// Menu items merged into the main menu of the host.
      /// </summary>
      [Browsable(false)]
      public List<ElredorToolStripMenuItem> MainMenuItems
      {
         get { return mainMenuItems; }
      }

      /// <summary>
      /// The UI locations that the owner offers for commands.
      /// </summary>
      [Browsable(false)]
      public List<ElredorPreDefinedLocation> PreDefinedLocations
      {
         get { return preDefinedLocations; }
      }

      /// <summary>
      /// The image list the commands' ImageIndex refers to.
      /// </summary>
      [DefaultValue(null)]
      public ImageList ImageList
      {
         get { return imageList; }
         set
         {
            if (!object.ReferenceEquals(imageList, value))
            {
               imageList = value;
               if (ImageListChanged != null)
                  ImageListChanged(this, EventArgs.Empty);
            }
         }
      }

      /// <summary>
      /// The control (form, page, control) that owns the commands. Each time it becomes visible the
      /// commands are inquired, so they show the state their Inquire handlers give them.
      /// </summary>
      [Browsable(false), DefaultValue(null)]
      public Control Parent
      {
         get { return parent; }
         set
         {
            if (object.ReferenceEquals(parent, value))
               return;
            if (parent != null)
               parent.VisibleChanged -= new EventHandler(parent_VisibleChanged);
            parent = value;
            if (parent != null)
               parent.VisibleChanged += new EventHandler(parent_VisibleChanged);
         }
      }

      private void parent_VisibleChanged(object sender, EventArgs e)
      {
         if (parent != null && parent.Visible)
            Inquire();
      }

      /// <summary>
      /// Raises the Inquire event of every command so that each updates its state.
      /// </summary>
      public void Inquire()
      {
         foreach (ElredorCommand command in commands)
         {
            command.OnInquireEventFired(this, EventArgs.Empty);
         }
      }

      /// <summary>
      /// Marks the data of the owner dirty or clean; commands that are disabled when dirty follow it.
      /// </summary>
      public void SetDirty(bool dirty)
      {
         foreach (ElredorCommand command in commands)
         {
            command.SetDirty(dirty);
         }
      }

      internal void OnDoIncludeStandardContextMenu(object sender, EventArgs e)
      {
         if (DoIncludeStandardContextMenu != null)
            DoIncludeStandardContextMenu(sender, e);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            Parent = null;
            foreach (ElredorContextMenuStrip menu in contextMenus)
            {
               menu.DoIncludeStandardContextMenu -= OnDoIncludeStandardContextMenu;
            }
         }
         base.Dispose(disposing);
      }
   }

   /// <summary>
   /// The UI components of an ElredorCommandManager.
   /// </summary>
   public class ElredorCommandComponentCollection : CollectionBase
   {
      internal ElredorCommandComponentCollection()
      {
      }

      public Component this[int index]
      {
         get { return (Component)List[index]; }
      }

      public int Add(Component component)
      {
         if (List.Contains(component))
         {
            throw new InvalidOperationException("The component is already in the list.  Remove it and then re-add it.");
         }
         return List.Add(component);
      }

      public void Remove(Component component)
      {
         List.Remove(component);
      }

      public bool Contains(Component component)
      {
         return List.Contains(component);
      }
   }

   /// <summary>
   /// The context menus of an ElredorCommandManager.
   /// </summary>
   public class ElredorContextMenuStripCollection : CollectionBase
   {
      private readonly ElredorCommandManager owner;

      internal ElredorContextMenuStripCollection(ElredorCommandManager owner)
      {
         this.owner = owner;
      }

      public ElredorContextMenuStrip this[int index]
      {
         get { return (ElredorContextMenuStrip)List[index]; }
      }

      public int Add(ElredorContextMenuStrip menu)
      {
         return List.Add(menu);
      }

      public void Remove(ElredorContextMenuStrip menu)
      {
         List.Remove(menu);
      }

      protected override void OnInsertComplete(int index, object value)
      {
         base.OnInsertComplete(index, value);
         ((ElredorContextMenuStrip)value).DoIncludeStandardContextMenu += owner.OnDoIncludeStandardContextMenu;
      }

      protected override void OnRemoveComplete(int index, object value)
      {
         base.OnRemoveComplete(index, value);
         ((ElredorContextMenuStrip)value).DoIncludeStandardContextMenu -= owner.OnDoIncludeStandardContextMenu;
      }

      protected override void OnClear()
      {
         foreach (ElredorContextMenuStrip menu in List)
         {
            menu.DoIncludeStandardContextMenu -= owner.OnDoIncludeStandardContextMenu;
         }
         base.OnClear();
      }
   }

   /// <summary>
   /// A UI location (menu, tool bar, context menu) that a command manager's owner offers for commands.
   /// </summary>
   public class ElredorPreDefinedLocation
   {
      /// <summary>
      /// The kind of UI element that holds the location.
      /// </summary>
      public enum ElredorPreDefinedLocationHolderType
      {
         Menu,
         MenuItem,
         ContextMenu,
         Toolbar,
         ToolBar,
         MenuStrip,
         ContextMenuStrip,
         ToolStrip,
         ElredorMainMenu,
         ElredorPageToolBar,
         ElredorStandardContextMenu
      }

      private readonly string locationId;
      private readonly string description;
      private readonly ElredorPreDefinedLocationHolderType holderType;

      public ElredorPreDefinedLocation(string locationId, string description, ElredorPreDefinedLocationHolderType holderType)
      {
         this.locationId = locationId;
         this.description = description;
         this.holderType = holderType;
      }

      public string LocationId
      {
         get { return locationId; }
      }

      public string Description
      {
         get { return description; }
      }

      public ElredorPreDefinedLocationHolderType HolderType
      {
         get { return holderType; }
      }
   }
}
