/*
 * Holds one reported entry: its text, its location, a warning flag, and a Quick flag that
 * ErrorManager uses when clearing and matching entries.
 */
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.Br.Core.ErrorHandling
{
    public class ErrorMessage
    {
        public bool IsWarning;
        public string Message;
        public Location Location;
        private object source;
        /// <summary>
        /// Defaults to true; ClearErrorList(false) removes entries with this set.
        /// </summary>
        public bool Quick = true;

        public ErrorMessage(string message, object source, Location location, bool warning = false)
        {
            IsWarning = warning;
            this.source = source;
            Message = message;
            // Stores a copy, so later changes to the caller's Location do not affect this entry.
            Location = new Location(location);
        }

        public ErrorMessage(string message, Location location, bool warning = false)
        {
            IsWarning = warning;
            source = null;
            Message = message;
            Location = new Location(location);
        }
    }
}
