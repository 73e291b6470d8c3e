/*
 * Grid menu item that carries a tag object and an attribute name string, which is empty by
 * default.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Weltador.Elredor.Windows.Forms.DataGrid;
using Weltador.Elredor.Windows.Forms.CommonControls;
using System.Diagnostics.CodeAnalysis;

namespace Weltador.Elredor.Windows.Forms.DataGrid
{
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    class ElredorMenuItemEx : ElredorToolStripMenuItem 
    {
        public object tag;
        public string attributeName = string.Empty;

        public ElredorMenuItemEx()
            : base() { }

        /// <summary>
        /// A null container throws ArgumentNullException before anything is added. Otherwise the
        /// item joins the container and is disposed along with it.
        /// </summary>
        public ElredorMenuItemEx(IContainer container)
            : this()
        {
            if (container == null)
            {
                throw new System.ArgumentNullException("container");
            }

            container.Add(this);
        }
    }
}
