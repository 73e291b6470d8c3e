using System.Windows.Forms;
using Weltador.Application.PlantDesign.Instance;

namespace Weltador.Application.PlantDesign.Migration
{
    /// <summary>
    /// What an edit text box in InstanceView is editing: the list item, its sub-item column and the
    /// instance property the text is written back to.
    /// </summary>
    internal class PropertyEdit
    {
        internal ListViewItem item;
        internal int iSubItem;
        internal BusinessObjectPropertyInstance property;

        internal PropertyEdit(ListViewItem item, int iSubItem, BusinessObjectPropertyInstance property)
        {
            this.item = item;
            this.iSubItem = iSubItem;
            this.property = property;
        }
    }
}
