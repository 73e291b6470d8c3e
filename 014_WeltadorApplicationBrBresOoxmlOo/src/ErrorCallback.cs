namespace Weltador.Application.Br.Bres.Ooxml.OoxmlAddin
{
    using System.Windows.Forms;
    using Weltador.Application.Br.Core;
    using Weltador.Application.Br.Core.UiHelpers;

    /// <summary>
    /// Class used to implement the IErrorCallback Interface for handling error reporting in the engine 
    /// </summary>
    public class ErrorCallback : IErrorCallback
    {
        /// <summary>
        /// Reports errors by throwing an exception
        /// </summary>
        /// <param name="fullMsg"></param>
        /// <param name="message"></param>
        /// <param name="details"></param>
        /// <param name="isWarning"></param>
        public void Report(string fullMsg, string message, string details, bool isWarning)
        {
            // Every report, warnings included, aborts the run because this throws; isWarning is
            // not checked, so nothing is reported and then carried on past.
            throw new System.Exception(fullMsg);
        }
    }
}
