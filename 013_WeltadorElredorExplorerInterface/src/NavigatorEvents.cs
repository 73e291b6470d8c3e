/*
 * Event arguments for changes to navigator entries and shortcut items. Each object records a
 * change type from a nested enum, plus whatever entries, indexes or position its constructor
 * receives. Fields that a constructor does not take keep their defaults: null entries, index -1,
 * and a zeroed position. Cancel is the only value with a public setter, so it is the one way for a
 * handler to pass a decision back to whoever raised the event.
 */
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
    #region ElredorNavigatorEntry
    public class ElredorNavigatorEntryEventArgs : EventArgs
    {
        public enum ElredorNavigatorChangeType
        {
            EntryAdded,
            EntryChanged,
            EntryChanging,
            EntryRemoved,
            EntryMoved,
            Reset,
            Reload,
            CopyingEntry,
            ChildrenRearranged
        }
    
        private ElredorNavigatorChangeType changeType;
        private ElredorNavigatorEntry navigatorEntry;
        private ElredorNavigatorEntry parentEntry;
        /// <summary>
        /// Set only by the four- and six-argument constructors, and null otherwise.
        /// </summary>
        private ElredorNavigatorEntry originalNavigatorEntry;
        /// <summary>
        /// Starts false, and no constructor sets it, so only a handler can turn it on.
        /// </summary>
        private bool cancel;
        /// <summary>
        /// As a struct field it is never null. Only the six-argument constructor fills it; in every
        /// other case SiblingEntry is null and Position holds the insert-position enum's default
        /// value.
        /// </summary>
        private ElredorNavigatorEntryPosition entryPosition;

        public ElredorNavigatorEntryEventArgs(ElredorNavigatorChangeType changeType)
        {
            this.changeType = changeType;
        }

        public ElredorNavigatorEntryEventArgs(ElredorNavigatorChangeType changeType, ElredorNavigatorEntry navigatorEntry)
        {
            this.changeType = changeType;
            this.navigatorEntry = navigatorEntry;
        }

        public ElredorNavigatorEntryEventArgs(ElredorNavigatorChangeType changeType, ElredorNavigatorEntry navigatorEntry, ElredorNavigatorEntry parentEntry)
        {
            this.changeType = changeType;
            this.navigatorEntry = navigatorEntry;
            this.parentEntry = parentEntry;
        }

        public ElredorNavigatorEntryEventArgs(ElredorNavigatorChangeType changeType, ElredorNavigatorEntry navigatorEntry, ElredorNavigatorEntry parentEntry, ElredorNavigatorEntry originalNavigatorEntry)
        {
            this.changeType = changeType;
            this.navigatorEntry = navigatorEntry;
            this.parentEntry = parentEntry;
            this.originalNavigatorEntry = originalNavigatorEntry;
        }

        public ElredorNavigatorEntryEventArgs(ElredorNavigatorChangeType changeType, ElredorNavigatorEntry navigatorEntry, ElredorNavigatorEntry parentEntry, ElredorNavigatorEntry originalNavigatorEntry, ElredorNavigatorEntry sibling, ElredorNavigatorEntryInsertPosition position)
        {
            this.changeType = changeType;
            this.navigatorEntry = navigatorEntry;
            this.parentEntry = parentEntry;
            this.originalNavigatorEntry = originalNavigatorEntry;
            // Assigning into the struct's members works here because entryPosition is a field.
            // Going through the EntryPosition property would change a copy, and the compiler
            // rejects that directly.
            this.entryPosition.SiblingEntry = sibling;
            this.entryPosition.Position = position;
        }
  
        public ElredorNavigatorEntry NavigatorEntry
        {
            get { return navigatorEntry; }
        }
        
        public ElredorNavigatorEntry ParentEntry
        {
            get { return parentEntry; }
        }
    
        public ElredorNavigatorEntry OriginalNavigatorEntry
        {
            get { return originalNavigatorEntry; }
        }

        public ElredorNavigatorChangeType ChangeType
        {
            get { return changeType; }
        }

        public bool Cancel
        {
            get { return cancel; }
            set { cancel = value; }
        }

        /// <summary>
        /// A value type, so each read of EntryPosition hands out a separate copy. Setting
        /// SiblingEntry or Position on a local copy leaves the event args unchanged.
        /// </summary>
        public struct ElredorNavigatorEntryPosition
        {
            private ElredorNavigatorEntry siblingEntry;
            private ElredorNavigatorEntryInsertPosition position;

            public ElredorNavigatorEntry SiblingEntry
            {
                get { return siblingEntry; }
                set { siblingEntry = value; }
            }

            public ElredorNavigatorEntryInsertPosition Position
            {
                get { return position; }
                set { position = value; }
            }
        }


        /// <summary>
        /// Read-only and returned by value, so handlers cannot move the sibling or the position
        /// that the raiser stored.
        /// </summary>
        public ElredorNavigatorEntryPosition EntryPosition
        {
            get { return entryPosition; }
        }
    }
    #endregion

    #region ElredorShortcutItem
    public class ElredorShortcutItemEventArgs : EventArgs
    {
        public enum ElredorShortcutItemChangeType
        {
            ItemAdded,
            ItemChanged,
            ItemRemoved,
            ItemMoved,
            Reset
        }


        private ElredorShortcutItemChangeType changeType;
        private ElredorShortcutItem shortcutItem;
        /// <summary>
        /// Both indexes default to -1, which no 0-based position can equal. With the one- or
        /// two-argument constructors, OldIndex and NewIndex both read -1.
        /// </summary>
        private int oldIndex = -1;
        private int newIndex = -1;

        public ElredorShortcutItemEventArgs(ElredorShortcutItemChangeType changeType)
        {
            this.changeType = changeType;
        }

        public ElredorShortcutItemEventArgs(ElredorShortcutItemChangeType changeType, ElredorShortcutItem shortcutItem)
        {
            this.changeType = changeType;
            this.shortcutItem = shortcutItem;
        }

        /// <summary>
        /// Sets only NewIndex, so OldIndex stays -1.
        /// </summary>
        public ElredorShortcutItemEventArgs(ElredorShortcutItemChangeType changeType, int newIndex, ElredorShortcutItem shortcutItem)
        {
            this.changeType = changeType;
            this.newIndex = newIndex;
            this.shortcutItem = shortcutItem;
        }

        /// <summary>
        /// The new index comes before the old one, the same order as ElredorShortcutItem.Move. Both
        /// are plain ints, so swapped arguments compile but reverse the reported move.
        /// </summary>
        public ElredorShortcutItemEventArgs(ElredorShortcutItemChangeType changeType, int newIndex, int oldIndex, ElredorShortcutItem shortcutItem)
        {
            this.changeType = changeType;
            this.newIndex = newIndex;
            this.oldIndex = oldIndex;
            this.shortcutItem = shortcutItem;
        }

        public ElredorShortcutItem ShortcutItem
        {
            get { return shortcutItem; }
        }
  
        public int NewIndex
        {
            get { return newIndex; }
        }

        public int OldIndex
        {
            get { return oldIndex; }
        }

        public ElredorShortcutItemChangeType ChangeType
        {
            get { return changeType; }
        }
    }
    #endregion

}
