using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public interface IElredorDeviceSpecificSettings
    {
        /// <summary>
        /// Gets or sets the width of the shortcuts view.
        /// </summary>
        /// <value>The width of the shortcuts view.</value>
        Nullable<int> ShortcutsViewWidth { get; set; }
        /// <summary>
        /// Gets or sets the width of the navigator view.
        /// </summary>
        /// <value>The width of the navigator view.</value>
        Nullable<int> NavigatorViewWidth { get; set; }
        /// <summary>
        /// Gets or sets the width of the streams view.
        /// </summary>
        /// <value>The width of the streams view.</value>
        Nullable<int> StreamsViewWidth { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [address toolbar visible].
        /// </summary>
        /// <value><c>true</c> if [address toolbar visible]; otherwise, <c>false</c>.</value>
        bool AddressToolbarVisible { get; set; }
        /// <summary>
        /// Gets or sets the height of the context pane.
        /// </summary>
        /// <value>The height of the context pane.</value>
        int ContextPaneHeight { get; set; }
        /// <summary>
        /// Gets or sets the context pane last active.
        /// </summary>
        /// <value>The context pane last active.</value>
        string ContextPaneLastActive { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [context pane visible].
        /// </summary>
        /// <value><c>true</c> if [context pane visible]; otherwise, <c>false</c>.</value>
        bool ContextPaneVisible { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [explorer address bar visible].
        /// </summary>
        /// <value><c>true</c> if [explorer address bar visible]; otherwise, <c>false</c>.</value>
        bool ExplorerAddressBarVisible { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [explorer main menu visible].
        /// </summary>
        /// <value><c>true</c> if [explorer main menu visible]; otherwise, <c>false</c>.</value>
        bool ExplorerMainMenuVisible { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [explorer window bottom pane visible].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [explorer window bottom pane visible]; otherwise, <c>false</c>.
        /// </value>
        bool ExplorerWindowBottomPaneVisible { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [explorer window left pane visible].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [explorer window left pane visible]; otherwise, <c>false</c>.
        /// </value>
        bool ExplorerWindowLeftPaneVisible { get; set; }
        /// <summary>
        /// Gets or sets the explorer window position X.
        /// </summary>
        /// <value>The explorer window position X.</value>
        int ExplorerWindowPositionX { get; set; }
        /// <summary>
        /// Gets or sets the explorer window position Y.
        /// </summary>
        /// <value>The explorer window position Y.</value>
        int ExplorerWindowPositionY { get; set; }
        /// <summary>
        /// Gets or sets the height of the explorer window size.
        /// </summary>
        /// <value>The height of the explorer window size.</value>
        int ExplorerWindowSizeHeight { get; set; }
        /// <summary>
        /// Gets or sets the width of the explorer window size.
        /// </summary>
        /// <value>The width of the explorer window size.</value>
        int ExplorerWindowSizeWidth { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [explorer window state maximised].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [explorer window state maximised]; otherwise, <c>false</c>.
        /// </value>
        bool ExplorerWindowStateMaximised { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [explorer window top pane visible].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [explorer window top pane visible]; otherwise, <c>false</c>.
        /// </value>
        bool ExplorerWindowTopPaneVisible { get; set; }
        /// <summary>
        /// Gets or sets the size of the loaded features cache.
        /// </summary>
        /// <value>The size of the loaded features cache.</value>
        int LoadedFeaturesCacheSize { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [navigation box panel visible].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [navigation box panel visible]; otherwise, <c>false</c>.
        /// </value>
        bool NavigationBoxPanelVisible { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [navigation tree panel visible].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [navigation tree panel visible]; otherwise, <c>false</c>.
        /// </value>
        bool NavigationTreePanelVisible { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [navigation tree pinned].
        /// </summary>
        /// <value><c>true</c> if [navigation tree pinned]; otherwise, <c>false</c>.</value>
        bool NavigationTreePinned { get; set; }
        /// <summary>
        /// Gets or sets the width of the navigator pane.
        /// </summary>
        /// <value>The width of the navigator pane.</value>
        int NavigatorPaneWidth { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [navigator visible].
        /// </summary>
        /// <value><c>true</c> if [navigator visible]; otherwise, <c>false</c>.</value>
        bool NavigatorVisible { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [open link in current window].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [open link in current window]; otherwise, <c>false</c>.
        /// </value>
        bool OpenLinkInCurrentWindow { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [open link in new instance].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [open link in new instance]; otherwise, <c>false</c>.
        /// </value>
        bool OpenLinkInNewInstance { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [open link in new window].
        /// </summary>
        /// <value><c>true</c> if [open link in new window]; otherwise, <c>false</c>.</value>
        bool OpenLinkInNewWindow { get; set; }
        /// <summary>
        /// Gets or sets the size of the font used in the shortcuts view.
        /// </summary>
        /// <value>The size of the shortcuts font.</value>
        float ShortcutsFontSize { get; set; }
        /// <summary>
        /// Gets or sets the number of columns in the shortcuts layout.
        /// </summary>
        /// <value>The number of shortcut layout columns.</value>
        int ShortcutsLayoutColumns { get; set; }
        /// <summary>
        /// Gets or sets the number of rows in the shortcuts layout.
        /// </summary>
        /// <value>The number of shortcut layout rows.</value>
        int ShortcutsLayoutRows { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [shortcuts show labels].
        /// </summary>
        /// <value><c>true</c> if [shortcuts show labels]; otherwise, <c>false</c>.</value>
        bool ShortcutsShowLabels { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [show feedback messages].
        /// </summary>
        /// <value><c>true</c> if [show feedback messages]; otherwise, <c>false</c>.</value>
        bool ShowFeedbackMessages { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [show docked record selector].
        /// </summary>
        /// <value><c>true</c> if [show docked record selector]; otherwise, <c>false</c>.</value>
        bool ShowDockedRecordSelector { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [standard toolbar visible].
        /// </summary>
        /// <value><c>true</c> if [standard toolbar visible]; otherwise, <c>false</c>.</value>
        bool StandardToolbarVisible { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [use compression for server traffic].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [use compression for server traffic]; otherwise, <c>false</c>.
        /// </value>
        bool UseCompressionForServerTraffic { get; set; }
        /// <summary>
        /// Gets or sets the user typed urls.
        /// </summary>
        /// <value>The user typed urls.</value>
        string UserTypedUrls { get; set; }
        /// <summary>
        /// Gets or sets the position of the splitter that separates the record selection
        /// pods collection from the record view in a Master-Detail screen.
        /// </summary>
        /// <value>An integer value.</value>
        int DockedRecordSelectorSplitterDistance { get; set; }
        /// <summary>
        /// A setting to indicate whether the explorer should be customised for Kiosk Mode.
        /// </summary>
        bool KioskMode { get; set; }
        /// <summary>
        /// Sets the setting with T value type but not string.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        void SetSetting<T>(string key, T value) where T : struct;
        /// <summary>
        /// Sets string settings.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        void SetStringSetting(string key, string value);
        /// <summary>
        /// Settings exists in active device.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>
        /// 	<c>true</c> if [is exist isolatedstorage setting] [the specified key]; otherwise, <c>false</c>.
        /// </returns>
        bool SettingExistsInActiveDevice(string key);
        /// <summary>
        /// Gets the setting.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key">The key.</param>
        /// <param name="DefaultValue">The default value.</param>
        T GetSetting<T>(string key, T DefaultValue = default(T)) where T : struct;
        /// <summary>
        /// Gets the string setting.
        /// </summary>
        /// <param name="key">The key.</param>
        string GetStringSetting(string key);
        /// <summary>
        /// Changes the device.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>true always</returns>
        bool ChangeDevice(string name);
        /// <summary>
        /// Gets the name of the default device.
        /// </summary>
        /// <returns>string name of teh device</returns>
        string GetDefaultDeviceName();
        /// <summary>
        /// Creates the name of the new device.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="makeActive">if set to <c>true</c> [make active].</param>
        /// <param name="description">The description.</param>
        /// <returns>
        /// 	<c>true</c> if [create new device] [the specified name]; otherwise, <c>false</c>.
        /// </returns>
        bool CreateNewDevice(string name, bool makeActive, string description = "");
        /// <summary>
        /// Currents the device.
        /// </summary>
        /// <returns>name of the current device</returns>
        string CurrentDeviceName();
        /// <summary>
        /// Deletes the device.
        /// </summary>
        /// <param name="deviceName">Name of the device.</param>
        /// <returns> True if device was deleted, False if device does not exist or could not find isolated storage </returns>
        bool DeleteDevice(string deviceName);

        /// <summary>
        /// Deletes the stored entries of devices that were removed from config file/ database 
        /// by Explorer configurator.
        /// </summary>
        /// <param name="isolatedStorageEntryName">Isolated storage entry name to be deleted from local isolated location</param>
        void DeleteDeviceEntryFromLocalStorage(string isolatedStorageEntryName);

        /// <summary>
        /// Gets list of devices.
        /// </summary>
        /// <returns>list of names of the devices</returns>
        List<string> GetDevices();
        /// <summary>
        /// Get the device list existing in the local isolated storage 
        /// </summary>
        List<string> IsolatdStorageDeviceList();
        /// <summary>
        /// Renames the device.
        /// </summary>
        /// <param name="NewDeviceName">New name of the device.</param>
        /// <returns> true if the renaming is succeed. </returns>
        bool RenameCurrentDevice(string NewDeviceName);
        /// <summary>
        /// Renames a device to a new name.
        /// </summary>
        /// <param name="previousDeviceName">Previous name of the device.</param>
        /// <param name="newDeviceName">New name of the device.</param>
        /// <returns> true if the renaming is succeed. </returns>
        bool RenameDevice(string previousDeviceName, string newDeviceName);
        /// <summary>
        /// Gets the description of a device.
        /// </summary>
        /// <param name="deviceName">Name of the device.</param>
        /// <returns>The description string.</returns>
        string GetDeviceDescription(string deviceName);
        /// <summary>
        /// Where the device - IsolatedStorage, Database, or InAll
        /// </summary>
        /// <returns>enumeration value</returns>
        DeviceExistence DeviceExistingLocation(string deviceName);
        /// <summary>
        /// Subscribes to active device changing event of the DeviceSpecificSettings.
        /// </summary>
        /// <param name="explorer"> Explorer instance </param> 
        /// <param name="callback">Event handler that will be executed when ActiveDeviceChanging event is launched.</param>
        void SubscribeToActiveDeviceChanging(ISynchronizeInvoke explorer, EventHandler<ElredorDeviceSpecificSettingsEventArgs> callback);
        /// <summary>
        /// Subscribes to active device name changed event of the DeviceSpecificSettings.
        /// </summary>
        /// <param name="explorer"> Explorer instance </param>         
        /// <param name="callback">Event handler that will be executed when ActiveDeviceNameChanged event is launched.</param>
        void SubscribeToActiveDeviceNameChanged(ISynchronizeInvoke explorer, EventHandler<ElredorDeviceSpecificSettingsEventArgs> callback);
        /// <summary>
        /// Subscribes to device list changed event of the DeviceSpecificSettings.
        /// </summary>
        /// <param name="explorer"> Explorer instance </param> 
        /// <param name="callback">Event handler that will be executed when DeviceListChanged event is launched.</param>
        void SubscribeToDeviceListChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);
        /// <summary>
        /// UnSubscribes to active device changing event of the DeviceSpecificSettings.
        /// </summary>
        /// <param name="explorer"> Explorer instance </param> 
        /// <param name="callback">Event handler that will be executed when ActiveDeviceChanging event is launched.</param>
        void UnSubscribeToActiveDeviceChanging(ISynchronizeInvoke explorer, EventHandler<ElredorDeviceSpecificSettingsEventArgs> callback);
        /// <summary>
        /// UnSubscribes to active device name changed event of the DeviceSpecificSettings.
        /// </summary>
        /// <param name="explorer"> Explorer instance </param> 
        /// <param name="callback">Event handler that will be executed when ActiveDeviceNameChanged event is launched.</param>
        void UnSubscribeToActiveDeviceNameChanged(ISynchronizeInvoke explorer, EventHandler<ElredorDeviceSpecificSettingsEventArgs> callback);
        /// <summary>
        /// UnSubscribes to device list changed event of the DeviceSpecificSettings.
        /// </summary>
        /// <param name="explorer"> Explorer instance </param> 
        /// <param name="callback">Event handler that will be executed when DeviceListChanged event is launched.</param>
        void UnSubscribeToDeviceListChanged(ISynchronizeInvoke explorer, EventHandler<EventArgs> callback);
    }
}
