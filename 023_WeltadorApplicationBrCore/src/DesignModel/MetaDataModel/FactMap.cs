/*
 * Holds the design-time description of a fact map and converts it to and from the report
 * serializer, together with the function-parameter and function-argument records saved in the same
 * format. A FactMap is a MetaDataItem node: its FactItems container is its first child and its
 * Dimension children follow it, while URLs, zoom-in and drill-down items and write-back dimension
 * pairs sit in separate collections. Exchange both reads and writes through one code path, so the
 * order of its calls is the file format. On read, parent dimensions are stored only as
 * dimension-item ids and are resolved later, when ParentDimensions is first used.
 */
using System; 
using System.Collections;
using System.Collections.Generic; 
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Factory;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.DesignModel.MetaDataModel
{
    public class FactMap : MetaDataItem, IReportSerializeable
    {
        public bool WriteBackSupported { get; set; }
        public bool WriteBackSupportStoreFile { get; set; }
        public bool SupportModifiedWriteback { get; set; }
        public DataSource DataSource
        {
            // The cast expects the parent node to be a DataSource; any other parent type throws
            // InvalidCastException, and a null Parent returns null.
            get{ return (DataSource)Parent; }
        }
        public List<Dimension> ParentDimensions
        {
            get
            {
                // The first access stores whatever GetParentDimensions returns, even an empty
                // list, and later accesses return that same list without resolving the ids again.
                return parentDimensions ?? (parentDimensions = GetParentDimensions());
            }
        } 
        private string urlText;
        private string urlName;
        public string DefaultSourceType { get; set; }
        public string SelectedSourceType { get; set; }
        public WritebackCategory WritebackCategory{get;set;}
        public WritebackAggrLevel WritebackAggrLevel {get;set;}
        public bool ZoomInSupported { get; set; }
        public bool DrillDownSupported { get; set; }
        public string DrillDownTargetFact { get; set; }
        public FactItems FactItems { get; set; }
        /// <summary>
        /// Maps write-back dimension keys to values; Exchange writes it as string pairs and, on
        /// read, adds to it without clearing it first.
        /// </summary>
        public Dictionary<string, string> WriteBackDimensionItems { get; } = new Dictionary<string, string>();
        /// <summary>
        /// Keyed by DetailDisplayItem.Id; AddZoomInItem keeps the first item for a given id, and a
        /// read through Exchange rebuilds the whole dictionary.
        /// </summary>
        public Dictionary<string, DetailDisplayItem> ZoomInItems { get; } = new Dictionary<string, DetailDisplayItem>();
        public Dictionary<string, DetailDisplayItem> DrillDownItems { get; } = new Dictionary<string,DetailDisplayItem>();
        private List<Dimension> parentDimensions;
        /// <summary>
        /// Dimension-item ids read from the parent_dims element, kept until GetParentDimensions
        /// resolves them and then clears the list.
        /// </summary>
        private List<string> parentDimensionIds;
        /// <summary>
        /// Stored as the enum member's name, so a fact map that never reads EnabledSourceType
        /// reports NotDefined.
        /// </summary>
        public string EnabledSourceType { get; set; } = Enumerations.EnabledSourceType.NotDefined.ToString();

        public List<Url> Urls { get; private set; } = new List<Url>();

        public FactMap() : base(null, null)
        {
            // FactItems is created but not added as a child here; the read path of Exchange adds
            // it, so it ends up at index 0 before any dimension.
            FactItems = new FactItems();
        }

        public FactMap(string name, string id)
            : base(name, id) 
        {
            FactItems = new FactItems();
            AddChild(FactItems);
            // Every fact map built with a name and id registers itself with the shared template,
            // which GetParentDimensions later uses to look up items by id.
            BrSystemTemplate.Instance.AddFactMap(this);
        }

        public FactMap(FactMap source) : base(source.ItemName, source.Id)
        {
            DisplayOrder = source.DisplayOrder;
            WbDisplayOrder = source.WbDisplayOrder;
            // FactItems is cloned and added first so that it takes index 0 in the new map, the
            // same position it has in the source.
            FactItems = (FactItems)source.FactItems.Clone();
            AddChild(FactItems);
            // Starts at 1 because index 0 of the source holds its FactItems, which was already
            // cloned above; every later child is cloned and re-parented to this map through
            // AddChild.
            for (int i=1; i<source.Children.Count; i++)
            {
                MetaDataItem clone = source.Children[i];
                AddChild(clone.Clone());
            }
            EnabledSourceType = source.EnabledSourceType;
            DefaultSourceType = source.DefaultSourceType;
            SelectedSourceType = source.SelectedSourceType;
            WriteBackSupported = source.WriteBackSupported;
            WriteBackSupportStoreFile = source.WriteBackSupportStoreFile;
            SupportModifiedWriteback = source.SupportModifiedWriteback;
            WritebackCategory = source.WritebackCategory;
            WritebackAggrLevel = source.WritebackAggrLevel;
            ZoomInSupported = source.ZoomInSupported;
            DrillDownSupported = source.DrillDownSupported;
            DrillDownTargetFact = source.DrillDownTargetFact;
            urlText = source.urlText;
            urlName = source.urlName;
            // A new list holding the same Url objects, so editing a Url's key items through the
            // copy also changes it in the source.
            Urls = new List<Url>(source.Urls);
            // Only the dictionaries are new; the DetailDisplayItem values in the zoom-in and
            // drill-down maps are the same objects the source holds.
            foreach (KeyValuePair<string, string> kvp in source.WriteBackDimensionItems)
            {
                WriteBackDimensionItems.Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<string, DetailDisplayItem> kvp in source.ZoomInItems)
            {
                ZoomInItems.Add(kvp.Key, kvp.Value);
            }
            foreach (KeyValuePair<string, DetailDisplayItem> kvp in source.DrillDownItems)
            {
                DrillDownItems.Add(kvp.Key, kvp.Value);
            }
        }

        public void Add(FactItem item)
        {
            FactItems.AddChild(item);
        }

        public void AddDrillDownItem(DetailDisplayItem drillDownItem)
        {
            // A second item with an id that is already present is ignored rather than replacing
            // the first.
            if (!DrillDownItems.ContainsKey(drillDownItem.Id))
            {
                DrillDownItems.Add(drillDownItem.Id, drillDownItem);
            }
        }

        public bool IsUrlKey(string id, UrlType urlType)
        {
            // Returns true as soon as any URL of the requested type lists the id among its key
            // items, and false when no URL does.
            foreach (Url url in Urls)
            {
                if (url.Type.Equals(urlType))
                {
                    foreach (string keyId in url.KeyItems)
                    {
                        if (keyId.Equals(id))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public string GetDependentUrls(string id, UrlType urlType)
        {
            // Stays null when no URL of the requested type has the id as a key, so callers get
            // null rather than an empty string.
            string urlCaption=null;
            foreach (Url url in Urls)
            {
                if (url.Type.Equals(urlType))
                {
                    foreach (string keyId in url.KeyItems)
                    {
                        if (keyId.Equals(id))
                        {
                            // Captions are joined with "/" in list order: if URLs captioned
                            // "Orders" and "Invoices" both use the id as a key, the result is
                            // "Orders/Invoices".
                            if (urlCaption == null)
                            {
                                urlCaption = url.Caption;
                            }
                            else
                            {
                                urlCaption += "/" + url.Caption;
                            }
                            // Stops scanning this URL's keys once the id is found, so each URL
                            // adds its caption at most once.
                            break;
                        }
                    }
                }
            }
            return urlCaption;
        }

        public bool DrillDownItemExists(string drillDownItemId)
        {
            return DrillDownItems.ContainsKey(drillDownItemId);
        }

        public void AddZoomInItem(DetailDisplayItem zoomInItem)
        {
            if (!ZoomInItems.ContainsKey(zoomInItem.Id))
            {
                ZoomInItems.Add(zoomInItem.Id, zoomInItem);
            }
        }

        public bool ZoomInItemExists(string zoomInItemId)
        {
            return ZoomInItems.ContainsKey(zoomInItemId);
        }

        public List<Dimension> GetParentDimensions()
        {
            var dimensionList = new List<Dimension>();
            // Ids are present only after a read through Exchange; otherwise the method returns an
            // empty list.
            if (parentDimensionIds != null && parentDimensionIds.Count > 0)
            {
                foreach (string dimItemId in parentDimensionIds)
                {
                    if (dimItemId != null)
                    {
                        // The stored id belongs to a dimension item, so its Parent is the
                        // dimension; when that parent is not a Dimension, the as cast adds a null
                        // entry.
                        dimensionList.Add(BrSystemTemplate.Instance.GetMetaDataItem(dimItemId).Parent as Dimension);
                    }
                }
                // Clearing the ids means a second call returns an empty list, which is why
                // ParentDimensions stores the first result.
                parentDimensionIds.Clear();
            }
            return dimensionList;
        }

        public override MetaDataItem Clone()
        {
            return new FactMap(this);
        }

        public void Add(Dimension dimension)
        {
            AddChild(dimension);
        }

        public MetaDataItem GetItem(string id)
        {
            // Fact items are searched before dimensions, so an id found in both resolves to the
            // fact item.
            MetaDataItem retItem = FactItems.GetFact(id);
            if (retItem != null)
            {
                return retItem;
            }
            // Only Dimension children are searched, in child order, and the first dimension that
            // yields a match wins; null means the id was found nowhere.
            foreach (MetaDataItem item in Children)
            {
                if (item is Dimension)
                {
                    Dimension dimension = (Dimension)item;
                    retItem = dimension.GetDimensionItem(id);
                    if (retItem != null)
                    {
                        return retItem;
                    }
                }
            }
            return null;
        }

        public void Exchange(IReportSerializer ser)
        {
            List<Dimension> dims;
            string urlItemIds = "";
            // Write mode emits these elements in exactly this order, and read mode expects them in
            // the same order; optional elements are probed with IsStartElement before they are
            // consumed.
            ser.Start("fact_map");
            Id = ser.Exchange("id", Id);
            ItemName = ser.Exchange("name", ItemName);
            Visible = ser.Exchange("visible", Visible);
            // The two display orders are written together and, on read, restored only when
            // display_order is the next element; otherwise the current values stay.
            if (ser.WriteMode || ser.IsStartElement("display_order"))
            {
                DisplayOrder = ser.Exchange("display_order", DisplayOrder);
                WbDisplayOrder = ser.Exchange("wb_display_order", WbDisplayOrder);
            }

            // When urltext is missing on read, the field is reset to null instead of keeping an
            // earlier value; urlName below works the same way.
            if (ser.WriteMode || (ser.ReadMode && ser.IsStartElement("urltext")))
            {
                urlText = ser.Exchange("urltext", urlText);
            }
            else
            {
                urlText = null;
            }
            if (ser.WriteMode || (ser.ReadMode && ser.IsStartElement("urlName")))
            {
                urlName = ser.Exchange("urlName", urlName);
            }
            else
            {
                urlName = null;
            }
            if (ser.WriteMode)
            {
                ser.Exchange("fact_map_urls", typeof(Url), Urls);
            }
            else
            {
                if (ser.ReadMode && ser.IsStartElement("fact_map_urls"))
                {
                    // The list read from the stream replaces Urls outright; when the element is
                    // missing, the existing list stays.
                    Urls = ser.Exchange<Url>("fact_map_urls", typeof(Url), null);
                }
            }
            if (ser.ReadMode)
            {
                // Registers the map in the shared template during read, before its items are
                // loaded, in the same way as the name-and-id constructor.
                BrSystemTemplate.Instance.AddFactMap(this);
            }

            // The two write-back flags and the three zoom/drill settings are read in pairs or
            // triples, gated only on the first element of each group.
            if (ser.WriteMode || (ser.ReadMode && ser.IsStartElement("writebacksupported")))
            {
                WriteBackSupported = ser.Exchange("writebacksupported", WriteBackSupported);
                WriteBackSupportStoreFile = ser.Exchange("writebacksupportstorefile", WriteBackSupportStoreFile);
            }
            if (ser.WriteMode || (ser.ReadMode && ser.IsStartElement("support_modified_writeback")))
            {
                SupportModifiedWriteback = ser.Exchange("support_modified_writeback", SupportModifiedWriteback);
            }

            if (ser.WriteMode || (ser.ReadMode && ser.IsStartElement("zoom_in_supported")))
            {
                ZoomInSupported = ser.Exchange("zoom_in_supported", ZoomInSupported);
                DrillDownSupported = ser.Exchange("drill_down_supported", DrillDownSupported);
                DrillDownTargetFact = ser.Exchange("drill_down_target_fact", DrillDownTargetFact);
            }
            
            FactItems.Exchange(ser);

            // Parent dimensions are stored as the id of each dimension's first child, which must
            // be a DimensionItem; on read those ids are kept raw and later resolved back through
            // that item's Parent in GetParentDimensions.
            if (ser.WriteMode || ser.IsStartElement("parent_dims"))
            {
                if (ser.WriteMode)
                {
                    // Touching ParentDimensions here resolves and caches any pending ids; when the
                    // list is empty, no parent_dims element is written.
                    if (ParentDimensions != null && ParentDimensions.Count > 0)
                    {
                        ser.Start("parent_dims");
                        foreach (Dimension dim in ParentDimensions)
                        {
                            DimensionItem dimItem = (DimensionItem)dim.Children[0];
                            ser.Exchange("parent_dim_item_id", dimItem.Id);
                        }
                        ser.End("parent_dims");
                    }
                }
                else
                {
                    ser.Start("parent_dims");
                    // Reads parent_dim_item_id entries until the serializer reports no further
                    // start element inside parent_dims.
                    parentDimensionIds = new List<string>();
                    while (ser.IsStartElement())
                    {
                        string dimItemId = ser.Exchange("parent_dim_item_id", null);
                        parentDimensionIds.Add(dimItemId);
                    }
                    ser.End("parent_dims");
                }
            }

            if (ser.WriteMode)
            {
                // Only Dimension children are written; FactItems at index 0 is written separately
                // by FactItems.Exchange above.
                dims = new List<Dimension>();
                foreach (MetaDataItem parent in Children)
                {
                    if (parent is Dimension)
                    {
                        dims.Add(parent as Dimension);
                    }
                }
                ser.Exchange("dimenstions", typeof(Dimension), dims);
            }
            else
            {
                //read only mode
                FactItems.Parent = this;
                // Adding FactItems before the dimensions puts it at index 0, which the copy
                // constructor relies on when it skips the first child.
                AddChild(FactItems);
                dims = ser.Exchange<Dimension>("dimenstions", typeof(Dimension), null);
                foreach (Dimension dim in dims)
                {
                    dim.Parent = this;
                    Add(dim);
                }
                if (ser.WriteMode || ser.IsStartElement("factmap_url_items"))
                {
                    urlItemIds = ser.Exchange("factmap_url_items", urlItemIds);
                }
            }

            // Snapshots of the current values: write mode serializes them, and in read mode they
            // remain the source for the rebuild below whenever the element is absent.
            var zoomInItems = new List<DetailDisplayItem>(ZoomInItems.Values);
            var drillDownItems = new List<DetailDisplayItem>(DrillDownItems.Values);

            if (ser.WriteMode || ser.IsStartElement("FactMapZoomInItems"))
            {
                zoomInItems = ser.Exchange("FactMapZoomInItems", typeof(DetailDisplayItem), zoomInItems);
            }
            // The dictionary is rebuilt from the list keyed by Id; two items in the stream with
            // the same id make Dictionary.Add throw ArgumentException.
            if (ser.ReadMode)
            {
                ZoomInItems.Clear();

                foreach (DetailDisplayItem itemIn in zoomInItems)
                {
                    ZoomInItems.Add(itemIn.Id, itemIn);
                }
            }

            if (ser.WriteMode || ser.IsStartElement("FactMapDrillDownItems"))
            {
                drillDownItems = ser.Exchange("FactMapDrillDownItems", typeof(DetailDisplayItem), drillDownItems);
            }
            if (ser.ReadMode)
            {
                DrillDownItems.Clear();

                foreach (DetailDisplayItem itemOut in drillDownItems)
                {
                    DrillDownItems.Add(itemOut.Id, itemOut);
                }
            }

            if (ser.ReadMode && ser.IsStartElement("FactMapZoomInItems"))
            {
                ser.Exchange("FactMapZoomInItems", typeof(DetailDisplayItem), zoomInItems);
            }

            // These two values are exchanged only when IsStartElement reports the named element;
            // SelectedSourceType below is also written unconditionally in write mode.
            if (ser.IsStartElement("EnabledSourceType"))
            {
                EnabledSourceType = ser.Exchange("EnabledSourceType", EnabledSourceType);
            }
            if (ser.IsStartElement("DefaultSourceType"))
            {
                DefaultSourceType = ser.Exchange("DefaultSourceType", DefaultSourceType);
            }
            if (ser.WriteMode || ser.IsStartElement("SelectedSourceType"))
            {
                SelectedSourceType = ser.Exchange("SelectedSourceType", SelectedSourceType);
            }
            if (ser.WriteMode)
            {
                // Each key and value is wrapped in a string serializer object so the pair can go
                // through the serializer's Hashtable exchange, which takes a key type and a value
                // type.
                Hashtable writebackMap = new Hashtable();
                foreach (KeyValuePair<string, string> kvp in WriteBackDimensionItems)
                {
                    IStringSerializer key = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
                    key.Value = kvp.Key;
                    IStringSerializer value = SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
                    value.Value = kvp.Value;
                    writebackMap.Add(key, value);
                }
                ser.Exchange("WriteBackDimentionItems", typeof(IStringSerializer), typeof(IStringSerializer), writebackMap);
            }

            if (ser.ReadMode && ser.IsStartElement("WriteBackDimentionItems"))
            {
                Hashtable writebackHashTable = new Hashtable();
                writebackHashTable = ser.Exchange("WriteBackDimentionItems", typeof(IStringSerializer), typeof(IStringSerializer), writebackHashTable);
                foreach (DictionaryEntry itemHashTable in writebackHashTable)
                {
                    IStringSerializer key = (IStringSerializer)itemHashTable.Key;
                    IStringSerializer value = (IStringSerializer)itemHashTable.Value;
                    // Entries are added to the dictionary's current contents, so a key already
                    // present throws ArgumentException.
                    WriteBackDimensionItems.Add(key.Value, value.Value);
                }
            }

            // These helpers return the value to store: the read result, or the passed value
            // unchanged in write mode.
            WritebackCategory = ExchangeWritebackCategory(ser, WritebackCategory);
            WritebackAggrLevel = ExchangeWritebackAggrLevel(ser, WritebackAggrLevel);

            ser.End("fact_map");
        }

        protected Enumerations.WritebackCategory ExchangeWritebackCategory(IReportSerializer ser, Enumerations.WritebackCategory type)
        {
            // A missing element on read yields General; the stored text "General" also yields
            // General, and any other text yields Advanced.
            if (ser.ReadMode && !ser.IsStartElement("WritebackCategory"))
            {
                return Enumerations.WritebackCategory.General ;
            }
            if (ser.ReadMode)
            {
                string itemType = ser.Exchange("WritebackCategory", "");
                if (itemType.Equals("General"))
                {
                    return Enumerations.WritebackCategory.General  ;
                }
                else
                {
                    return Enumerations.WritebackCategory.Advanced ;
                }
            }
            else
            {
                // Write mode writes the member name for the two known categories; the current
                // value is returned unchanged.
                switch (type)
                {
                    case Enumerations.WritebackCategory.General :
                        ser.Exchange("WritebackCategory", "General");
                        break;
                    case Enumerations.WritebackCategory.Advanced:
                        ser.Exchange("WritebackCategory", "Advanced");
                        break;
                }
            }
            return type;
        }

        protected Enumerations.WritebackAggrLevel ExchangeWritebackAggrLevel(IReportSerializer ser, Enumerations.WritebackAggrLevel type)
        {
            // A missing element on read yields Aggregated.
            if (ser.ReadMode && !ser.IsStartElement("WritebackAggrLevel"))
            {
                return Enumerations.WritebackAggrLevel.Aggregated;
            }
            if (ser.ReadMode)
            {
                Enumerations.WritebackAggrLevel itemType;
                // Enum.TryParse matches the member name case-sensitively; on failure its out value
                // is the enum's zero value, and that value is returned.
                Enum.TryParse(ser.Exchange("WritebackAggrLevel", ""), out itemType);
                return itemType;
            }
            else
            {
                // Writes the member name, which is the form TryParse reads back.
                ser.Exchange("WritebackAggrLevel", type.ToString());
            }
            return type;
        }
    }

    /// <summary>
    /// Describes a callable function: its id, result data type, help texts, the API name it maps
    /// to, its syntax and its argument list, all stored through Exchange; instances sort by
    /// FunctionId.
    /// </summary>
    public class FunctionParameter : IReportSerializeable, IComparable
    {
        private string apiToCall;
        public List<FunctionParameterArg> Args { get; private set; } = new List<FunctionParameterArg>();

        public FunctionParameter()
        {
        }

        public FunctionParameter(string functionId, string dataType, string description, string helpText,
            string apiToCall, string syntax)
        {
            FunctionId  = functionId;
            DataType    = dataType;
            Description = description;
            HelpText    = helpText;
            this.apiToCall 
                        = apiToCall;
            Syntax      = syntax;
        }
        
        /// <summary>
        /// AdvancedParameter maps to the AdvancedFunction name, and every other parameter type maps
        /// to the SimpleFunction name.
        /// </summary>
        public static string GetFunctionParamTypeToString(FunctionParameterType type)
        {
            if (type == FunctionParameterType.AdvancedParameter)
            {
                return Enumerations.FunctionType.AdvancedFunction.ToString();
            }
            else
            {
                return Enumerations.FunctionType.SimpleFunction.ToString();
            }
        }

        public void Exchange(IReportSerializer ser)
        {
            ser.Start("function_parameter");
            FunctionId  = ser.Exchange("function_id", FunctionId);
            Description = ser.Exchange("description", Description);
            DataType    = ser.Exchange("data_type", DataType);
            // The function type is stored as its integer value, not its name, so reordering the
            // enum's members changes what stored data means.
            FunctionType = (FunctionParameterType)ser.Exchange("function_type", (int)FunctionType);
            HelpText    = ser.Exchange("help_text", HelpText);
            apiToCall   = ser.Exchange("api_to_call", apiToCall);
            Syntax      = ser.Exchange("syntax", Syntax);
            // The argument list read from the stream replaces Args; in write mode the current list
            // is written.
            Args        = ser.Exchange<FunctionParameterArg>("args", typeof(FunctionParameterArg), Args);
            ser.End("function_parameter");
        }

        public string FunctionId { get; private set; }

        public string Description { get; private set; }

        public string DataType { get; private set; }

        public FunctionParameterType FunctionType { get; set; }

        public string HelpText { get; private set; }
        public string Syntax { get; private set; }

        public int CompareTo(object other)
        {
            // Ordinal comparison of FunctionId; an argument that is not a FunctionParameter throws
            // InvalidCastException.
            return String.Compare(FunctionId, ((FunctionParameter)other).FunctionId, StringComparison.Ordinal);
        }
    }

    /// <summary>
    /// One argument of a function: owning function id, position, data type, name, help text,
    /// whether it is mandatory, and its default value.
    /// </summary>
    public class FunctionParameterArg : IReportSerializeable
    {
        private string functionId;
        private int argNo;

        public FunctionParameterArg()
        {
        }

        public FunctionParameterArg(string functionId, int argNo, string dataType, string argName, string helpText,
            bool mandatory, string defaultValue)
        {
            this.functionId  = functionId;
            this.argNo       = argNo;
            DataType     = dataType;
            ArgName      = argName;
            HelpText     = helpText;
            Mandatory    = mandatory;
            DefaultValue = defaultValue;
        }

        public void Exchange(IReportSerializer ser)
        {
            ser.Start("function_parameter_arg");
            functionId  = ser.Exchange("function_id", functionId);
            argNo       = ser.Exchange("arg_no", argNo);
            DataType    = ser.Exchange("data_type", DataType);
            ArgName     = ser.Exchange("arg_name", ArgName);
            HelpText    = ser.Exchange("help_text", HelpText);
            // default_value and mandatory are always written but read only when present, so older
            // data without them keeps the constructor defaults.
            if (ser.WriteMode || ser.IsStartElement("default_value"))
            {
                DefaultValue = ser.Exchange("default_value", DefaultValue);
            }
            if (ser.WriteMode || ser.IsStartElement("mandatory"))
            {
                Mandatory = ser.Exchange("mandatory", Mandatory);
            }
            ser.End("function_parameter_arg");
        }

        public string DataType { get; private set; }

        public string ArgName { get; private set; }

        public string HelpText { get; private set; }

        public bool Mandatory { get; private set; }

        public string DefaultValue { get; private set; }
    }
}
