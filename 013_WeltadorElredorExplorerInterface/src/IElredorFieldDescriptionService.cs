using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Service for providing FieldObjectDescriptions
    /// </summary>
    public interface IElredorFieldDescriptionService 
    {
        /// <summary>
        /// Retrieves a WhatsThis text describing an object
        /// </summary>
        /// <param name="contextFullName">full path name of the object</param>
        /// <param name="controlName">text describing the control</param>
        string GetWhatsThis(string contextFullName, string controlName);

        /// <summary>
        /// Updates field object descriptions xml definition
        /// </summary>
        /// <param name="csvResource">resource to be updated</param>
        /// <param name="fieldDescriptions">descriptions to add to the resouce</param>
        bool ResourceUpdate(ref string csvResource, IDictionary<string, Tuple<string,bool>> fieldDescriptions);

        /// <summary>
        /// Return a new menu item for a context menu configured for Field Object Descriptions
        /// </summary>
        /// <param name="components">The <see cref="IContainer"/> that is the container for all components for the 
        /// menu item</param>
        /// <param name="GetContext">function returning context for the menu item</param>
        /// <param name="GetControlName">function returning the control name</param>
        /// <returns>configured ToolStripItem</returns>
        ToolStripItem GetFieldDescriptionMenuDefinition(IContainer components, Func<string> GetContext, Func<string> GetControlName);    
    }
}
