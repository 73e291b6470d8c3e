#!/usr/bin/env bash
# Stand-in for an installed Office: creates the registry keys that an Office installation holds
# (SOFTWARE\Microsoft\Office, and Excel\Addins for the current user) in Mono's registry.
csharp -e 'Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Office").Close(); Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Office\\Excel\\Addins").Close();'
