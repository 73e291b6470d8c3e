/*
 * Declares two context-menu contracts. In the public one, GetContextMenu defaults its source to
 * Feature. The hidden one supplies a current menu and a main-data-source menu, plus CurrentContext
 * and MainContext, which return IDisposable objects.
 */
using Weltador.Elredor.Feature;

namespace Weltador.Elredor.Feature
{
    using System;
    using System.ComponentModel;
    using Weltador.Elredor.Windows.Forms;

    public interface IElredorStandardContextMenu
    {
        ElredorContextMenuStrip GetContextMenu(ContextMenuSource source = ContextMenuSource.Feature);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public interface IElredorStandardContextMenuCTD
    {
        ElredorContextMenuStrip GetContextMenu();
        ElredorContextMenuStrip GetContextMenuForMainDataSource();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        IDisposable CurrentContext();

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        IDisposable MainContext();
    }
}
