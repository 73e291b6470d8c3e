using System;
using System.Collections;

namespace Weltador.Application.PlantDesign.Exceptions
{
    /// <summary>
    /// Several errors of one call, reported together; each one is logged on its own.
    /// </summary>
    public class WeltadorAIException : ExceptionGeneral
    {
        private ArrayList exceptions = new ArrayList();

        public WeltadorAIException()
            : base()
        {
        }

        /// <summary>
        /// The errors in the order they were added.
        /// </summary>
        public ArrayList Exceptions
        {
            get { return exceptions; }
        }
    }
}
