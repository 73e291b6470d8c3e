// Stand-in for the Office add-in runtime's ribbon model (Microsoft.Office.Tools.Ribbon): the host program (Office) draws
// the ribbon from these objects and raises their events; here they are plain objects whose events a host window raises.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonControlEventArgs : EventArgs
    {
        public RibbonControlEventArgs(RibbonControl control) { Control = control; }
        public RibbonControl Control { get; private set; }
    }
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public class RibbonUIEventArgs : EventArgs
    {
        public RibbonUIEventArgs(RibbonUI ui) { RibbonUI = ui; }
        public RibbonUI RibbonUI { get; private set; }
    }
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    /// <summary>What Office hands the ribbon to activate tabs and redraw.</summary>
    public class RibbonUI
    {
        public string ActiveTab { get; private set; }
        /// <summary>
        /// Only records the id, so the tab shown does not change; in Office, ActivateTab brings
        /// that tab to the front.
        /// </summary>
        public void ActivateTab(string controlId) { ActiveTab = controlId; }
        /// <summary>
        /// Does nothing here; in Office, Invalidate makes Office query the ribbon's controls again
        /// and redraw them.
        /// </summary>
        public void Invalidate() { }
    }

    public class RibbonComponent : Component
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public RibbonComponent Parent { get; internal set; }
    }

    public class RibbonControl : RibbonComponent
    {
        public string Label { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public string KeyTip { get; set; }
        public Image Image { get; set; }
        public string OfficeImageId { get; set; }
        public bool ShowImage { get; set; }
        public bool ShowLabel { get; set; } = true;
        public RibbonControlSize ControlSize { get; set; }
        public string Description { get; set; }
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonControlCollection<T> : List<T> where T : RibbonComponent
    {
        private readonly RibbonComponent owner;
        internal RibbonControlCollection(RibbonComponent owner) { this.owner = owner; }
        public new void Add(T item) { item.Parent = owner; base.Add(item); }
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;
        /// <summary>Raises Click as Office does when the user clicks the control.</summary>
        public void PerformClick() { Click?.Invoke(this, new RibbonControlEventArgs(this)); }
    }
    public class RibbonToggleButton : RibbonControl
    {
        public bool Checked { get; set; }
        public event RibbonControlEventHandler Click;
        public void PerformClick() { Checked = !Checked; Click?.Invoke(this, new RibbonControlEventArgs(this)); }
    }
    public class RibbonCheckBox : RibbonControl
    {
        public bool Checked { get; set; }
        public event RibbonControlEventHandler Click;
        public void PerformClick() { Checked = !Checked; Click?.Invoke(this, new RibbonControlEventArgs(this)); }
    }
    public class RibbonSeparator : RibbonControl { }
    public class RibbonMenu : RibbonControl
    {
        public RibbonMenu() { Items = new RibbonControlCollection<RibbonControl>(this); }
        public bool Dynamic { get; set; }
        public RibbonControlCollection<RibbonControl> Items { get; private set; }
        public RibbonMenuItemSize ItemSize { get; set; }
    }
    public enum RibbonMenuItemSize { Normal, Large }
    public class RibbonSplitButton : RibbonButton
    {
        public RibbonSplitButton() { Items = new RibbonControlCollection<RibbonControl>(this); }
        public RibbonControlCollection<RibbonControl> Items { get; private set; }
        public RibbonSplitButtonType ButtonType { get; set; }
    }
    public enum RibbonSplitButtonType { Button, ToggleButton }
    public class RibbonDropDownItem : RibbonComponent
    {
        public string Label { get; set; }
        public Image Image { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
    }
    public class RibbonComboBox : RibbonControl
    {
        public RibbonComboBox() { Items = new RibbonControlCollection<RibbonDropDownItem>(this); }
        public RibbonControlCollection<RibbonDropDownItem> Items { get; private set; }
        private string text;
        public string Text { get { return text; } set { if (text == value) return; text = value; TextChanged?.Invoke(this, new RibbonControlEventArgs(this)); } }
        public event RibbonControlEventHandler TextChanged;
    }
    public class RibbonDialogLauncher : RibbonComponent
    {
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public Image Image { get; set; }
    }
    public class RibbonGroup : RibbonControl
    {
        public RibbonGroup() { Items = new RibbonControlCollection<RibbonControl>(this); }
        public RibbonControlCollection<RibbonControl> Items { get; private set; }
        public RibbonDialogLauncher DialogLauncher { get; set; }
        public event RibbonControlEventHandler DialogLauncherClick;
        public void PerformDialogLauncherClick() { DialogLauncherClick?.Invoke(this, new RibbonControlEventArgs(this)); }
    }
    public class RibbonTab : RibbonControl
    {
        public RibbonTab() { Groups = new RibbonControlCollection<RibbonGroup>(this); }
        public RibbonControlCollection<RibbonGroup> Groups { get; private set; }
        public string ControlId { get; set; }
    }

    /// <summary>Creates ribbon controls and remembers the ribbons built with it.</summary>
    public class RibbonFactory
    {
        internal readonly List<RibbonBase> ribbons = new List<RibbonBase>();
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonToggleButton CreateRibbonToggleButton() { return new RibbonToggleButton(); }
        public RibbonCheckBox CreateRibbonCheckBox() { return new RibbonCheckBox(); }
        public RibbonSplitButton CreateRibbonSplitButton() { return new RibbonSplitButton(); }
        public RibbonMenu CreateRibbonMenu() { return new RibbonMenu(); }
        public RibbonComboBox CreateRibbonComboBox() { return new RibbonComboBox(); }
        public RibbonSeparator CreateRibbonSeparator() { return new RibbonSeparator(); }
        public RibbonDropDownItem CreateRibbonDropDownItem() { return new RibbonDropDownItem(); }
        public RibbonDialogLauncher CreateRibbonDialogLauncher() { return new RibbonDialogLauncher(); }
    }

    public class RibbonBase : Component
    {
        public RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            Tabs = new RibbonControlCollection<RibbonTab>(null);
            factory.ribbons.Add(this);
        }
        public RibbonFactory Factory { get; private set; }
        public RibbonControlCollection<RibbonTab> Tabs { get; private set; }
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public RibbonUI RibbonUI { get; private set; }
        public event RibbonUIEventHandler Load;
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
        /// <summary>Office loads the ribbon: hands it its RibbonUI and raises Load.</summary>
        public void PerformLoad()
        {
            RibbonUI = new RibbonUI();
            Load?.Invoke(this, new RibbonUIEventArgs(RibbonUI));
        }
    }

    public class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;
        public RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        public T GetRibbon<T>() where T : RibbonBase { return factory.ribbons.OfType<T>().FirstOrDefault(); }
    }
}
