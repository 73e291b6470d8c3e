/*
 * Declares the sort key kinds for list view items and the modes of the rich text box search
 * dialog.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace Weltador.Elredor.Windows.Forms
{
    enum ElredorListViewItemSortType
    {
        String,
        Numeric,
        DateTime
    }
}

namespace Weltador.Elredor.Windows.Forms
{
    enum ElredorRichTextBoxSearchDialogMode
    {
        Find,
        Replace,
        FindOnly,
    }
}
