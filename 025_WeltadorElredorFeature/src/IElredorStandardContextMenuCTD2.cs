/*
 * Extends the base interface with one method returning an IDisposable; both are hidden from
 * IntelliSense and property browsers.
 */
using System;
using System.ComponentModel;

namespace Weltador.Elredor.Feature
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public interface IElredorStandardContextMenuCTD2 : IElredorStandardContextMenuCTD
    {
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IDisposable MainContext();
    }
}
