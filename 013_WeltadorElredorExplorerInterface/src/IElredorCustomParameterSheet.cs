/*
 * Contract for a custom parameter dialog: defaults go in through SetDefaultValues and values come
 * out through GetParameterValues, either split into mandatory and optional dictionaries or as one
 * dictionary.
 */
using System;
using System.Collections.Generic;
 

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Interface for supporting custom application dialogs from within explorer.dll
    /// </summary>
    public interface IElredorCustomParameterSheet
    {
        void SetDefaultValues(Dictionary<string, string> mandatoryParameterValues, Dictionary<string, string> nonMandatoryParamValues);
        /// <summary>
        /// Returns nothing, so values can only come back through the dictionaries the caller passes
        /// in.
        /// </summary>
        void GetParameterValues(Dictionary<string, string> mandatoryParamValues, Dictionary<string, string> nonMandatoryParamValues);
        bool GetParameterValues(Dictionary<string, string> customParameters);
        void SetDefaultValues(Dictionary<string, string> customParameterValues);
        event EventHandler CustomParametersValueChanged;
        event ListButtonStateChangedDelegate ListButtonStateChanged;
         void DisplayCustomLOV();
        
    }
}
