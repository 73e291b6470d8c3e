/*
 * Describes one report parameter: its name, prompt, default value, type and the dimension or fact
 * item it draws from, plus display and editing flags. The default constructor leaves the state at
 * Na, the int and int-and-string constructors mark it Created, and Exchange marks it Saved after
 * every read or write. Validate checks the name and referenced items of a saved or edited
 * parameter against BrSystemTemplate. Function parameters are instead checked by looking up the
 * function named in the default value. Equals compares a fixed set of twelve attributes, CompareTo
 * orders by display order, and Clone and the copy constructor copy different attribute sets.
 */
using System;
using System.Collections;

using Weltador.Application.Br.Util;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.ContainerObjects;


namespace Weltador.Application.Br.Core.DesignModel.DesignElements
{
    public class ReportParameter : IReportSerializeable, IComparable
    {
        protected string templateId;

        protected string parameterName;

        protected string description;

        protected string promptText;

        /// <summary>
        /// For function parameters this also holds the function id and arguments joined by "!^!",
        /// which ValidateFunctionParameter splits.
        /// </summary>
        protected string defaultValue;

        protected ReportParameterType parameterType;

        protected string dimensionItemId;

        protected string factItemId;

        /// <summary>
        /// Stays -1 until a constructor sets it or Exchange reads it.
        /// </summary>
        protected int parameterNo = -1;

        protected bool visible;

        protected bool editable;

        protected bool used;

        protected string referTo;

        /// <summary>
        /// Maps display item id to display name. Exchange writes and reads it, and Clone gives the
        /// copy its own table with the same entries.
        /// </summary>
        public Hashtable DisplayItems = new Hashtable();

        /// <summary>
        /// This class neither serializes, clones nor copies this table.
        /// </summary>
        public Hashtable DisplayItemValues = new Hashtable();

        /// <summary>
        /// Defaults to -1 and is only exposed through DsodId; it is neither serialized nor copied
        /// here.
        /// </summary>
        protected int dsodid = -1;

        /// <summary>
        /// Stays -1 until set. CompareTo sorts on this value and Equals compares it.
        /// </summary>
        protected int displayOrder = -1;

        protected bool multiValue;

        /// <summary>
        /// Validate returns no error while the state is Na.
        /// </summary>
        protected ReportPatameterState state = ReportPatameterState.Na;

        /// <summary>
        /// Only ValidateType reads this, and only for function parameters; Exchange stores it as an
        /// int.
        /// </summary>
        protected Datatype dataType;

        protected bool mandatory;

        public ReportParameter()
        {
        }

        /// <summary>
        /// Copies exactly the twelve attributes that Equals compares, so the copy is Equal to its
        /// source. Number, template, data type, mandatory, used, the id and both display tables
        /// keep their defaults, and the state stays Na.
        /// </summary>
        public ReportParameter(ReportParameter other)
        {
            this.editable = other.editable;
            this.visible = other.visible;
            this.multiValue = other.multiValue;
            this.parameterType = other.parameterType;
            this.parameterName = other.parameterName;
            this.description = other.description;
            this.promptText = other.promptText;
            this.dimensionItemId = other.dimensionItemId;
            this.factItemId = other.factItemId;
            this.defaultValue = other.defaultValue;
            this.displayOrder = other.displayOrder;
            this.referTo = other.referTo;
        }

        /// <summary>
        /// Used for a parameter made in the designer. Visible, editable and mandatory start true
        /// here, while the other constructors leave them false.
        /// </summary>
        public ReportParameter(int displayOrder)
        {
            this.displayOrder = displayOrder;
            visible = true;
            editable = true;
            mandatory = true;
            state = ReportPatameterState.Created;
            multiValue = false;
        }

        /// <summary>
        /// Unlike the display-order constructor, this one leaves visible, editable and mandatory
        /// false and displayOrder at -1.
        /// </summary>
        public ReportParameter(int parameterNo, string templateId)
        {
            this.parameterNo = parameterNo;
            this.templateId = templateId;
            state = ReportPatameterState.Created;
            multiValue = false;
        }

        public string ParameterName
        {
            get
            {
                return parameterName;
            }
            set
            {
                this.parameterName = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                this.description = value;
            }
        }

        public string PromptText
        {
            get
            {
                return promptText;
            }
            set
            {
                this.promptText = value;
            }
        }

        public string DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                this.defaultValue = value;
            }
        }

        public ReportParameterType ParameterType
        {
            get
            {
                return parameterType;
            }
            set
            {
                this.parameterType = value;
            }
        }

        public ReportPatameterState ParameterState
        {
            get { return state; }
            set { state = value; }
        }

        public string DimensionItemId
        {
            get
            {
                return dimensionItemId;
            }
            set
            {
                dimensionItemId = value;
            }
        }

        public string FactItemId
        {
            get
            {
                return factItemId;
            }
            set
            {
                factItemId = value;
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                this.visible = value;
            }
        }

        public bool Editable
        {
            get
            {
                return editable;
            }
            set
            {
                this.editable = value;
            }
        }

        public int DsodId
        {
            get
            {
                return dsodid;
            }
            set
            {
                dsodid = value;
            }
        }

        public int DisplayOrder
        {
            get
            {
                return displayOrder;
            }
            set
            {
                displayOrder = value;
            }
        }

        public bool Used
        {
            get
            {
                return used;
            }
            set
            {
                this.used = value;
            }
        }

        public string ReferTo
        {
            get 
            {
                return referTo;
            }
            set 
            {
                this.referTo = value;
            }
        }

        public bool MultiValue
        {
            get
            {
                return multiValue;
            }
            set
            {
                multiValue = value;
            }
        }

        public Datatype DataType
        {
            get
            {
                return dataType;
            }
            set
            {
                dataType = value;
            }
        }

        public bool Mandatory
        {
            get
            {
                return mandatory;
            }
            set
            {
                mandatory = value;
            }
        }

        /// <summary>
        /// Only fact and dimension parameters report an id. Constant and function parameters give
        /// null even when an id field is set.
        /// </summary>
        public string MetadataItemId
        {
            get
            {
                if (this.ParameterType == ReportParameterType.FactItem)
                {
                    return factItemId;
                }
                else if (this.ParameterType == ReportParameterType.DimensionItem)
                {
                    return dimensionItemId;
                }
                return null;
            }
        }

        /// <summary>
        /// Only Equals sets this. It keeps the last mismatch message until another mismatch
        /// overwrites it.
        /// </summary>
        public string ValidationErrorString
        {
            get;
            private set;
        }
 
        /// <summary>
        /// Equals has a side effect: it stores the message for the first attribute that differs in
        /// ValidationErrorString, and leaves the stored value as it was when the two are equal.
        /// Attributes such as number, template, state, data type and mandatory are not compared.
        /// A text that is empty on one side and null on the other is the same value.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is ReportParameter))
            {
                return false;
            }
            ReportParameter parameter = (ReportParameter)obj;
            // The checks run in this order and stop at the first difference, so only that
            // difference's message is kept.
            if (this.editable != parameter.editable)
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMEDITABILITY;
                return false;
            }
            if (this.visible != parameter.visible)
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMVISIBILTY;
                return false;
            }
            if (this.multiValue != parameter.multiValue)
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMMULTIVALUE;
                return false;
            }
            if (this.parameterType != parameter.parameterType)
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMTYPE;
                return false;
            }
            if ((this.parameterName ?? "") != (parameter.parameterName ?? ""))
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMNAME;
                return false;
            }
            if ((this.description ?? "") != (parameter.description ?? ""))
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMDESC;
                return false;
            }
            if ((this.promptText ?? "") != (parameter.promptText ?? ""))
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMPROMPTEXT;
                return false;
            }
            if ((this.dimensionItemId ?? "") != (parameter.dimensionItemId ?? ""))
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMPDISPLAYITEM;
                return false;
            }
            // Fact item and dimension item differences produce the same message.
            if ((this.factItemId ?? "") != (parameter.factItemId ?? ""))
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMPDISPLAYITEM;
                return false;
            }
            if ((this.defaultValue ?? "") != (parameter.defaultValue ?? ""))
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMPDEFAULTVALUE;
                return false;
            }
            if (this.displayOrder != parameter.displayOrder)
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMPDISPLAYORDER;
                return false;
            }
            if ((this.referTo ?? "") != (parameter.referTo ?? ""))
            {
                ValidationErrorString = Translations.Instance
                    .MSGERRORPARAMPCOPYVALUE;
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Keeps the number and template, and also copies state, data type and mandatory, which the
        /// copy constructor leaves out. ReferTo, used, the id and DisplayItemValues are not copied,
        /// so ReferTo is null on the clone.
        /// </summary>
        public ReportParameter Clone()
        {
            ReportParameter parameter = new ReportParameter(this.parameterNo,
                this.templateId);
            parameter.ParameterName = this.ParameterName;
            parameter.Description = this.Description;
            parameter.PromptText = this.PromptText;
            parameter.ParameterType = this.ParameterType;
            parameter.DimensionItemId = this.DimensionItemId;
            parameter.FactItemId = this.FactItemId;
            parameter.DefaultValue = this.DefaultValue;
            parameter.Editable = this.Editable;
            parameter.parameterNo = this.parameterNo;
            parameter.Visible = this.Visible;
            // Hashtable.Clone is shallow: the copy has its own table but shares the key and value
            // objects.
            parameter.DisplayItems = (Hashtable)this.DisplayItems.Clone();
            parameter.displayOrder = this.displayOrder;
            parameter.state = this.state;
            parameter.MultiValue = this.MultiValue;
            parameter.dataType = this.dataType;
            parameter.Mandatory = this.Mandatory;
            return parameter;
        }

        /// <summary>
        /// Maps the localized type labels shown to users back to a type through the invariant
        /// names. Only these four labels are recognized, so fact and function types never come from
        /// here, and any other text yields NotSpecified.
        /// </summary>
        public static ReportParameterType GetTranslatedParameterType(
            string parameterType)
        {
            if (parameterType.Equals(Translations.Instance
                .MSGDISPLAYITEMPARAM))
            {
                return ReportParameter.GetParameterType("DimensionItem");
            }
            else if (parameterType.Equals(Translations.Instance
                .MSGSTRCONSTANTPARAM))
            {
                return ReportParameter.GetParameterType("StringConstant");
            }
            else if (parameterType.Equals(Translations.Instance
                .MSGNUMBERCONSTANTPARAM))
            {
                return ReportParameter.GetParameterType("NumberConstant");
            }
            else if (parameterType.Equals(Translations.Instance
                .MSGDATECONSTANTPARAM))
            {
                return ReportParameter.GetParameterType("DateConstant");
            }
            return ReportParameterType.NotSpecified;
        }

        /// <summary>
        /// Names must match exactly, including case. They equal the enum member names that Exchange
        /// writes with ToString, so saved types read back unchanged. A null or unknown text falls
        /// to NotSpecified.
        /// </summary>
        public static ReportParameterType GetParameterType(
            string type)
        {
            switch (type)
            {
                case "DimensionItem":
                    return ReportParameterType.DimensionItem;
                case "FactItem":
                    return ReportParameterType.FactItem;
                case "StringConstant":
                    return ReportParameterType.StringConstant;
                case "NumberConstant":
                    return ReportParameterType.NumberConstant;
                case "DateConstant":
                    return ReportParameterType.DateConstant;
                case "SimpleFunction":
                    return ReportParameterType.SimpleFunction;
                case "ComplexFunction":
                    return ReportParameterType.ComplexFunction;
                default:
                    return ReportParameterType.NotSpecified;
            }
        }

        /// <summary>
        /// Orders ascending by displayOrder, so 2 comes before 5, and equal orders compare as 0. A
        /// null or non-parameter argument throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is ReportParameter)
            {
                return displayOrder.CompareTo(((ReportParameter)obj)
                    .DisplayOrder);
            }
            throw new ArgumentException(Translations.Instance
                .MSGREPORTPARAMETERTYPE);
        }

        /// <summary>
        /// Only Saved and Edited count as valid; Na and Created return false.
        /// </summary>
        public bool ValidateParameterStatus()
        {
            if (state == ReportPatameterState.Saved ||
                state == ReportPatameterState.Edited)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Constants must match their fixed kind. Dimension and fact parameters compare against the
        /// looked-up item's type and fail when the id is unknown. Function parameters compare
        /// against the stored dataType.
        /// </summary>
        public bool ValidateType(Datatype type)
        {
            switch (this.ParameterType)
            {
                case ReportParameterType.DateConstant:
                    return type == Datatype.TypeDate;
                case ReportParameterType.DimensionItem:
                    MetaDataItem item = BrSystemTemplate.Instance
                    .GetMetaDataItem(this.DimensionItemId);
                    return (item != null && item.Type == type);
                case ReportParameterType.FactItem:
                    item = BrSystemTemplate.Instance.GetMetaDataItem(
                        this.factItemId);
                    return (item != null && item.Type == type);
                case ReportParameterType.NumberConstant:
                    return (type == Datatype.TypeNumber);
                case ReportParameterType.StringConstant:
                    return type == Datatype.TypeString;
                case ReportParameterType.NotSpecified:
                    return false;
                case ReportParameterType.SimpleFunction:
                case ReportParameterType.ComplexFunction:
                    return type == this.dataType;
                default:
                    return false;
            }
        }

        public override string ToString()
        {
            return this.parameterName;
        }

        /// <summary>
        /// Returns null when nothing is wrong, otherwise the first problem found. Function
        /// parameters are checked before the state test, so their state does not matter. Other
        /// parameters are checked only when Saved or Edited, a Created one always gets the
        /// not-saved message, and any other state passes.
        /// </summary>
        public ErrorMessage Validate()
        {
            bool regMatch = false;
            ErrorMessage errorMessage = null;
            int length = 0;
            if (this.ParameterType == ReportParameterType.SimpleFunction
                || this.ParameterType 
                == ReportParameterType.ComplexFunction)
            {
                return ValidateFunctionParameter();
            }
            if (this.state == ReportPatameterState.Saved ||
                state == ReportPatameterState.Edited)
            {
                Location location = new Location();
                location.Type = LocationType.StdParameterDesign;
                location.ParameterId = this.parameterName;
                if (parameterName != null)
                {
                    length = parameterName.Length;
                }
                // An empty or null name stops validation before any item is looked up.
                if (length == 0)
                {
                    errorMessage = new ErrorMessage(Translations.Instance
                    .MSGRPTPARAMETERNAMERQD,
                        location, false);
                    return errorMessage;
                }
                MetaDataItem item = null;
                if (!string.IsNullOrEmpty(this.DimensionItemId))
                {
                    item = BrSystemTemplate.Instance
                    .GetMetaDataItem(this.DimensionItemId);
                    // A missing or connected dimension item is looked up again as the actual
                    // dimension item, and the error comes only when that lookup also fails. The
                    // location then records the resolved item's id.
                    if (item == null ||
                        ((DimensionItem)item).IsConnectedItem)
                    {
                        item = BrSystemTemplate.Instance
                            .GetActualDimensionItem(this.DimensionItemId);
                    }
                    if (item == null)
                    {
                        location.DataItemId = DimensionItemId;
                        errorMessage = new ErrorMessage(string.Format(
                            Translations.Instance.MSGDATASETFIELDNOTEXIST,
                            DimensionItemId), location, false);
                        return errorMessage;
                    }
                    else
                    {
                        location.DataItemId = item.Id;
                    }
                }
                // Both ids may be set. The fact item is checked after the dimension item, and its
                // id goes into the location before the lookup.
                if (!string.IsNullOrEmpty(this.factItemId))
                {
                    item = BrSystemTemplate.Instance
                    .GetMetaDataItem(this.factItemId);
                    location.DataItemId = factItemId;
                    if (item == null)
                    {
                        errorMessage = new ErrorMessage(string.Format(
                            Translations.Instance.MSGDATASETFIELDNOTEXIST,
                            this.factItemId), location,
                            false);
                        return errorMessage;
                    }
                }
                // The name must start with a letter or underscore and continue with letters,
                // digits, underscores or dots; Char.IsLetter accepts any Unicode letter. For
                // example, "_sales.q1" passes, "1abc" fails on '1' and "a-b" fails on '-', and the
                // offending character goes into the message.
                for (int i = 0; i < length; i++)
                {
                    char c = parameterName[i];
                    if (i == 0)
                    {
                        regMatch = (Char.IsLetter(c) || c == '_');
                    }
                    else
                    {
                        regMatch = (Char.IsLetterOrDigit(c) || c == '_' ||
                            c == '.');
                    }
                    if (!regMatch)
                    {
                        errorMessage = new ErrorMessage(string.Format(
                            Translations.Instance.MSGRPTPARAMETERNAMEERROR,
                        parameterName, c), location, true);
                        return errorMessage;
                    }
                }
            }
            else if (state == ReportPatameterState.Created)
            {
                Location location = new Location();
                location.Type = LocationType.StdParameterDesign;
                location.ParameterId = this.parameterName;
                errorMessage = new ErrorMessage(Translations.Instance
                    .MSGPARAMNOTSAVED, location, false);
                return errorMessage;
            }
            return null;
        }

        /// <summary>
        /// Reads the function id and its arguments from defaultValue, split on "!^!". For example,
        /// "F!^!x!^!y" gives function id "F" and arguments 0 → "x" and 1 → "y". Returns an error
        /// naming the function when no matching definition is found, otherwise null.
        /// </summary>
        private ErrorMessage ValidateFunctionParameter()
        {
            string functionName = null;
            FunctionParameter functionParameter = null;
            Hashtable hashtable = new Hashtable();
            Location location = new Location();
            location.Type = LocationType.FncParameterDesign;
            location.ParameterId = this.parameterName;
            string[] arguments = defaultValue.Split(
                new string[] { "!^!" },StringSplitOptions.None);
            for (int i = 0; i < arguments.Length; i++)
            {
                if (i == 0)
                {
                    functionName = arguments[i];
                }
                else
                {
                    hashtable.Add(i - 1, arguments[i]);
                }
            }
            // A simple function is looked up globally by id, while a complex one must be among the
            // functions attached to its data item.
            if (this.parameterType == ReportParameterType.SimpleFunction)
            {
                functionParameter = BrSystemTemplate.Instance
              .GetParameterFunctionById(functionName);
            }
            else if (this.parameterType == ReportParameterType.ComplexFunction)
            {
                string dataItemName = null;
                // The fact item id wins when both ids are set.
                if (!string.IsNullOrEmpty(this.factItemId))
                {
                    dataItemName = this.factItemId;
                }
                else if (!string.IsNullOrEmpty(this.dimensionItemId))
                {
                    dataItemName = this.dimensionItemId;
                }
                MetaDataItem item = BrSystemTemplate.Instance.
                    GetMetaDataItem(dataItemName);
                if (item != null)
                {
                    if (item is FactItem)
                    {
                        FactItem factItem = (FactItem)item;
                        // The loop does not stop at a match, so when ids repeat the last match is
                        // used.
                        foreach (FunctionParameter fncParam 
                            in factItem.ParameterFunctions)
                        {
                            if (fncParam.FunctionId == functionName)
                            {
                                functionParameter = fncParam;
                            }
                        }
                    }
                    if (item is DimensionItem)
                    {
                        DimensionItem dimensionItem = (DimensionItem)item;
                        foreach (FunctionParameter funParam 
                            in dimensionItem.ParameterFunctions)
                        {
                            if (funParam.FunctionId == functionName)
                            {
                                functionParameter = funParam;
                            }
                        }
                    }
                }
            }
            // Also reached for a complex function whose data item cannot be found, because
            // functionParameter then stays null.
            if (functionParameter == null)
            {
                ErrorMessage errorMessage = new ErrorMessage(String.Format(
                    Translations.Instance.MSGFUNCTIONDOESNOTEXIST,
                        functionName), location, false);
                return errorMessage;
            }
            return null;
        }

        /// <summary>
        /// Elements are exchanged in a fixed order that reading must follow. The type is written as
        /// its enum name. Display items are always written but read only when present. The fields
        /// from DisplayOrder on are read only when their element comes next, so data without them
        /// keeps the values already held.
        /// </summary>
        public void Exchange(IReportSerializer ser)
        {
            ser.Start("ReportParameter");
            parameterNo = ser.Exchange("ParameterNo", parameterNo);
            templateId = ser.Exchange("TemplateId", templateId);
            parameterName = ser.Exchange("ParameterName", parameterName);
            description = ser.Exchange("Description", description);
            promptText = ser.Exchange("PromptText", promptText);
            defaultValue = ser.Exchange("DefaultValue", defaultValue);
            if (ser.WriteMode) //Save report
            {
                string paramType = parameterType.ToString();
                paramType = ser.Exchange("ParameterType", paramType);
                ser.Start("displayitems");
                // Each pair is written as an id element followed by a name element, with no
                // wrapper per pair.
                foreach (string parameter in DisplayItems.Keys)
                {
                    ser.Exchange("displayitemid", parameter);
                    string diplayItem = DisplayItems[parameter].ToString();
                    diplayItem = ser.Exchange("displayitemname", diplayItem);
                }
                ser.End("displayitems");
            }
            else //Read report
            {
                string paramType = null;
                paramType = ser.Exchange("ParameterType", paramType);
                // A missing or unknown type name reads back as NotSpecified.
                parameterType = GetParameterType(paramType);
                if (ser.IsStartElement("displayitems"))
                {
                    if (!ser.IsEmptyElement)
                    {
                        ser.Start("displayitems");
                        // Pairs are read until displayitems ends and are added to the existing
                        // table; a repeated id makes Hashtable.Add throw.
                        while (ser.IsStartElement())
                        {
                            string key = "";
                            string value = "";
                            key = ser.Exchange("displayitemid", key);
                            value = ser.Exchange("displayitemname", value);
                            DisplayItems.Add(key, value);
                        }
                        ser.End("displayitems");
                    }
                    else //display items list is empty
                    {
                        // An empty element has no children, so it is entered with Start only.
                        ser.Start("displayitems");
                    }
                }
            }
            dimensionItemId = ser.Exchange("DimensionItemId", dimensionItemId);
            factItemId = ser.Exchange("FactItemId", factItemId);
            visible = ser.Exchange("Visible", visible);
            editable = ser.Exchange("Editable", editable);
            if (ser.WriteMode || ser.IsStartElement("DisplayOrder"))
            {
                displayOrder = ser.Exchange("DisplayOrder", displayOrder);
            }
            if (ser.WriteMode || ser.IsStartElement("ReferTo"))
            {
                referTo = ser.Exchange("ReferTo", referTo);
            }
            if (ser.WriteMode || ser.IsStartElement("MultiValue"))
            {
                multiValue = ser.Exchange("MultiValue", multiValue);
            }
            if (ser.WriteMode || ser.IsStartElement("data_type"))
            {
                // Stored as the enum's integer value and cast back on reading.
                dataType = (Datatype)ser.Exchange("data_type", (int)dataType);
            }
            if (ser.WriteMode || ser.IsStartElement("Mandatory"))
            {
                mandatory = ser.Exchange("Mandatory", mandatory);
            }
            ser.End("ReportParameter");
            // Both reading and writing leave the parameter Saved, which Validate needs before it
            // checks the name and items.
            state = ReportPatameterState.Saved;
        }
    }
}
