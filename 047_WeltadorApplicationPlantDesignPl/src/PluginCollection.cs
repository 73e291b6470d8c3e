/*
 * Holds plugins twice: in the ordered list from CollectionBase for index access, and in a
 * Hashtable keyed by each plugin's ID for string lookup. Add, Insert and Remove update both.
 */
using System;
using System.Collections;


namespace Weltador.Application.PlantDesign.PluginManager
{
    public class PluginCollection : CollectionBase
    {
        private Hashtable pluginNames;

        internal PluginCollection()
        {
            pluginNames = new Hashtable();
        }

        public Plugin this[int index]
        {
            get { return (Plugin)List[index]; }
        }

        public Plugin this[string fullName]
        {
            // Looks up by ID despite the parameter name; a missing key returns null.
            get { return (Plugin)pluginNames[fullName]; }
        }

        internal int Add(Plugin plugin)
        {
            // Plugin does not override Equals, so this rejects only the same object added twice.
            if (-1 != List.IndexOf(plugin))
            {
                throw new InvalidOperationException();
            }

            // add this new plugin to the pluginNames collection, keyed
            // by the plugin's ID (the full name of its type)

            pluginNames.Add(plugin.ID, plugin);

            // Runs only after the Hashtable add succeeds, so a duplicate ID throws
            // ArgumentException with the list unchanged.
            int i = List.Add(plugin);

            return i;
        }

        internal void Insert(int index, Plugin plugin)
        {
            if (-1 != List.IndexOf(plugin))
            {
                throw new InvalidOperationException();
            }

            List.Insert(index, plugin);

            // Assignment, not Add, so an entry with the same ID is overwritten instead of
            // throwing.
            pluginNames[plugin.ID] = plugin;
        }

        internal void Remove(Plugin plugin)
        {
            List.Remove(plugin);

            // also remove the string lookup name from the hash table
            pluginNames.Remove(plugin.ID);
        }

        public void CopyTo(Plugin[] commands, int index)
        {
            List.CopyTo(commands, index);
        }

        public bool Contains(Plugin plugin)
        {
            return (List.Contains(plugin));
        }

        public int IndexOf(Plugin plugin)
        {
            return List.IndexOf(plugin);
        }
    }
}
