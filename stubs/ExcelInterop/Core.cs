// Stand-in for Office core (Microsoft.Office.Core, office.dll): command bars, COM add-ins, document properties and
// the Mso enumerations that the Excel stand-in and its callers use. Office is a host program that can't be had here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Keeps command bars, controls, document properties, XML parts and COM add-ins as plain
    /// in-memory lists, with 1-based numeric indexers and lookup by name. Execute, RaiseOnUpdate
    /// and Register let tests do what the user or Office would.
    /// </summary>
    public enum MsoShapeType
    {
        msoShapeTypeMixed = -2, msoAutoShape = 1, msoCallout = 2, msoChart = 3, msoComment = 4, msoFreeform = 5, msoGroup = 6,
        msoEmbeddedOLEObject = 7, msoFormControl = 8, msoLine = 9, msoLinkedOLEObject = 10, msoLinkedPicture = 11, msoOLEControlObject = 12,
        msoPicture = 13, msoPlaceholder = 14, msoTextEffect = 15, msoMedia = 16, msoTextBox = 17, msoScriptAnchor = 18, msoTable = 19,
        msoCanvas = 20, msoDiagram = 21, msoInk = 22, msoInkComment = 23, msoSmartArt = 24, msoSlicer = 25, msoWebVideo = 26,
        msoContentApp = 27, msoGraphic = 28, msoLinkedGraphic = 29
    }
    public enum MsoChartElementType { msoElementDataLabelNone = 200, msoElementDataLabelShow = 201, msoElementDataLabelCenter = 202, msoElementDataLabelInsideEnd = 203, msoElementDataLabelInsideBase = 204, msoElementDataLabelOutSideEnd = 205 }
    public enum MsoTriState { msoTrue = -1, msoFalse = 0, msoCTrue = 1, msoTriStateMixed = -2, msoTriStateToggle = -3 }
    public enum MsoDocProperties { msoPropertyTypeNumber = 1, msoPropertyTypeBoolean = 2, msoPropertyTypeDate = 3, msoPropertyTypeString = 4, msoPropertyTypeFloat = 5 }
    public enum MsoAutoShapeType { msoShapeRectangle = 1, msoShapeRoundedRectangle = 5, msoShapeOval = 9 }
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }
    public enum MsoButtonStyle { msoButtonAutomatic = 0, msoButtonIcon = 1, msoButtonCaption = 2, msoButtonIconAndCaption = 3 }
    public enum RibbonControlSize { RibbonControlSizeRegular = 0, RibbonControlSizeLarge = 1 }

    public class DocumentProperty
    {
        internal DocumentProperties owner;
        public string Name { get; set; }
        public dynamic Value { get; set; }
        public MsoDocProperties Type { get; set; }
        public bool LinkToContent { get; set; }
        public void Delete() { owner.items.Remove(this); }
    }

    /// <summary>Custom (or built-in) properties of a workbook; read through Item, also by late binding.</summary>
    public class DocumentProperties : IEnumerable
    {
        internal readonly List<DocumentProperty> items = new List<DocumentProperty>();
        public int Count { get { return items.Count; } }
        public DocumentProperty Add(string Name, bool LinkToContent, object Type = null, object Value = null, object LinkSource = null)
        {
            if (items.Any(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase))) throw new ArgumentException("A property of that name already exists.");
            var p = new DocumentProperty { owner = this, Name = Name, LinkToContent = LinkToContent, Value = Value, Type = Type == null || Type is System.Reflection.Missing ? MsoDocProperties.msoPropertyTypeString : (MsoDocProperties)Convert.ToInt32(Type) };
            items.Add(p);
            return p;
        }
        // Indexer named Item, so late-bound callers find "Item" as Office serves it.
        
        public DocumentProperty this[object Index]
        {
            get
            {
                string n = Index as string;
                DocumentProperty p = n != null ? items.FirstOrDefault(x => string.Equals(x.Name, n, StringComparison.OrdinalIgnoreCase)) : items.ElementAtOrDefault(Convert.ToInt32(Index) - 1);
                if (p == null) throw new ArgumentException("Invalid procedure call or argument");
                return p;
            }
        }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    /// <summary>
    /// Delete does nothing here, so the part stays in its CustomXMLParts; in Office it removes the
    /// part.
    /// </summary>
    public class CustomXMLPart { public string XML { get; set; } public string Id { get; } = Guid.NewGuid().ToString("B"); public void Delete() { } }
    public class CustomXMLParts : IEnumerable
    {
        private readonly List<CustomXMLPart> items = new List<CustomXMLPart>();
        public int Count { get { return items.Count; } }
        public CustomXMLPart Add(string XML = "", object SchemaCollection = null) { var p = new CustomXMLPart { XML = XML }; items.Add(p); return p; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);
    public delegate void _CommandBarsEvents_OnUpdateEventHandler();

    public class CommandBarControl
    {
        internal CommandBarControls owner;
        public string Caption { get; set; }
        public string Tag { get; set; }
        public string TooltipText { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool BeginGroup { get; set; }
        public int Id { get; set; } = 1;
        public MsoControlType Type { get; protected set; }
        /// <summary>The command bar that holds the control (null inside a popup).</summary>
        public CommandBar Parent { get { return owner == null ? null : owner.parent; } }
        public void Delete(object Temporary = null) { owner.items.Remove(this); }
    }

    public class CommandBarButton : CommandBarControl
    {
        public CommandBarButton() { Type = MsoControlType.msoControlButton; }
        public int FaceId { get; set; }
        public MsoButtonStyle Style { get; set; }
        public stdole.IPictureDisp Picture { get; set; }
        public stdole.IPictureDisp Mask { get; set; }
        public event _CommandBarButtonEvents_ClickEventHandler Click;
        /// <summary>What Office does when the user picks the button.</summary>
        public bool Execute() { bool cancel = false; if (Click != null) Click(this, ref cancel); return cancel; }
    }

    public class CommandBarPopup : CommandBarControl
    {
        public CommandBarPopup() { Type = MsoControlType.msoControlPopup; }
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }

    public class CommandBarControls : IEnumerable
    {
        internal readonly List<CommandBarControl> items = new List<CommandBarControl>();
        internal CommandBar parent;
        public int Count { get { return items.Count; } }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public CommandBarControl this[object Index] { get { string n = Index as string; return n != null ? items.First(c => c.Caption == n) : items[Convert.ToInt32(Index) - 1]; } }
        public CommandBarControl Add(object Type = null, object Id = null, object Parameter = null, object Before = null, object Temporary = null)
        {
            CommandBarControl c = Type != null && !(Type is System.Reflection.Missing) && Convert.ToInt32(Type) == (int)MsoControlType.msoControlPopup ? (CommandBarControl)new CommandBarPopup() : new CommandBarButton();
            c.owner = this;
            int at = Before == null || Before is System.Reflection.Missing ? items.Count : Math.Min(items.Count, Convert.ToInt32(Before) - 1);
            items.Insert(at, c);
            return c;
        }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }

    public class CommandBar
    {
        public string Name { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; } = true;
        /// <summary>Position of the bar in the application's command bars (1-based).</summary>
        public int Id { get; internal set; }
        public CommandBarControls Controls { get; }
        public CommandBar() { Controls = new CommandBarControls { parent = this }; }
        /// <summary>
        /// Only Tag and Id are matched, and only the bar's top-level controls are searched. Type,
        /// Visible and Recursive are ignored, unlike Office, where Recursive also searches inside
        /// popups.
        /// </summary>
        public CommandBarControl FindControl(object Type = null, object Id = null, object Tag = null, object Visible = null, object Recursive = null)
        {
            return Controls.items.FirstOrDefault(c => (Tag == null || Tag is System.Reflection.Missing || c.Tag == Convert.ToString(Tag)) && (Id == null || Id is System.Reflection.Missing || c.Id == Convert.ToInt32(Id)));
        }
        /// <summary>
        /// Reset removes every control here, custom ones included; in Office it restores the bar's
        /// built-in controls.
        /// </summary>
        public void Reset() { Controls.items.Clear(); }
    }

    /// <summary>Command bars (context menus) of the application; created on first use by name.</summary>
    public class CommandBars : IEnumerable
    {
        private readonly List<CommandBar> items = new List<CommandBar>();
        public int Count { get { return items.Count; } }
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public CommandBar this[object Index]
        {
            get
            {
                string n = Index as string;
                if (n == null) return items[Convert.ToInt32(Index) - 1];
                CommandBar b = items.FirstOrDefault(x => x.Name == n);
                // An unknown name makes and adds a new bar here, whereas in Office an unknown name
                // raises an error.
                if (b == null) { b = new CommandBar { Name = n, Id = items.Count + 1 }; items.Add(b); }
                return b;
            }
        }
        public event _CommandBarsEvents_OnUpdateEventHandler OnUpdate;
        /// <summary>What Office does when the selection or the menus change.</summary>
        public void RaiseOnUpdate() { if (OnUpdate != null) OnUpdate(); }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class COMAddIn
    {
        public string ProgId { get; set; }
        public string Description { get; set; }
        public string Guid { get; set; }
        public bool Connect { get; set; }
        public object Object { get; set; }
    }

    public class COMAddIns : IEnumerable
    {
        internal readonly List<COMAddIn> items = new List<COMAddIn>();
        public int Count { get { return items.Count; } }
        public COMAddIn Item(ref object Index) { string n = Index as string; object i = Index; return n != null ? items.First(a => a.ProgId == n) : items[Convert.ToInt32(i) - 1]; }
        /// <summary>Registers an add-in, as installing one into Office does.</summary>
        public COMAddIn Register(string progId, object addInObject) { var a = new COMAddIn { ProgId = progId, Object = addInObject, Connect = addInObject != null }; items.Add(a); return a; }
        /// <summary>
        /// Update does nothing here; in Office it refreshes the collection from the add-ins listed
        /// in the Windows registry.
        /// </summary>
        public void Update() { }
        public IEnumerator GetEnumerator() { return items.ToList().GetEnumerator(); }
    }
}
