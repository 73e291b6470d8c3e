using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Weltador.Elredor.Core;

namespace Weltador.Elredor.Windows.Forms
{
    public enum ElredorIndexListDateFieldGroupStyle
    {
        Date,
        Year
    }

    public delegate void ElredorIndexListIconClickedEventHandler(object sender, ElredorIndexListIconClickedEventArgs e);
    public delegate void ElredorIndexListItemClickedEventHandler(object sender, ElredorIndexListItemClickedEventArgs e);
    public delegate void ElredorIndexListLinkClickedEventHandler(object sender, ElredorIndexListLinkClickedEventArgs e);
    public delegate void ElredorExternalToolBarButtonClickEventHandler(object sender, ElredorExternalToolBarButtonClickEventArgs e);

    /// <summary>
    /// Represents the method that will handle the GroupExpand event of the ElredorIndexList.
    /// </summary>
    public delegate void ElredorIndexListGroupExpandEventHandler(object sender, ElredorIndexListGroupExpandEventArgs e);

    /// <summary>
    /// Represents Text or Image fields in ElredorIndexList.
    /// </summary>
    public enum ElredorIndexListCellDisplayStyle
    {
        Text,
        Image,
        TextAndImage,
    }
    
    /// <summary>
    /// Represents the method that will handle Cell image resource of the ElredorIndexList.
    /// </summary>
    public delegate void ElredorCellImageResourceEventHandler(object sender, ElredorCellImageResourceEventArgs e);
    /// <summary>
    /// Represents the method that will handle the CellChecked event of the ElredorIndexList.
    /// </summary>
    public delegate void ElredorIndexListCellCheckedEventHandler(object sender, ElredorIndexListCellCheckedEventArgs e);

    public enum ElredorIndexListLineStyle
    {
        None,
        Solid,
        Dash
    }

    public delegate void ElredorLovClientSearchEventHandler(object sender, ElredorLovClientSearchEventArgs e);
    public delegate void ElredorLovConditionEventHandler(object sender, ElredorLovConditionEventArgs e);

    public delegate void ElredorRangeSliderChangedEventHandler(object sender, ElredorRangeSliderChangedEventArgs e);

    public enum ElredorRangeSliderStyle
    {
        Plain,
        XPStyle,
        CESStyle,
    }

    /// <summary>
    /// Determines the input value datatype
    /// </summary>
    public enum ElredorRangeSliderMode
    {
        Numerical,
        DateTime,
    }

    public delegate void ElredorIndexListSortedEventHandler(object sender);

    public enum ElredorIndexListSortOrder
    {
        Ascending,
        Descending,
        None,
    }

    /// <summary>
    /// Event handler class for IndexList Changed event.
    /// </summary>
    public delegate void ElredorIndexListChangedEventHandler(Object sender, ElredorIndexListChangedEventArgs e);

    public enum ElredorIndexListToolTipType
    {
        General,
        CheckBox,
        Image,
        Text,
        None,
    }

    public enum ElredorIndexListToolTipStyle{
        Default,
        Custom,
    }

    public enum ElredorIndexListContextMenuDisplayMode
    {
        None,               // No action
        MergeWithStandard,  // Merge external context menu to the standard context menu
        ExternalOnly,       // Show only the external context menu     
        StandardOnly        // Show only the standard context menu   
    }

    public enum DateFormat
    {
        Long,
        Short,
        Custom,
        LongDateTime,
        ShortDateTime,
        ShortTime,
        LongTime
    }

    public enum DateTimePickerMode
    {
        DateTime,
        Date,
        Time
    }

    /// <summary>
    /// Bit values: MonthlyBolded and AnnuallyBolded each use a separate bit, and Special a third
    /// one.
    /// </summary>
    internal enum DayFlags
    {
        None = 0,
        MonthlyBolded = 2,
        AnnuallyBolded = 1,
        Special = 4
    }

    public delegate void ElredorCommandInquireHandler(object sender, ElredorCommandInquireEventArgs e);
    public delegate void ElredorCommandExecuteHandler(object sender, ElredorCommandExecuteEventArgs e);



}

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Specifies the type of the CommandEvent - focus, edit, all or none.
    /// </summary>
    [Flags]
    public enum CommandEventCategory
    {
        /// <summary>
        /// Used for CommandEvent that should never be updated, e.g. the Help menu
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Focus-specific hot-keys, e.g. field editors within a dialog box
        /// </summary>
        Focus = 0x01,

        /// <summary>
        /// Edit-specific hot-keys, e.g. Edit->Cut, Edit->Paste
        /// </summary>
        Edit = 0x02,

        /// <summary>
        /// Both focus and edit categories.
        /// </summary>
        Any = 0x03,

        /// <summary>
        /// Commands that follow the bound data; their inquiries wait while a registered control has focus.
        /// </summary>
        DataBinding = 0x04
    }
}

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Button bits match the ElredorDialogResult values of the same name, e.g. ButtonYes and Yes are
    /// both 0x10.
    /// </summary>
    [Flags]
    public enum ElredorDialogButton
    {
        ButtonOK = 0x01,
        ButtonCancel = 0x02,
        ButtonNo = 0x04,
        ButtonNoToAll = 0x08,
        ButtonYes = 0x10,
        ButtonYesToAll = 0x20,
        ButtonContinue = 0x40,
        ButtonAbort = 0x80,
    }
}

namespace Weltador.Elredor.Windows.Forms
{
    public enum ElredorLinkLabelClickBehaviour
    {
        /// <summary>
        /// Values start at 1, so the default value 0 matches no defined member.
        /// </summary>
        RaiseLinkLabelClicked = 1,
        NavigateToUrl = 2
    }
    
    public delegate void ElredorLinkLabelNavigateEventHandler(object sender, ElredorLinkLabelNavigateEventArgs e);

    /// <summary>
    /// Serializable, so renaming or reordering members changes the stored data.
    /// </summary>
    [Serializable]
    internal enum ElredorLinkActivationType
    {
        Uri,
        EMail,
        CollapsibleSection,
        InPlaceExpansion,
        Comment,
        Inactive
    }

    [Serializable]
    internal enum ElredorLinkActiveState
    {
        Expanded,
        Collapsed,
        Inactive
    }
}
