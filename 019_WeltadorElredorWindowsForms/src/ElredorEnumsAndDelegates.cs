/*
 * Declares the dialog open modes, dialog button layouts, left and right alignment, the dialog
 * result flags and the delegates for group header caption and image index events.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using Weltador.Elredor.Core;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
    internal enum ElredorDialogOpenMode
    {
        Edit,
        Insert
    }

    public enum ElredorButtonStyle
    {
        YesNo,
        YesNoCancel,
        OKCancel,
        OKOnly,
        ContinueAbort,
        YesNoToAllCancel,
        None,
        YesNoToAll,
    }

    public enum Alignment
    {
        Left,
        Right,
    };

    public delegate void ElredorGroupHeaderCaptionEventHandler(object sender, ElredorGroupHeaderCaptionEventArgs e);

    public delegate void ElredorImageIndexEventHandler(object sender, ElredorImageIndexEventArgs e);

    /// <summary>
    /// Each result is a single bit, so results combine with | and are tested with &amp;. OK through
    /// Abort use the same bit values as the ElredorDialogButton members of the same name, while
    /// Retry, Ignore and None have no button bit.
    /// </summary>
    [Flags]
    public enum ElredorDialogResult
    {
        OK = 0x01,
        Cancel = 0x02,
        No = 0x04,
        NoToAll = 0x08,
        Yes = 0x10,
        YesToAll = 0x20,
        Continue = 0x40,
        Abort = 0x80,
        Retry = 0x100,
        Ignore = 0x200,
        None = 0x400,
    }
}
