/*
 * Provides the shared, non-generic base for reference-box controls that look up a referenced
 * record through a list-of-values (LOV) service. The named list command is resolved by reflection
 * to a method on an interface of the activity handler, and the type of that method's first
 * parameter is instantiated as a query condition. The condition is prefilled from qualifiers in
 * the bound parent row, then filled from the typed text according to SearchString. FindExplorer or
 * LovInit must locate the explorer form before LovInit can pick an LOV provider, and the LOV
 * helper methods assume that provider exists. The class also keeps display fonts and colours, the
 * read-only/updatable state, binding-change hooks and the connected-label lookup.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.Data;
using Weltador.Elredor.Explorer.Interfaces;
using Weltador.Elredor.Windows.Forms.Interfaces;

namespace Weltador.Elredor.Windows.Forms
{
    /// <summary>
    /// Non generic base control for ElredorReferenceBox and ElredorReferenceCollectionBox.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class ElredorReferenceBoxBase : Control, 
        ISupportInitialize, 
        IElredorUpdatable, 
        IElredorControlBindingChanges, 
        IElredorFrameworkControl, 
        IElredorLabelConnectedControl
    {
        /// <summary>
        /// Taken from ActivityDataAdapter whenever the adapter is set, but it can also be assigned
        /// on its own; GetMethodInfoFromActivityHandler searches the interfaces of this object for
        /// the list method.
        /// </summary>
        private ElredorActivityHandlerBase activityHandler;
        private ElredorActivityDataAdapter activityDataAdapter;
        private IElredorLOVManagerService lovManager;
        /// <summary>
        /// Set by FindExplorer (also called from LovInit and OnCreateControl); it stays null while
        /// the control has no form, or when no explorer form is found in the form's owner chain.
        /// </summary>
        private IElredorExplorerForm explorer;
        private ElredorDataColumn refColumn;
        /// <summary>
        /// Null until LovInit succeeds, and reset to null by the ListCommand setter, so LovInit has
        /// to run again after the list command changes.
        /// </summary>
        private IElredorLOVService lovProvider;
        private bool alwaysUseStandardLOV = false;
        /// <summary>
        /// True between BeginInit and EndInit; ComponentInitializing exposes it to derived classes.
        /// </summary>
        private bool bInitializeComponent;
        private bool readOnly = false;
        private string formatString = null;
        private string listCommand = null;
        private string searchString = null;

        /// <summary>
        /// Indicates whether the component is initializing. EndInit sets the value of this property to <see langword="false"/>.
        /// </summary>
        protected virtual bool ComponentInitializing
        {
            get
            {
                // Designer-generated code brackets property assignments with BeginInit/EndInit, so
                // this lets derived classes hold off work until every property has been set.
                return bInitializeComponent;
            }
        }

        /// <summary>
        /// Assigned by both FindExplorer and LovInit from the explorer's service registry; derived
        /// classes may replace it.
        /// </summary>
        protected IElredorLOVManagerService LovManager
        {
            get { return lovManager; }
            set { lovManager = value; }
        }

        /// <summary>
        /// There is no setter, so the value changes only through FindExplorer.
        /// </summary>
        protected IElredorExplorerForm Explorer
        {
            get { return explorer; }
        }

        /// <summary>
        /// LovInit rebuilds it on each call and fills ContainedRecordMeta from the list method's
        /// condition columns, so configured LOV services can be matched against it.
        /// </summary>
        protected ElredorDataColumn RefColumn
        {
            get { return refColumn; }
            set { refColumn = value; }
        }

        protected IElredorLOVService LovProvider
        {
            // Callers such as OnModifyLovCondition dereference this value, so they rely on LovInit
            // having returned true first.
            get
            {
                return lovProvider;
            }
        }

        /// <summary>
        /// Activity data adapter used for server calls ({get; set;})
        /// </summary>
        [DefaultValue(null)]
        [Description("Activity data adapter used for server calls")]
        public virtual ElredorActivityDataAdapter ActivityDataAdapter
        {
            get { return activityDataAdapter; }
            set {
                // Setting the adapter also replaces ActivityHandler with the adapter's handler, or
                // with null when the adapter is cleared, which overwrites any handler assigned
                // directly before.
                activityDataAdapter = value;
                if (activityDataAdapter != null)
                {
                    ActivityHandler = activityDataAdapter.ActivityHandler;
                }
                else
                {
                    ActivityHandler = null;
                }
            }
        }

        /// <summary>
        /// Activity data handler to be used by the control {get; set;}
        /// </summary>
        [Browsable(true)]
        [DefaultValue(null)]
        public virtual ElredorActivityHandlerBase ActivityHandler
        {
            get { return activityHandler; }
            set { activityHandler = value; }
        }

        /// <summary>
        /// Do validation in background
        /// </summary>
        [Description("Do validation in background")]
        [DefaultValue(false)]        
        public virtual bool BackgroundValidation
        {
            get { return backgroundValidation; }
            set { backgroundValidation = value; }
        }
        private bool backgroundValidation = false;

        /// <summary>
        /// Determines if standard LOV dialog is enforced or system may select a custom LOV.
        /// </summary>
        [Description("Standard LOV dialog is enforced (true) or system may select a custom LOV (false)")]
        [DefaultValue(false)]
        public virtual bool AlwaysUseStandardLOV
        {
            get { return alwaysUseStandardLOV; }
            set { alwaysUseStandardLOV = value; }
        }

        /// <summary>
        /// The cache type for the queried records. Usually you want to use Session cache as users will like to search
        /// anywhere.
        /// </summary>
        [Description("Cache type for queried records")]
        [DefaultValue(typeof(ElredorCacheType), "Session")]
        public virtual ElredorCacheType Cached
        {
            get { return cached; }
            set { cached = value; }
        }
        /// <summary>
        /// Starts as Session so that it matches the DefaultValue attribute and the designer does
        /// not serialize it.
        /// </summary>
        private ElredorCacheType cached = ElredorCacheType.Session;

        /// <summary>
        /// text to be shown in the link label
        /// </summary>
        [Category("Appearance"), 
        Description("text to be shown in the link label"), 
        DefaultValue(null)]
        public virtual string Caption
        {
            get { return ""; }
            set { }
        }

        /// <summary>
        /// do an exact match query on lost focus
        /// </summary>
        [DefaultValue(true)]
        [Description("do an exact match query on lost focus")]
        public bool DoExactMatchOnValidating
        {
            get { return doExactMatchOnValidating; }
            set { doExactMatchOnValidating = value; }
        }

        /// <summary>
        /// Font used when typing normal text
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(System.Drawing.Font), "Tahoma, 8.25pt")]
        [Description("Font used when typing normal text")]
        public override System.Drawing.Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        /// <summary>
        /// Color of the font used
        /// </summary>
        [Description("Color of the font used")]
        [DefaultValue(typeof(System.Drawing.Color), defaultFontColor)]
        [Category("Appearance")]
        public System.Drawing.Color FontColor
        {
            get { return fontColor; }
            set { fontColor = value; }
        }

        /// <summary>
        /// shown strings are formatted according to this pattern
        /// </summary>
        [Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorReferenceBoxFormatStringEditor, Weltador.Elredor.Windows.Forms.CommonControls.Design", typeof(UITypeEditor)),
         Description("shown strings are formatted according to this pattern"),
         DefaultValue(null)]
        public virtual string FormatString
        {
            get { return formatString; }
            set {
                // SearchString is copied from the format string only while it is still empty. With
                // a format of "<%ID%> <%NAME%>" and no search string, both hold that text, and
                // later format changes leave the search string alone.
                formatString = value;
                if (Weltador.Elredor.ElredorString.IsEmpty(SearchString))
                    SearchString = value;
            }
        }

        /// <summary>
        /// Font used to display invalid text
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(System.Drawing.Font), defaultInvalidFont)]
        [Description("Font used to display invalid text")]
        public System.Drawing.Font InvalidFont
        {
            get { return invalidFont; }
            set { invalidFont = value; }
        }

        /// <summary>
        /// Font color used to display invalid text
        /// </summary>
        [Description("Font color used to display invalid text")]
        [DefaultValue(typeof(System.Drawing.Color), defaultInvalidFontColor)]
        [Category("Appearance")]
        public System.Drawing.Color InvalidFontColor
        {
            get { return invalidFontColor; }
            set { invalidFontColor = value; }
        }

        /// <summary>
        /// CompositeMethodName {get; set;}
        /// </summary>
        [Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorReferenceBoxMethodSelectEditor, Weltador.Elredor.Windows.Forms.CommonControls.Design", typeof(UITypeEditor)),
        DefaultValue(null)]
        public virtual string ListCommand
        {
            get { return listCommand; }
            // Clearing the provider makes LovInit choose it again for the new command, because a
            // configured LOV service is matched on columns taken from that command.
            set { listCommand = value; lovProvider = null; }
        }

        /// <summary>
        /// Return the column list of referent
        /// </summary>
        [Browsable(false)]
        public virtual ElredorDataColumnCollection ReferentColumns
        {
            get
            {
                // Each read resolves the list method by reflection and builds a fresh condition
                // row, so it throws ElredorSystemException when ListCommand or ActivityHandler is
                // not usable.
                return ColumnsFromListMethod();
            }
        }

        /// <summary>
        /// Maximum number of rows that is shown in the LOV dialog
        /// </summary>
        [Description("Maximum number of rows shown in the LOV dialog")]
        [DefaultValue(defaultMaxRows)]
        public int MaxRows
        {
            get
            {
                return maxRows;
            }
            set
            {
                // Rejects zero and negative row limits, so the property stays at 1 or above and
                // keeps its default of 100 until set.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException("MaxRows", value, "value should be greater than zero");
                }
                maxRows = value;
            }
        }

        [DefaultValue(false)]
        [RefreshProperties(RefreshProperties.All)]
        [Description("Indicates whether text in the ElredorReferenceBox/ElredorReferenceCollectionBox is read-only.")]
        [Category("Behavior")]
        public virtual bool ReadOnly
        {
            get
            {
                return readOnly;
            }

            set
            {
                readOnly = value;
                // The event is raised on every assignment, including one that does not change the
                // value; Updatable avoids that by comparing first.
                OnReadOnlyChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Columns searched on Ctrl+K validations
        /// </summary>
        [DefaultValue(null)]
        [Description("Columns searched on Ctrl+K validations")]
        [Editor("Weltador.Elredor.Windows.Forms.CommonControls.Design.ElredorReferenceBoxSearchStringEditor, Weltador.Elredor.Windows.Forms.CommonControls.Design", typeof(UITypeEditor))]
        public virtual string SearchString
        {
            get
            {
                return searchString;
            }
            set
            {
                searchString = value;
            }
        }

        /// <summary>
        /// Font used to display validated text
        /// </summary>
        [Description("Font used to display validated text")]
        [DefaultValue(typeof(System.Drawing.Font), "Tahoma, 8.25pt, style=Underline")]
        [Category("Appearance")]
        public System.Drawing.Font ValidFont
        {
            get
            {
                return validFont;
            }
            set
            {
                validFont = value;
            }
        }
        
        /// <summary>
        /// Font color used to display validated text
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), defaultValidFontColor)]
        [Description("Font color used to display validated text")]
        [Category("Appearance")]
        public virtual System.Drawing.Color ValidFontColor
        {
            get
            {
                return validFontColor;
            }
            set
            {
                validFontColor = value;
            }
        }

        [DefaultValue(true)]
        [Description("Ignore case when searching.")]
        [Category]
        public bool IgnoreCase
        { 
            get { return ignoreCase; }
            set { ignoreCase = value; }
        }

        public override System.Drawing.Color BackColor
        {
            get
            {
                // Returns the stored colour only when it differs from the system window colour. An
                // unset or Window-coloured background therefore reads as SystemColors.Window,
                // which follows later theme changes.
                if (ShouldSerializeBackColor())
                {
                    return base.BackColor;
                }
                return SystemColors.Window;
            }
            set
            {
                base.BackColor = value;
            }
        }

        /// <summary>
        /// Hides Control.DefaultBackColor so that code reading the default through this type gets
        /// the window colour that the BackColor getter falls back to.
        /// </summary>
        public static new System.Drawing.Color DefaultBackColor
        {
            get { return SystemColors.Window; }
        }

        public override System.Drawing.Color ForeColor
        {
            get
            {
                // Works like the BackColor getter, with SystemColors.WindowText as the fallback.
                if (ShouldSerializeForeColor())
                {
                    return base.ForeColor;
                }
                return SystemColors.WindowText;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        public static new System.Drawing.Color DefaultForeColor
        {
            get { return SystemColors.WindowText; }
        }
        
        /// <summary>
        /// Starts at the same constant that the MaxRows DefaultValue attribute names, so an
        /// unchanged value is not serialized.
        /// </summary>
        private int maxRows = defaultMaxRows;
        private const int defaultMaxRows = 100;
        private bool doExactMatchOnValidating = true;

        /// <summary>
        /// Static initializers convert the invariant-culture default strings once, using the same
        /// converters the designer uses for the DefaultValue text. Each new instance then starts
        /// with values equal to those attribute defaults, sharing one converted Font and Color per
        /// default. The const strings are compile-time constants, so declaring them after this line
        /// does not change the result.
        /// </summary>
        private static System.Drawing.Font defaultValidFontConverted = (System.Drawing.Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFrom(null, CultureInfo.InvariantCulture, defaultValidFont);
        private static System.Drawing.Color defaultValidFontColorConverted = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFrom(null, CultureInfo.InvariantCulture, defaultValidFontColor);
        private const string defaultValidFont = "Tahoma, 8.25pt, style=Underline";
        private const string defaultValidFontColor = "0,0,0";

        private static System.Drawing.Font defaultInvalidFontConv = (System.Drawing.Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFrom(null, CultureInfo.InvariantCulture, defaultInvalidFont);
        private static System.Drawing.Color defaultInvalidFontColorConv = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFrom(null, CultureInfo.InvariantCulture, defaultInvalidFontColor);
        private const string defaultInvalidFont = "Tahoma, 8.25pt, style=Underline";
        /// <summary>
        /// Parsed by the colour converter as red, green and blue components, which gives red text
        /// for invalid input.
        /// </summary>
        private const string defaultInvalidFontColor = "255,0,0";

        private static System.Drawing.Color defaultFontColorConv = (Color)TypeDescriptor.GetConverter(typeof(Color)).ConvertFrom(null, CultureInfo.InvariantCulture, defaultFontColor);
        private const string defaultFont = "Tahoma, 8.25pt";
        private const string defaultFontColor = "0,0,0";

        private bool ignoreCase = true;
        /// <summary>
        /// Instance initializers run after the static ones above, so these fields receive the
        /// already converted defaults.
        /// </summary>
        private Font validFont = defaultValidFontConverted;
        private Color validFontColor = defaultValidFontColorConverted;
        private Font invalidFont = defaultInvalidFontConv;
        private Color invalidFontColor = defaultInvalidFontColorConv;
        private Color fontColor = defaultFontColorConv;

        private System.ComponentModel.Container components = null;

        #region IElredorReferenceBox Implementation
        /// <summary>
        /// Raised by OnModifyLovCondition and OnModifyLovClientSearch so handlers can change the
        /// query or the client search before they reach the LOV provider.
        /// </summary>
        public event ElredorLovConditionEventHandler ModifyLovCondition;
        public event ElredorLovClientSearchEventHandler ModifyLovClientSearch;
        public event EventHandler LovReferentChanged;
        /// <summary>
        /// OnReferentChanged raises this event before ReferentChanged, so framework listeners see
        /// the change first.
        /// </summary>
        public event EventHandler FwReferentChanged;
        public event EventHandler ReferentChanged;
        #endregion

        /// <summary>
        /// Occurs when the read-only property of the control has changed.
        /// </summary>
        public event EventHandler ReadOnlyChanged;

        #region Construction, destruction

        protected ElredorReferenceBoxBase()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is never assigned in the code shown and remains null, so this branch
                // runs only if a derived or designer-generated part creates it.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Public methods

        public virtual void Clear()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ResetBackColor()
        {
            // Writing the window colour into the base property makes ShouldSerializeBackColor
            // return false, so the value is again treated as the default.
            base.BackColor = SystemColors.Window;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ResetForeColor()
        {
            base.ForeColor = SystemColors.WindowText;
        }

        #endregion

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual bool ShouldSerializeBackColor()
        {
            // An empty colour, or one equal to SystemColors.Window, counts as not set; the
            // BackColor getter relies on this to decide whether to return the system colour.
            return !base.BackColor.IsEmpty && base.BackColor != SystemColors.Window;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal virtual bool ShouldSerializeForeColor()
        {
            // Mirrors ShouldSerializeBackColor for the foreground, with SystemColors.WindowText as
            // the default.
            return !base.ForeColor.IsEmpty && base.ForeColor != SystemColors.WindowText;
        }

        #region Protected methods

        /// <summary>
        /// Initialize LovProvider and SelectFields base list
        /// </summary>
        /// <returns>true on success</returns>
        protected bool LovInit()
        {
            // FindExplorer can leave Explorer null when no explorer form is found in the owner
            // chain, and initialization then fails.
            if (Explorer == null)
            {
                FindExplorer();
            }
            if (Explorer == null)
            {
                return false;
            }

            // initialization
            LovManager = Explorer.Explorer.Services.GetServiceProvider<IElredorLOVManagerService>();
            // A new column replaces the previous one, so metadata from an earlier list command
            // does not remain.
            RefColumn = null;
            RefColumn = new ElredorDataColumn();
            // Throws ElredorSystemException when ListCommand is empty, badly formed or not found
            // on the handler. In that case LovInit does not return false, and lovProvider keeps
            // its earlier value.
            MethodInfo mi = GetMethodInfoFromActivityHandler(ListCommand, ActivityHandler);
            // CreateCondition also copies qualifier values from the bound parent row, but only the
            // column collection is kept here, as metadata used to look up a configured LOV.
            RefColumn.ContainedRecordMeta = CreateCondition(mi).Columns;
            if (alwaysUseStandardLOV)
            {
                // AlwaysUseStandardLOV skips the configured-service lookup completely; otherwise
                // the manager chooses a service from the reference column metadata built above.
                lovProvider = LovManager.GetStandardLOVProvider();
            }
            else
            {
                lovProvider = LovManager.FindConfiguredLOVService(RefColumn);
            }
            // The provider is told which list command to run; this has to follow the provider
            // assignment above, which replaced any earlier provider object.
            LovProvider.ListCommand = ListCommand;
            return true;
        }


        /// <summary>
        /// Creates a new condition object for querying.
        /// </summary>
        /// <param name="mi">The method Info</param>
        /// <returns>The condition</returns>
        protected virtual ElredorDataRow CreateCondition(MethodInfo mi)
        {
            // The first parameter of the list method must be a ElredorDataRow subtype with a public
            // parameterless constructor. Otherwise GetConstructor returns null and Invoke throws.
            ElredorDataRow condition = (ElredorDataRow)mi.GetParameters()[0].ParameterType.GetConstructor(Type.EmptyTypes).Invoke(new object[] { });
            // Values from the bound parent row are applied to each new condition, so every query
            // built from it keeps the parent's qualifier restrictions.
            return GetReferentQualifiers(condition);
        }


        /// <summary>
        /// returns a collection that contains the columnNames that should be used to search
        /// </summary>
        protected StringCollection GetConditionColumns(ElredorDataRow condition, int inputWordCount, ref bool noMatchingSearchStringsSpecifed)
        {
            StringCollection conditionColumns = null;

            // With no search string, the condition's primary-key column names are used in key
            // order. If there is no key, the first column is used, so the collection returned is
            // never empty in this branch.
            if (ElredorString.IsEmpty(SearchString))
            {
                conditionColumns = new StringCollection();
                foreach (ElredorDataColumn col in condition.Columns.PrimaryKey)
                {
                    conditionColumns.Add(col.Name);
                }
                // SearchString must not be empty so there is no search conditions left.. then just add first comumn
                if (conditionColumns.Count == 0)
                {
                    conditionColumns.Add(condition.Columns[0].Name);
                }
            }
            else
            {
                // With a search string, the columns come from the comma-separated variant whose
                // column count equals the number of typed words; noMatchingSearchStringsSpecifed
                // is set when no variant has that count.
                conditionColumns = ExtractFromFormattedString(SearchString, inputWordCount, ref noMatchingSearchStringsSpecifed);
            }
            return conditionColumns;
        }

        /// <summary>
        /// Builds the query condition for a typed display text: the words of the text go, in order, to
        /// the columns that GetConditionColumns picks (each as "word%"). When no search string has as
        /// many columns as there are words, the whole text is searched in each single column instead.
        /// </summary>
        protected ElredorDataRow BuildCondition(MethodInfo mi, string displayName, bool showLovDialog)
        {
            ElredorDataRow condition = CreateCondition(mi);
            // Null or whitespace-only text returns a condition that holds only the parent
            // qualifiers, so a later query is not narrowed by typed text.
            string text = displayName == null ? string.Empty : displayName.Trim();
            if (text.Length == 0)
                return condition;

            // Runs of spaces give no empty words: "ab  cd" becomes ["ab", "cd"].
            string[] words = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            bool noMatchingSearchStrings = false;
            StringCollection columns = GetConditionColumns(condition, words.Length, ref noMatchingSearchStrings);
            // When the counts match, each word goes to its own column and the conditions are
            // combined with And. For example, "ab cd" with columns ID, NAME gives ID like "ab%"
            // And NAME like "cd%". Otherwise each column is tested against "ab cd%" with Or.
            // Because words[i] is read only when the counts are equal, the index stays in range.
            bool wholeText = noMatchingSearchStrings || columns.Count != words.Length;
            for (int i = 0; i < columns.Count; i++)
            {
                // Column names from the search string that the condition row does not have are
                // skipped rather than raising an error.
                if (condition.Columns[columns[i]] == null)
                    continue;
                string value = wholeText ? text : words[i];
                // The trailing "%" makes each match a prefix match, and the operator ignores
                // letter case.
                condition.AddCondition(condition.Columns[columns[i]].CreateCondition(ElredorConditionOperatorType.LikeIgnoreCase, value + "%"),
                   wholeText ? ElredorConditionCategoryType.Or : ElredorConditionCategoryType.And);
            }
            return condition;
        }


        /// <summary>
        /// returns the methodinfo instance of <paramref name="compositeMethodName"/> in <paramref name="activityHandler"/>
        /// </summary>
        /// <returns>MethodInfo instance</returns>
        protected MethodInfo GetMethodInfoFromActivityHandler(string compositeMethodName, ElredorActivityHandlerBase activityHandler)
        {
            // An empty name is not looked up and falls through to the exception at the end of the
            // method.
            if (!ElredorString.IsEmpty(compositeMethodName))
            {
                string methodName = string.Empty;
                string interfaceName = string.Empty;
                SplitToInterfaceAndMethod(compositeMethodName, out interfaceName, out methodName);
                // The interface name is matched without regard to case, but the method name below
                // has to match exactly. A null handler fails here with NullReferenceException.
                Type type = activityHandler.GetType().GetInterface(interfaceName, true);

                if (type != null)
                {
                    MethodInfo[] mi = type.GetMethods();
                    for (int i = 0; i < mi.Length; i++)
                    {
                        if (mi[i].Name == methodName)
                        {

                            ParameterInfo[] pi = mi[i].GetParameters();
                            // Only an overload with exactly two parameters, the first derived from
                            // ElredorDataRow, is accepted. Other overloads with the same name are
                            // skipped.
                            if (pi.Length == 2 && pi[0].ParameterType.IsSubclassOf(typeof(ElredorDataRow)))
                            {
                                // The first matching overload in reflection order is returned; the
                                // method throws ElredorSystemException instead of returning null,
                                // so callers do not check for null.
                                return mi[i];
                            }
                        }
                    }
                }
            }

            throw new ElredorSystemException("Unable to locate method " + compositeMethodName + " in activity handler " + activityHandler.ToString());
        }


        /// <summary>
        /// returns columns from the method specified by ListCondition.
        /// </summary>
        protected virtual ElredorDataColumnCollection ColumnsFromListMethod()
        {
            // Rebuilds the condition on each call, including the parent-qualifier copy, even
            // though only its columns are returned.
            MethodInfo mi = GetMethodInfoFromActivityHandler(ListCommand, ActivityHandler);
            ElredorDataRow condition = CreateCondition(mi);
            return condition.Columns;
        }

        /// <summary>
        /// splits <paramref name="compositeMethodName"/> into <paramref name="interfaceName"/> and <paramref name="methodName"/>
        /// </summary>
        /// <param name="compositeMethodName">interface and method like: Library_Item.IsbnListType</param>
        /// <param name="interfaceName">interface that is identified</param>
        /// <param name="methodName">method that is identified</param>
        protected void SplitToInterfaceAndMethod(string compositeMethodName, out string interfaceName, out string methodName)
        {
            // "Library_Item.IsbnListType" gives interface "Library_Item" and method
            // "IsbnListType". "A.B.C", "Name" and ".Method" throw ElredorSystemException. The out
            // parameters are set to empty strings before any throw, as the compiler requires.
            string[] values = compositeMethodName.Trim().Split('.');
            interfaceName = "";
            methodName = "";
            if (values.Length != 2)
            {
                throw new ElredorSystemException("methodName has invalid format. The correct format is <INTERFACE>.<METHOD>");
            }
            if (ElredorString.IsEmpty(values[0]))
            {
                throw new ElredorSystemException("Missing interface name in methodName. The correct format is <INTERFACE>.<METHOD>");
            }
            if (ElredorString.IsEmpty(values[1]))
            {
                throw new ElredorSystemException("Missing method name in methodName. The correct format is <INTERFACE>.<METHOD>");
            }

            interfaceName = values[0];
            methodName = values[1];
        }

        protected virtual void OnModifyLovCondition(ElredorDataRow condition)
        {
            if (ModifyLovCondition != null)
            {
                ModifyLovCondition(this, new ElredorLovConditionEventArgs(condition));
            }
            // The provider is told to take the condition after every handler has run, so handler
            // changes are included; a null LovProvider at this point throws.
            LovProvider.SetCondition();
        }


        protected virtual void OnModifyLovClientSearch(ElredorClientSearch clientsearch)
        {
            if (ModifyLovClientSearch != null)
            {
                ModifyLovClientSearch(this, new ElredorLovClientSearchEventArgs(clientsearch));
            }
            // The client search is passed on only to providers that implement the extended
            // IElredorLOVService2 interface; other providers never receive it.
            if (LovProvider is IElredorLOVService2)
            {
                ((IElredorLOVService2)LovProvider).SetClientSearch(clientsearch);
            }
        }


        protected virtual void OnLovReferentChanged()
        {
            if (LovReferentChanged != null)
            {
                // Each call creates new EventArgs, and nothing is raised when there are no
                // subscribers.
                LovReferentChanged(this, new EventArgs());
            }
        }


        protected virtual void OnReferentChanged()
        {
            if (FwReferentChanged != null)
            {
                FwReferentChanged(this, new EventArgs());
            }
            if (ReferentChanged != null)
            {
                ReferentChanged(this, new EventArgs());
            }
        }


        /// <summary>
        /// Checks if all the columns specified in the format string are null(empty)
        /// </summary>
        /// <returns>true of all the empty ,else false</returns>
        protected bool AllFormatStringColumnsNull(ElredorDataRow referentRow, string formatString)
        {
            if (referentRow == null)
            {
                // Both arguments are checked before parsing, so a null row or empty format fails
                // with an argument exception rather than a later null reference.
                throw new ArgumentNullException("referentRow");
            }
            if (ElredorString.IsEmpty(formatString))
            {
                throw new ArgumentException("parameter cannot be empty", "formatString");
            }
            // The format string is split on its "<%" and "%>" markers to get the names that are
            // checked against the row.
            StringCollection formattingColumns = ElredorString.Split(formatString, "<%", "%>");
            bool allEmpty = true;

            for (int i = 0; i < formattingColumns.Count; i++)
            {
                // Names that are not columns of the row are ignored. The first column whose value
                // is not empty ends the loop with false, so a format that names no existing
                // columns returns true.
                if (referentRow.Columns[formattingColumns[i]] != null
                    && referentRow.Columns[formattingColumns[i]].GetValue(referentRow).ToString().Length > 0)
                {
                    allEmpty = false;
                    break;
                }
            }
            return allEmpty;
        }


        /// <summary>
        /// Empty hooks for derived controls, reached through the explicit
        /// IElredorControlBindingChanges members once the binding has been checked to be an
        /// ElredorBinding.
        /// </summary>
        protected virtual void BindingAdded(ElredorBinding elredorBinding)
        {

        }


        protected virtual void BindingRefreshed(ElredorBinding elredorBinding)
        {
        }

        protected virtual void BindingRemoved(ElredorBinding elredorBinding)
        {
        }

        /// <summary>
        /// Raise the OnReadOnlyChanged event
        /// </summary>
        /// <param name="e">An EventArgs that is empty.</param>
        protected virtual void OnReadOnlyChanged(EventArgs e)
        {
            // Raised synchronously on the UI thread that set ReadOnly, with the caller's
            // EventArgs.
            if (ReadOnlyChanged != null)
            {
                ReadOnlyChanged(this, e);
            }
        }

        private string[] ExtractValueFromFormattedString(string formattedString, string value)
        {
            if (formattedString != null && formattedString.IndexOf('<', 0) > -1 && formattedString.LastIndexOf('>') > -1)
            {
                try
                {
                    //first trim the strings outside of the formattedString, that was specified
                    int startIndex = formattedString.IndexOf('<', 0);
                    value = value.Substring(startIndex, value.Length - (formattedString.Length - (formattedString.LastIndexOf('>'))) - startIndex + 1);
                    formattedString = formattedString.Substring(startIndex, formattedString.LastIndexOf('>') - startIndex + 1);

                    StringCollection sb = new StringCollection();
                    string[] strs = formattedString.Split(new char[] { '<' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < strs.Length; i++)
                    {
                        startIndex = strs[i].IndexOf('>');
                        string strValue = strs[i].Substring(startIndex + 1, strs[i].Length - startIndex - 1);
                        if (strValue != string.Empty)
                        {
                            sb.Add(strValue);
                        }
                    }
                    string[] joinParams = new string[sb.Count];
                    sb.CopyTo(joinParams, 0);
                    return value.Split(joinParams, StringSplitOptions.None);
                }
                catch
                {
                }
            }
            return value.Split(new char[] { ' ' });

        }


        /// <summary>
        /// The ExtractFormattedString method removes the columns that should not be searched from the formatted string and converts
        /// the formatted string into a string that contains the columns that should be searched. Format example: Library_Item_API.Get_Isbn(LIBRARY_ITEM_ID)<Library_Item_API.Get_Title(LIBRARY_ITEM_ID), Library_Item_API.Get_Authors_Det(LIBRARY_ITEM_ID)>
        /// <br/> Can handle one level of quotes <[%...%]>
        /// </summary>
        /// <param name="formattedString">The formatted string</param>
        /// <returns>a collection that contains the columns that should be searched.</returns>
        private StringCollection ExtractFromFormattedString(string formattedString, int inputWordCount, ref bool noMatchingSearchStringsSpecifed)
        {
            StringCollection searchStringColumns = new StringCollection();
            StringBuilder sb = new StringBuilder();
            bool quotes = false;
            // For example, the search string "<%NAME%>,<%ID%> <%DESC%>" holds two variants.
            // Splitting on ',' also splits any comma inside a column expression, so each variant
            // must be free of commas.
            string[] searchStrings = formattedString.Split(new char[] { ',' });
            StringCollection matchingSearchStringColumns = new StringCollection();

            for (int i = 0; i < searchStrings.Length; i++)
            {
                string[] values = searchStrings[i].Trim().Split(new char[] { '<' });
                // Splitting a variant on '<' gives one segment before its first marker plus one
                // per marker. "<%ID%> <%DESC%>" gives 3 segments, so it matches 2 typed words.
                // Every variant with the right count is added, and the columns of all of them are
                // returned together.
                if (values.Length == inputWordCount + 1) // + 1 because of null column added in lov form
                {
                    matchingSearchStringColumns.Add(searchStrings[i]);
                }
            }

            if (matchingSearchStringColumns.Count == 0)
            {               
                // As a fallback, variants with exactly one marker are used; the caller then
                // searches the whole text in each of them with Or. With the example above and
                // three words, only NAME is searched.
                noMatchingSearchStringsSpecifed = true;
                for (int i = 0; i < searchStrings.Length; i++)
                {
                    string[] values = searchStrings[i].Trim().Split(new char[] { '<' });
                    // If no variant has a single marker either, the result is empty and
                    // BuildCondition adds no text conditions.
                    if (values.Length == 2)
                    {
                        matchingSearchStringColumns.Add(searchStrings[i]);
                    }
                }
            }

            // A small state machine: "<%" opens a name and "%>" closes it, and the characters in
            // between are collected. "<%ID%> <%DESC%>" yields ID and DESC, and text outside the
            // markers is ignored.
            for (int i = 0; i < matchingSearchStringColumns.Count; i++)
            {
                string columnName = matchingSearchStringColumns[i];
                for (int j = 0; j < columnName.Length; j++)
                {
                    // The quotes flag and the buffer are not reset between variants, so an
                    // unclosed "<%" carries over into the next variant.
                    if (quotes)
                    {
                        if (columnName[j] == '%' && columnName.Length > (j + 1) && columnName[j + 1] == '>')
                        {
                            j++;
                            quotes = false;
                            searchStringColumns.Add(sb.ToString());
                            sb = new StringBuilder();
                        }
                        else
                        {
                            sb.Append(columnName[j]);
                        }
                    }
                    else
                    {
                        // The check for j + 1 keeps the look-ahead inside the string when '<' is
                        // the last character.
                        if (columnName[j] == '<' && columnName.Length > (j + 1) && columnName[j + 1] == '%')
                        {
                            j++;
                            quotes = true;
                        }

                    }
                }
            }
            return searchStringColumns;
        }

        private IElredorExplorerForm GetExplorerForm()
        {
            // FindForm returns null before the control is placed on a form; the overload then
            // returns null and no explorer is found.
            return GetExplorerForm(FindForm());
        }

        private IElredorExplorerForm GetExplorerForm(Form form)
        {
            // The search order is the ElredorForm's explorer, then the form itself as an explorer
            // form, then the owner chain, recursively.
            if (form is ElredorForm && ((ElredorForm)form).Explorer != null)
                return ((ElredorForm)form).Explorer.ExplorerForm as IElredorExplorerForm;
            IElredorExplorerForm ifndExplorerForm = form as IElredorExplorerForm;
            if(ifndExplorerForm != null)
                return ifndExplorerForm;

            // Each owner is tried in turn with the same checks, so a dialog owned by an explorer
            // form finds that explorer; the recursion ends at a form with no owner.
            if (form != null && form.Owner != null)
                return GetExplorerForm(form.Owner);
            return null;
        }

        private ElredorDataRow GetParentRow()
        {
            // The parent row comes from the control's binding on the "Referent" property, so an
            // unbound control gets no qualifier values.
            ElredorBinding binding = ElredorBindingManager.GetBinding(this, "Referent");

            // A position of -1 means the data source has no current row, and Current would not be
            // meaningful.
            if ((binding == null) || (binding.DataSource.Position == -1))
            {
                return null;
            }

            return binding.DataSource.Current;
        }

        private ElredorDataRow GetReferentQualifiers(ElredorDataRow condition)
        {
            // The condition object is passed through unchanged when there is no parent row.
            ElredorDataRow parentDataRow = GetParentRow();

            if (parentDataRow != null)
            {
                condition = IncludeReferenceQualifiers(condition, parentDataRow);
            }
            return condition;
        }

        /// <summary>
        /// Get the reference qualifiers
        /// </summary>
        /// <param name="condition">The condition</param>
        /// <param name="parentRow">The parent row</param>
        /// <returns>The condition</returns>
        private ElredorDataRow IncludeReferenceQualifiers(ElredorDataRow condition, ElredorDataRow parentRow)
        {
            ElredorDataColumnCollection parentColumns = parentRow.Columns;
            ElredorBinding binding = ElredorBindingManager.GetBinding(this, "Referent");

            // A binding without a column has no reference qualifiers, so the condition is returned
            // as it came in.
            if (binding != null && binding.Column != null)
            {
                ElredorDataColumn parentColumn = binding.Column;
                for (int i = 0; i < parentColumn.ReferenceQualifiers.Count; ++i)
                {
                    for (int q = 0; q < parentColumns.Count; q++)
                    {
                        ElredorDataColumn column = parentColumns[q];
                        // A parent column is taken as the source for a qualifier only when it is a
                        // reference column whose name equals the qualifier name. The break below
                        // stops at the first such column for each qualifier.
                        if (column.Type == ElredorAttributeType.Reference 
                            && parentColumn.ReferenceQualifiers[i].QulifierName.Equals(column.Name))
                        {
                            for (int j = 0; j < column.ReferenceMirrorColumns.Count; ++j)
                            {
                                for (int k = 0; k < parentColumn.ReferenceMirrorColumns.Count; ++k)
                                {
                                    // Mirror entries of the two columns are paired by mirror
                                    // attribute name. For each pair, the key is read from the
                                    // qualifier's compound row under the source column's attribute
                                    // name and written into the condition under the bound column's
                                    // attribute name.
                                    if (column.ReferenceMirrorColumns[j].MirrorAttributeName.Equals(parentColumn.ReferenceMirrorColumns[k].MirrorAttributeName))
                                    {
                                        // A null value or one that is not a row is skipped, and so
                                        // is a target attribute missing from the condition, so
                                        // absent data leaves those condition columns empty.
                                        if (column.GetValue(parentRow) is ElredorDataRow)
                                        {
                                            ElredorDataRow compoundRow = (ElredorDataRow)column.GetValue(parentRow);
                                            if (compoundRow != null && condition.Columns.AttributeExist(parentColumn.ReferenceMirrorColumns[k].CompoundRowAttributeName))
                                            {
                                                object camKeyValue = compoundRow.Columns[column.ReferenceMirrorColumns[j].CompoundRowAttributeName].GetValue(compoundRow);
                                                ElredorDataColumn camcolumn = condition.Columns[parentColumn.ReferenceMirrorColumns[k].CompoundRowAttributeName];
                                                camcolumn.SetValue(condition, camKeyValue);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            return condition;
        }

        /// <summary>
        /// trys to find the explorer and if found returns a LovManager provider too
        /// </summary>
        protected virtual void FindExplorer()
        {
            // Both explorer and lovManager are replaced; when no explorer is found, lovManager
            // keeps its earlier value.
            explorer = GetExplorerForm();
            if (explorer != null)
            {
                lovManager = explorer.Explorer.Services.GetServiceProvider<IElredorLOVManagerService>();
            }
        }

        protected override void OnCreateControl()
        {
            // The search runs when the window is created, because the control normally has a form
            // and owner chain by then, which may not be true in the constructor.
            FindExplorer();
        }
        #endregion

        #region ISupportInitialize Members

        /// <summary>
        /// Prepares the control to be initialized.
        /// </summary>
        public virtual void BeginInit()
        {
            // ComponentInitializing reads this flag; EndInit clears it.
            bInitializeComponent = true;
        }

        /// <summary>
        /// Sets the control to "non initialized".
        /// </summary>
        public virtual void EndInit()
        {
            bInitializeComponent = false;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Size = new System.Drawing.Size(128, 22);
        }
        #endregion

        [Description("Determines whether the controls is updatable or not.")]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        public bool Updatable
        {
            get
            {
                // Stored only as the inverse of ReadOnly, with no separate field, so the two
                // properties always agree.
                return !ReadOnly;
            }
            set
            {
                // ReadOnly is written only when the new value disagrees with it. Setting Updatable
                // to true while ReadOnly is true sets ReadOnly to false and raises ReadOnlyChanged
                // once. The control and its children are repainted in every case.
                if (ReadOnly == value)
                {
                    ReadOnly = !value;
                }
                Invalidate(true);
            }
        }

        [DefaultValue(true)]
        [Description("Determines whether the updatable state of the control is automatically handled or not.\r\nNote that this is only valid when the control is data bound.")]
        [Category("Behavior")]
        public bool AutoHandleUpdatable
        {
            get
            {
                return this.autoHandleUpdatable;
            }
            set
            {
                // The value is only stored here; the shown code does not read it.
                if (value != this.autoHandleUpdatable)
                {
                    this.autoHandleUpdatable = value;
                }
            }
        }
        private bool autoHandleUpdatable = true;

        #region IElredorControlBindingChanges Members

        void IElredorControlBindingChanges.BindingAdded(object binding)
        {
            // Bindings of any other type are ignored without error, so the protected hooks always
            // receive a typed ElredorBinding.
            ElredorBinding actBinding = binding as ElredorBinding;
            if (actBinding != null)
            {
                BindingAdded(actBinding);
            }
        }

        void IElredorControlBindingChanges.BindingRefreshed(object binding)
        {
            ElredorBinding actBinding = binding as ElredorBinding;
            if (actBinding != null)
            {
                BindingRefreshed(actBinding);
            }
        }

        void IElredorControlBindingChanges.BindingRemoved(object binding)
        {
            ElredorBinding actBinding = binding as ElredorBinding;
            if (actBinding != null)
            {
                BindingRemoved(actBinding);
            }
        }
        #endregion

        #region IElredorLabelConnectedControl Members
          /// <summary>
          /// Filled lazily by the WhatsThisControlId getter or set from outside; hidden from
          /// designer serialization.
          /// </summary>
          [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
          public ElredorLabel ConnectedLabel
          {
              get; set;
          }
          public string WhatsThisControlId
          {
              get
              {
                  if (ConnectedLabel != null)
                      return ConnectedLabel.Name;
                  // The flag limits the label search to one attempt per control. After a failed
                  // search, the control's own Name is returned.
                  if (findConnectedLabel)
                      return Name;


                  findConnectedLabel = true;
                  ConnectedLabel = ElredorWhatsThis.FindConnectedLabel(this);

                  // The second call stops at one of the two checks above: the found label's Name,
                  // or this control's Name when no label was found.
                  return WhatsThisControlId;
              }
          }
          private bool findConnectedLabel = false;
          public string DisplayText
          {
              get
              {
                  // Without a connected label, the placeholder "NotAvailable" is returned; reading
                  // DisplayText does not start a label search.
                  if (ConnectedLabel != null)
                      return ConnectedLabel.Text;
                  return "NotAvailable";
              }
          }
        
        
          [Browsable(false)]
          public ElredorControlInfo Info                                                
          {
              get
              {
                  return null;
              }
          }
        #endregion

        #region IElredorFrameworkControl Members

        Control IElredorFrameworkControl.Parent
        {
            // Exposes the inherited Control.Parent through the framework interface.
            get { return Parent; }
        }

        #endregion
    }
}
