using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms.CommandUIProvider
{
	/// <summary>
	/// Places the commands of command managers in the menus and toolbars of the user interface.
	/// </summary>
	public class ElredorCommandUIProvider
	{
        /// <summary>
        /// -1 until SetMainMenu clamps it into 0..item count.
        /// </summary>
        private int lMainMenuChildIndex = -1;
		private ElredorCommandUILocationDictionary locations;
		private MenuStrip msMainMenu;
		private bool areOverloadsAdded;
        private bool standardToolbarVisible = true;

		public event EventHandler UILocationsLoaded;

		public ElredorCommandUIProvider()
		{

		}

        [DefaultValue(true)]
        public bool StandardToolbarVisible
        {
            get { return standardToolbarVisible; }
            set { standardToolbarVisible = value; }
        }

		/// <summary>
		///     This property is set to true if the overloads have already been
		///     added to the GUI.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool AreOverloadsAdded
		{
			get
			{
				return areOverloadsAdded;
			}
			set
			{
				areOverloadsAdded = value;
			}
		}

		/// <summary>
		/// Gets the collection of UILocations associated with this instance.
		/// </summary>
		public ElredorCommandUILocationDictionary UILocations
		{
			get
			{
				if (locations == null)
				{
					locations = new ElredorCommandUILocationDictionary();
				}
				return locations;
			}
		}

		/// <summary>
		/// Sets the MainMenu and the index where the commands associated with the MainMenu
		/// location should be started.
		/// </summary>
		/// <param name="mainMenu"></param>
		/// <param name="childIndex"></param>
		public void SetMainMenu(MenuStrip mainMenu, int childIndex)
		{
			msMainMenu = mainMenu;
            lMainMenuChildIndex = childIndex;
            // Out of range indexes append; example: 3 items with index 7 or -1 gives 3.
            if (lMainMenuChildIndex < 0 || lMainMenuChildIndex > msMainMenu.Items.Count)
            {
                // msMainMenu must not be null here, or this throws.
                lMainMenuChildIndex = msMainMenu.Items.Count;
            }
		}

		/// <summary>
		///	Loads the user interface with the commands associated with the specified command
		///	manager from the specified location.
		/// </summary>
		/// <param name="commandManager">The commandManager to load from.</param>
		public void LoadCommandManager(ElredorCommandManager commandManager)
		{
			if(commandManager != null)
			{
				if (msMainMenu != null)
				{
					if (commandManager.MainMenuItems.Count > 0)
						AddMainMenuItems(commandManager);
				}
				LoadPreDefinedLocations(commandManager);
				// locations is only created through UILocations, which LoadPreDefinedLocations
				// touches first, so it is non-null here.
				locations.InitializeCounters();
				
			}
		}

		/// <summary>
		///	Removes the user interface with the commands associated with the specified
		///	command manager from the specified location.
		/// </summary>	
		/// <param name="commandManager">The commandManager to remove.</param>
		public void UnloadCommandManager(ElredorCommandManager commandManager)
		{
			if(commandManager != null)
			{
				if (msMainMenu != null)
				{
					if (commandManager.MainMenuItems.Count > 0)
						RemoveMainMenuItems(commandManager);
				}
				UnLoadPreDefinedLocations(commandManager);
			}
		}

		/// <summary>
		/// Loads the MainMenu
		/// </summary>
		/// <param name="commandManager"></param>
		private void AddMainMenuItems(ElredorCommandManager commandManager)
		{
			IList mainMenuItems = msMainMenu.Items;
            int iChild = lMainMenuChildIndex;
            
			foreach (ElredorToolStripMenuItem item in commandManager.MainMenuItems)
			{
				// Items go in consecutively from the configured index, keeping the manager's
				// order.
				mainMenuItems.Insert(iChild, item);
                iChild++;
			}
		}

		/// <summary>
		/// Removes the MainMenu items.
		/// </summary>
		/// <param name="commandManager"></param>
		private void RemoveMainMenuItems(ElredorCommandManager commandManager)
		{
			IList mainMenuItems = msMainMenu.Items;
			int index;

			// Only items still present are removed; a missing item is skipped.
			foreach (ElredorToolStripMenuItem item in commandManager.MainMenuItems)
			{
				index = mainMenuItems.IndexOf(item);
				if (index > -1)
					mainMenuItems.RemoveAt(index);
			}
		}

		/// <summary>
		/// Loads the components of the commandManager specifying a predefined locationid.
		/// </summary>
		/// <param name="commandManager"></param>
		private void LoadPreDefinedLocations(ElredorCommandManager commandManager)
		{
			// Counters are reset before adding so each manager's items start from the configured
			// position.
			UILocations.InitializeCounters();

			foreach (Component component in commandManager.Components)
			{
				IElredorCommand command = component as IElredorCommand;

				// Commands with no location id or an unregistered one are skipped silently.
				if ((command != null) &&
					(!Weltador.Elredor.ElredorString.IsEmpty(command.PreDefinedLocationId)) &&
					(locations.Contains(command.PreDefinedLocationId)))
				{
					locations[command.PreDefinedLocationId].AddComponent(component, commandManager);
				}
			}
			// Fired after all components are placed, so the toolbar sort sees the full set.
			OnUILocationsLoaded();
		}

		/// <summary>
		/// Fires the UILocationsLoaded event.
		/// </summary>
		private void OnUILocationsLoaded()
		{
			if (UILocationsLoaded != null)
				UILocationsLoaded(this, EventArgs.Empty);
		}

		/// <summary>
		/// Removes the components of the commandManager specifying a predefined locationId.
		/// </summary>
		/// <param name="commandManager"></param>
		private void UnLoadPreDefinedLocations(ElredorCommandManager commandManager)
		{
			foreach (Component component in commandManager.Components)
			{
				IElredorCommand command = component as IElredorCommand;

				if ((command != null) &&
					(!Weltador.Elredor.ElredorString.IsEmpty(command.PreDefinedLocationId)) &&
					(UILocations.Contains(command.PreDefinedLocationId)))
				{
					locations[command.PreDefinedLocationId].RemoveComponent(component, commandManager);
				}
			}
		}

	}
}
