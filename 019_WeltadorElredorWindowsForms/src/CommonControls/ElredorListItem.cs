/*
 * Defines the list entry, whose Value string is both tested by the filter and shown in the list
 * through ToString, and the event data that carries the number of filter matches.
 */
using System;

namespace Weltador.Elredor.Windows.Forms.CommonControls
{
    public class ElredorListItem
    {
        public ElredorListItem(string value) { Value = value; }

        public string Value { get; set; }
        public bool IsVisible { get; set; }
        public bool IsDefaultVisible { get; set; }
        public bool IsSelected { get; set; }
        public override string ToString() { return Value; }
    }

    internal class CountChangedEventArgs : EventArgs
    {
        internal int Count { get; set; }
        internal CountChangedEventArgs(int c) { Count = c; }
    }
}
