/*
 * Exception carrying a message and a Location, which ErrorManager.ReportError turns into a list
 * entry.
 */
using System;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.ErrorHandling
{
    public class ReportException : Exception
    {
        /// <summary>
        /// Starts as an empty Location, so readers can check Location.Type without a null test.
        /// </summary>
        private Location MLocation = new Location();

        public Location Location
        {
            get { return MLocation; }
            set { MLocation = value; }
        }

        public ReportException() : base(Translations.Instance.MSGREPORTEXCEPTION)
        {
        }

        public ReportException(string message) : base(message)
        {
        }

        public ReportException(string message, Location location) : base(message)
        {
            // Copied, so changes made to the caller's Location after the throw do not alter it.
            MLocation = new Location(location);
        }
    }
}
