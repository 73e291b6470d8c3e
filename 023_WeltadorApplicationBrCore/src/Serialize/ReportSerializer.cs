/*
 * Reads and writes a whole report definition as XML through one set of Exchange methods. Each
 * method writes the given value when a writer is set, and otherwise reads, parses and returns the
 * stored value, so one code path defines both directions of the format. Start and End bracket each
 * value in an element. Lists, hashtables and ordered dictionaries hand each item to the item's own
 * Exchange call with this serializer. Exchange(string command) walks the fixed child sequence of
 * "report", moving values between the XML and the shared report book, system, execution and
 * parameter singletons. The reader is forward-only, so both directions must follow the same
 * element order, and optional elements are detected by name before they are consumed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.DesignElements;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Factory;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Core.Serialize
{
    /// <summary>
    /// The mode depends only on which of Reader and Writer is set; every method tests Writer first,
    /// so write mode wins when both are set. A mismatched closing tag on read does not throw; it
    /// sets IsErrorReadingXml, which Exchange(string command) reports after the report element is
    /// closed.
    /// </summary>
    public class ReportSerializer : IReportSerializer, ISerializer
    {
        /// <summary>
        /// Taken from the design template once, when the serializer is created, so every exchange
        /// of this instance reads from and fills that same book object.
        /// </summary>
        private readonly BrReportBook ReportBook = BrDesignTemplate.Instance.ReportBook;

        #region Constructor, destructor

        // default constructor
        public ReportSerializer() { }

        // for read mode
        public ReportSerializer(XmlReader reader)
        {
            // Read mode only: Writer stays null, so ReadMode is true and every Exchange call
            // parses instead of writing.
            Reader = reader;
        }

        // for write mode
        public ReportSerializer(XmlWriter writer)
        {
            Writer = writer;
            // The XML declaration is written here, so the first Start call writes the root element
            // directly after it.
            writer.WriteStartDocument();
        }
        #endregion

        #region IsEmptyElement, ReadMode, WriteMode, IsErrorReadingXml
        // Gets the value indicating whether the XmlReader is positioned on an empty element
        public bool IsEmptyElement
        {
            get
            {
                // Returns false when there is no reader, so write-mode callers need no separate
                // reader check.
                return (Reader != null) && (Reader.IsEmptyElement);
            }
        }

        public bool ReadMode
        {
            get { return Reader != null; }
        }

        public bool WriteMode
        {
            get { return Writer != null; }
        }

        /// <summary>
        /// Set only by End, when the reader's current name differs from the expected closing tag.
        /// This class never clears it, so one mismatch anywhere marks the whole read.
        /// </summary>
        public bool IsErrorReadingXml
        {
            get;
            private set;
        }
        #endregion

        public XmlReader Reader { get; set; }

        public XmlWriter Writer { get; set; }

        /// <summary>
        /// Close the serializer.
        /// </summary>
        public void Close()
        {
            // Closes the writer when one is set, otherwise the reader.
            if (Writer != null)
            {
                Writer.Close();
            }
            else
            {
                Reader.Close();
            }
        }

        /// <summary>
        /// Writes or reads the end tag with the given name.
        /// </summary>
        /// <param name="tag"></param>
        public void End(string tag)
        {
            if (Writer != null)
            {
                Writer.WriteEndElement();
            }
            else
            {
                // Reader.Name is the qualified name, so a prefixed element would not match a plain
                // tag. On a mismatch nothing is consumed and the reader stays on the unexpected
                // node.
                if (!Reader.Name.Equals(tag))
                {
                    IsErrorReadingXml = true;
                    return;
                }

                // ReadEndElement consumes the closing tag and moves on, so the next sibling's
                // IsStartElement check sees that sibling.
                Reader.ReadEndElement();
            }
        }

        #region Exchange Functions

        #region ExchangeObject(string tag, object value)
        /// <summary>
        /// Stores a string or double together with a type name, so reading restores the same CLR
        /// type. A double 2.5 becomes
        /// &lt;tag&gt;&lt;type&gt;double&lt;/type&gt;&lt;value&gt;2.5&lt;/value&gt;&lt;/tag&gt;.
        /// Any other value type throws ReportException while writing, and any other stored type
        /// name throws while reading. In read mode the value passed in is ignored.
        /// </summary>
        public object ExchangeObject(string tag, object value)
        {
            Start(tag);

            if (Writer != null)
            {
                if (value is string)
                {
                    string s = (string)value;
                    Exchange("type", "String");
                    Exchange("value", s);
                }
                else if (value is double)
                {
                    double d = (double)value;
                    Exchange("type", "double");
                    Exchange("value", d);
                }
                else
                {
                    throw new ReportException();
                }
            }
            else
            {
                // "type" is read first because its text decides which overload parses "value".
                string type = Exchange("type", "");
                if (type.Equals("String"))
                {
                    value = Exchange("value", "");
                }
                else if (type.Equals("double"))
                {
                    value = Exchange("value", (double)0);
                }
                else
                {
                    throw new ReportException();
                }
            }

            End(tag);

            return value;
        }
        #endregion

        #region DOUBLE
        /// <summary>
        /// Both directions use the invariant number format, so a file written under one culture
        /// parses under another. 1234.5 is always stored as "1234.5", never as "1234,5".
        /// </summary>
        public double Exchange(string tag, double value)
        {
            Start(tag);

            if (Writer != null)
            {
                Writer.WriteValue(value.ToString(CultureInfo.InvariantCulture.NumberFormat));
            }
            else
            {
                value = double.Parse(Reader.ReadString(), CultureInfo.InvariantCulture.NumberFormat);
            }

            End(tag);

            return value;
        }
        #endregion

        #region INTEGER
        public int Exchange(string tag, int value)
        {
            Start(tag);

            if (Writer != null)
            {
                // XmlWriter.WriteValue writes the int in XML Schema form: plain digits with an
                // optional minus sign, independent of culture.
                Writer.WriteValue(value);
            }
            else
            {
                // Digit text as written above parses back to the same value. Text that is not an
                // integer throws FormatException.
                value = int.Parse(Reader.ReadString());
            }

            End(tag);

            return value;
        }
        #endregion

        #region LONG
        public long Exchange(string tag, long value)
        {
            Start(tag);

            if (Writer != null)
            {
                Writer.WriteValue(value);
            }
            else
            {
                // Text outside the long range throws OverflowException, and non-numeric text
                // throws FormatException.
                value = long.Parse(Reader.ReadString());
            }

            End(tag);

            return value;
        }
        #endregion

        #region BOOLEAN
        public bool Exchange(string tag, bool value)
        {
            Start(tag);

            if (Writer != null)
            {
                // bool.ToString gives "True" or "False". bool.Parse accepts those and ignores
                // case, so "true" and "false" read back as well.
                Writer.WriteValue(value.ToString());
            }
            else
            {
                value = bool.Parse(Reader.ReadString());
            }

            End(tag);

            return value;
        }
        #endregion

        #region STRING
        public string Exchange(string tag, string value)
        {
            if (Writer != null)
            {
                Start(tag);
                Writer.WriteString(value);
                End(tag);
            }
            else
            {
                // The empty-element test must come before Start. ReadStartElement on <tag />
                // consumes the whole element and there is no end tag, so End is skipped here and
                // <tag /> reads as "". The test looks at the current node, not at the tag name.
                if (Reader.IsEmptyElement)
                {
                    value = "";
                    Start(tag);
                }
                else
                {
                    Start(tag);
                    // For <tag></tag> this branch runs and ReadString returns "", so both empty
                    // forms read as "".
                    value = Reader.ReadString();
                    End(tag);
                }
            }

            return value;
        }
        #endregion

        #region List
        /// <summary>
        /// Exchanges a List
        /// </summary>
        /// <typeparam name="T">Has to be IReportSerializeable</typeparam>
        /// <param name="tag"></param>
        /// <param name="type"></param>
        /// <param name="array"></param>
        /// <returns></returns>
        public List<T> Exchange<T>(string tag, Type type, List<T> array)
        {
            // In write mode each item writes its own element inside the wrapper tag. Items must
            // therefore implement IReportSerializeable, or the cast throws InvalidCastException.
            // The list must not be null and is returned unchanged.
            if (Writer != null)
            {
                Start(tag);
                foreach (T elem in array)
                {
                    ((IReportSerializeable)elem).Exchange(this);
                }

                End(tag);

                return array;
            }

            // In read mode the incoming list is replaced, so callers may pass null, as the
            // parameter and global-parameter blocks do.
            array = new List<T>();

            if (Reader.IsEmptyElement)
            {
                Start(tag);
            }
            else
            {
                Start(tag);

                // The constructor is looked up on type, not on T, so callers can name a concrete
                // class for an interface element type. An interface such as IReportSheet has no
                // constructors, so GetConstructor returns null and each item is created by
                // CoreUtil.CreateSerializableObject instead.
                ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes);

                // Each child element is one item. The loop stops at the closing tag, where
                // IsStartElement is false. Each item's Exchange must consume exactly its own
                // element, or the next pass starts on the wrong node.
                while (Reader.IsStartElement())
                {
                    T elem;
                    if (ctor != null)
                    {
                        elem = (T)ctor.Invoke(null);
                    }
                    else
                    {
                        elem = (T)(object)CoreUtil.CreateSerializableObject(type);
                    }

                    ((IReportSerializeable)elem).Exchange(this);
                    array.Add(elem);
                }

                End(tag);
            }

            return array;
        }
        #endregion

        #region Hashtable
        public Hashtable Exchange(string tag, Type keyType, Type elemType, Hashtable table)
        {
            #region Check if type is IStringSerializer or IReportSerializer
            // Interfaces have no constructors, so these substitutions give the read loop concrete
            // classes; for example, typeof(IStringSerializer) becomes typeof(StringSerializer).
            // Any other interface passed for reading reaches the missing-constructor exception
            // below.
            if (keyType == typeof(IStringSerializer))
            {
                keyType = typeof(StringSerializer);
            }

            if (elemType == typeof(IStringSerializer))
            {
                elemType = typeof(StringSerializer);
            }

            if (keyType == typeof(IReportSerializer))
            {
                keyType = typeof(ReportSerializer);
            }

            if (elemType == typeof(IReportSerializer))
            {
                elemType = typeof(ReportSerializer);
            }
            #endregion

            if (Writer != null)
            {
                Start(tag);

                // Pairs are written as flat siblings, key element first and then value element,
                // with no element per pair; the reader relies on that alternation. Hashtable
                // enumeration order is unspecified, so the order of pairs in the file is not
                // fixed.
                foreach (IReportSerializeable keyObj in table.Keys)
                {
                    keyObj.Exchange(this);
                    var elemObj = (IReportSerializeable)table[keyObj];
                    elemObj.Exchange(this);
                }
                End(tag);

                return table;
            }


            table = new Hashtable();

            if (Reader.IsEmptyElement)
            {
                Start(tag);
            }
            else
            {
                Start(tag);

                // Unlike the list overload, there is no factory fallback. A missing parameterless
                // constructor on either type throws ReportException with a translated message
                // naming the type, before any pair is read.
                ConstructorInfo keyCtor = keyType.GetConstructor(Type.EmptyTypes);
                ConstructorInfo elemCtor = elemType.GetConstructor(Type.EmptyTypes);

                if (keyCtor == null)
                {
                    throw new ReportException(String.Format(Translations.Instance.MSGRPTSERIALIZERMISSINGCONS,
                                                            keyType.Name));
                }

                if (elemCtor == null)
                {
                    throw new ReportException(String.Format(Translations.Instance.MSGRPTSERIALIZERMISSINGCONS,
                                                            elemType.Name));
                }

                IReportSerializeable keyObj;
                IReportSerializeable elemObj;

                while (Reader.IsStartElement())
                {
                    // Fresh objects are created for each pair, and the key is read before the
                    // value, matching the write order.
                    keyObj = (IReportSerializeable)keyCtor.Invoke(null);
                    elemObj = (IReportSerializeable)elemCtor.Invoke(null);

                    keyObj.Exchange(this);
                    elemObj.Exchange(this);

                    // A pair whose key is already present with an equal value is skipped. A
                    // repeated key with a different value reaches Hashtable.Add, which throws
                    // ArgumentException for an existing key. Keys are matched with the key class's
                    // Equals and GetHashCode.
                    if (!(table.ContainsKey(keyObj) && table[keyObj].Equals(elemObj)))
                    {
                        table.Add(keyObj, elemObj);
                    }
                }
                End(tag);
            }

            return table;
        }

        #endregion

        #region ExchangeNumber
        /// <summary>
        /// Converts numeric text to the invariant form for storage. When writing, value is parsed
        /// with the current culture: under a culture with a comma decimal separator, "1,5" becomes
        /// 1.5 and is stored as "1.5". Text that does not parse, such as "n/a", is stored
        /// unchanged.
        /// </summary>
        public string ExchangeNumber(string tag, string value)
        {
            if (Writer != null)
            {
                Start(tag);

                double number;
                string strNumber;
                try
                {
                    number = double.Parse(value);
                    strNumber = number.ToString(CultureInfo.InvariantCulture);
                }
                catch (System.FormatException)
                {
                    strNumber = value;
                }
                Writer.WriteString(strNumber);
                End(tag);
            }
            else
            {
                if (Reader.IsEmptyElement)
                {
                    value = "";
                    Start(tag);
                }
                else
                {
                    Start(tag);

                    // Reading reverses the write step: stored "1.5" becomes "1,5" when the
                    // installed UI culture uses a comma. Non-numeric text passes through as
                    // stored, and an empty element gives "".
                    string s = Reader.ReadString();
                    try
                    {
                        // The stored value is invariant; InstalledUICulture is the operating
                        // system UI culture used for display.
                        double d = double.Parse(s, CultureInfo.InvariantCulture);
                        value = d.ToString(CultureInfo.InstalledUICulture);
                    }
                    catch (System.FormatException)
                    {
                        value = s;
                    }

                    End(tag);
                }
            }

            return value;
        }
        #endregion

        #region IsStartElement
        /// <summary>
        /// Needs a reader. Reader.IsStartElement first skips whitespace, comments and processing
        /// instructions, so repeated calls never move past an element.
        /// </summary>
        public bool IsStartElement()
        {
            return Reader.IsStartElement();
        }

        /// <summary>
        /// Returns true in write mode, so blocks guarded only by IsStartElement(name) in
        /// Exchange(string command) are still written. The match uses the local name and ignores
        /// prefixes, unlike End.
        /// </summary>
        public bool IsStartElement(string name)
        {
            if (Reader == null)
            {
                return true; //old ReportServerMethod, write mode
            }
            return Reader.IsStartElement() && Reader.LocalName.Equals(name);
        }
        #endregion

        #region Start
        /// <summary>
        /// Writes or reads the start tag with the given name.
        /// </summary>
        /// <param name="tag"></param>
        public void Start(string tag)
        {
            // In read mode ReadStartElement throws XmlException when the current element has
            // another name. A missing required element therefore fails hard here, while a wrong
            // closing tag only sets a flag in End.
            if (Writer != null)
            {
                Writer.WriteStartElement(tag);
            }
            else
            {
                Reader.ReadStartElement(tag);
            }
        }
        #endregion

        #region OrderedDictionary
        /// <summary>
        /// Keeps insertion order and keys each item by its own Key. When writing, values that do
        /// not implement IReportSerializeableWithKey are skipped without notice, so they are absent
        /// on the next read. When reading, the incoming dictionary is replaced. A type without a
        /// parameterless constructor throws NotSupportedException at the first item, and a repeated
        /// Key makes OrderedDictionary.Add throw ArgumentException.
        /// </summary>
        public OrderedDictionary Exchange2(string tag, Type type, OrderedDictionary array)
        {
            if (Writer != null)
            {
                Start(tag);
                foreach (DictionaryEntry item in array)
                {
                    if (item.Value is IReportSerializeableWithKey)
                    {
                        ((IReportSerializeableWithKey)item.Value).Exchange(this);
                    }
                }
                End(tag);

                return array;
            }

            array = new OrderedDictionary();

            if (Reader.IsEmptyElement)
            {
                Start(tag);
            }
            else
            {
                Start(tag);

                ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes);

                while (Reader.IsStartElement())
                {
                    if (ctor != null)
                    {
                        var elem = (IReportSerializeableWithKey)ctor.Invoke(null);
                        elem.Exchange(this);
                        array.Add((elem).Key, elem);
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }

                End(tag);
            }
            return array;
        }
        #endregion

        /// <summary>
        /// Each block below is one child of "report", in a fixed order. Blocks guarded by WriteMode
        /// || IsStartElement(name), or by the name alone (true while writing), are always written
        /// and optional on read. report, datasources and sheets are required, and Start throws if
        /// they are missing. An unrecognised optional element matches no later check, and
        /// End("report") then sets IsErrorReadingXml. A new element must be added at the same
        /// position for both directions.
        /// </summary>
        public void Exchange(string command)
        {
            // Reading starts from a cleared object store and from writeback defaults: all
            // writeback allowed, modified writeback not allowed. The AllowedAllWriteback and
            // AllowedModifiedWriteback elements overwrite these when present.
            if (!WriteMode)
            {
                SerializingObjectStore.Instance.Clear();
                ReportBook.AllowAllWriteback = true;
                ReportBook.AllowModifiedWb = false;
            }
            // Reset in both modes, so only what happens during this exchange can leave the book
            // obsolete for the check after End("report").
            ReportBook.Obsolete = false;

            Start("report");

            #region CMD
            if (IsStartElement("command"))
            {
                // When writing, the command argument is stored and written; when reading, the
                // argument is ignored and the stored text replaces it. Mode changes only on read,
                // and the comparison is case-sensitive. "execute" gives Execute and "report" gives
                // Report, while "Execute" or any other text gives Design.
                BrSystemTemplate.Instance.Command = Exchange("command", command);

                if (ReadMode) //read the values from the string
                {
                    if (BrSystemTemplate.Instance.Command.Equals("design"))
                    {
                        BrSystemTemplate.Instance.Mode = ReportMode.Design;
                    }
                    else if (BrSystemTemplate.Instance.Command.Equals("execute"))
                    {
                        BrSystemTemplate.Instance.Mode = ReportMode.Execute;
                    }
                    else if (BrSystemTemplate.Instance.Command.Equals("report"))
                    {
                        BrSystemTemplate.Instance.Mode = ReportMode.Report;
                    }
                    else
                    {
                        BrSystemTemplate.Instance.Mode = ReportMode.Design;
                    }
                }
            }
            else //If there is no "command" here the report is opened from Publish Canvas's Analyze
            {
                BrSystemTemplate.Instance.Mode = ReportMode.Design;
            }
            #endregion

            #region BrSystemTemplate.Instance.DataSources
            // Required, since there is no name guard. A document without datasources fails in
            // Start.
            BrSystemTemplate.Instance.DataSources = Exchange("datasources", typeof(DataSource), BrSystemTemplate.Instance.DataSources);
            #endregion

            #region TemplateId, TemplateDescription, ViewId
            // Only template_id is checked; report_description is then read unconditionally, so the
            // two elements must stay adjacent and in this order.
            if (WriteMode || IsStartElement("template_id"))
            {
                ReportBook.TemplateId = Exchange("template_id", ReportBook.TemplateId);
                ReportBook.ReportDescription = Exchange("report_description", ReportBook.ReportDescription);
            }
            #endregion

            #region Report criterias
            // The wrapper element is handled here, and ReportCriterias exchanges its own content
            // inside it.
            if (WriteMode || IsStartElement("report_criteria"))
            {
                Start("report_criteria");
                ReportBook.ReportCriterias.Exchange(this);
                End("report_criteria");
            }
            #endregion

            #region Sheets
            // Writing stores the current expand-list separator. Reading puts the stored text into
            // PreviousListSeparator and ignores the value passed in. The tag spelling is part of
            // the stored format and must match existing documents.
            if (WriteMode || IsStartElement("PreviousListSeperator"))
            {
                BrSystemTemplate.Instance.PreviousListSeparator = Exchange("PreviousListSeperator", StringUtil.ReportExpandListSep);
            }

            // Required element. IReportSheet is an interface, so each sheet is created by
            // CoreUtil.CreateSerializableObject.
            ReportBook.ReportSheets = Exchange("sheets", typeof(IReportSheet), ReportBook.ReportSheets);

            // Repair the repeating sheet list after serializing, if the parent sheet name has been changed
            if (ReadMode)
            {
                // Runs backwards because RemoveAt shifts later items down; starting from the end
                // keeps the indices still to visit valid. Generated repeating sheets take their
                // parent's design sheet and join its GeneratedSheetList once. Without a parent
                // found they keep what was read. Any other sheet without a design sheet is
                // dropped.
                for (int i = ReportBook.ReportSheets.Count - 1; i >= 0; i--)
                {
                    var sheet = ReportBook.ReportSheets[i];
                    if (sheet.IsRepeatingSheet && !sheet.IsOriginalSheet)
                    {
                        // Each generated repeating sheet shares its parent's design sheet when
                        // the parent is found.
                        var parentSheet = ReportBook.GetReportSheet(sheet.ParentSheetName);
                        if (parentSheet != null)
                        {
                            sheet.ExcelDesignSheet = parentSheet.ExcelDesignSheet;
                        }
                        if (parentSheet != null && !parentSheet.GeneratedSheetList.Contains(sheet))
                        {
                            parentSheet.GeneratedSheetList.Add(sheet);
                        }
                    }
                    else
                    {
                        if (sheet.ExcelDesignSheet == null)
                        {
                            ReportBook.ReportSheets.RemoveAt(i);
                        }
                    }
                }
            }
            #endregion

            #region UsedFactMaps, UnusedFactMaps
            // Both lists are stored as one "^"-joined string element each.
            ExchangeUsedFactMaps(this);
            ExchangeUnusedFactMaps(this);
            #endregion

            #region Parameters

            if (WriteMode)
            {
                // Sorted in place before writing, so the stored order follows the parameters' own
                // ordering and the live list stays sorted as well.
                BrExecutionContext.ParameterUtil.AllParameters.Sort();
                BrExecutionContext.ParameterUtil.AllParameters = Exchange("Parameters", typeof(ReportParameter), BrExecutionContext.ParameterUtil.AllParameters);
            }
            else if (IsStartElement("Parameters"))
            {
                BrExecutionContext.ParameterUtil.AllParameters = Exchange("Parameters", typeof(ReportParameter), BrExecutionContext.ParameterUtil.AllParameters);
                // Reading replaces the whole list, then display order is recomputed from the
                // loaded parameters.
                BrExecutionContext.ParameterUtil.SetParameterDisplayOrder();
            }

            if (WriteMode)
            {
                // Only the values of ParamInputs are stored. Reading clears the inputs and
                // rebuilds the keys from each value's Name; null is passed because the list
                // overload creates the list.
                List<ReportParameterValue> paramValues = new List<ReportParameterValue>(BrExecutionTemplate.Instance.ParamInputs.Values);
                Exchange("ParameterValues", typeof(ReportParameterValue), paramValues);
            }
            else if (IsStartElement("ParameterValues"))
            {
                List<ReportParameterValue> paramValues = Exchange<ReportParameterValue>("ParameterValues", typeof(ReportParameterValue), null);
                BrExecutionTemplate.Instance.ParamInputs.Clear();
                foreach (ReportParameterValue rpv in paramValues)
                {
                    BrExecutionTemplate.Instance.ParamInputs.Add(rpv.Name, rpv);
                }
            }

            #endregion

            #region Context Sub Variables
            if (WriteMode)
            {
                // Same value-only pattern: on read, the context variables are cleared and re-keyed
                // by each variable's Name.
                List<ContextSubVariable> cVariables = new List<ContextSubVariable>(BrExecutionContext.ParameterUtil.ContextVariables.Values);
                Exchange("CSVariables", typeof(ContextSubVariable), cVariables);
            }
            else if (IsStartElement("CSVariables"))
            {
                List<ContextSubVariable> cVariables = Exchange<ContextSubVariable>("CSVariables", typeof(ContextSubVariable), null);
                BrExecutionContext.ParameterUtil.ContextVariables.Clear();
                foreach (ContextSubVariable csv in cVariables)
                {
                    BrExecutionContext.ParameterUtil.ContextVariables.Add(csv.Name, csv);
                }
            }
            #endregion

            #region ACCESS
            // Always written, since IsStartElement returns true while writing. The return values
            // are discarded, so on read these elements are only consumed to keep the reader
            // aligned and the access settings stay unchanged. design_pivot is always written as
            // false.
            if (IsStartElement("access"))
            {
                Start("access");

                Exchange("analyse_result", BrSystemTemplate.Instance.AccessAnalyzeResult);
                Exchange("design_pivot", false); // '<design_pivot /> was dropped in version 1.0.0.1 and handled for backword compatibility (DesignPivot is not used now)
                Exchange("design_report", BrSystemTemplate.Instance.AccessDesignReport);
                Exchange("write_back", BrSystemTemplate.Instance.AccessWriteBack);
                Exchange("publish", BrSystemTemplate.Instance.AccessPublish);
                Exchange("unpublish", BrSystemTemplate.Instance.AccessUnpublish);

                End("access");
            }
            #endregion

            #region BAVERSION
            if (IsStartElement("BAVersion"))
            {
                // Cleared in both directions: when writing, the current version is written and
                // then cleared too, so BaVersion is empty after this block either way.
                BrSystemTemplate.Instance.BaVersion = Exchange("BAVersion", BrSystemTemplate.Instance.BaVersion);
                BrSystemTemplate.Instance.BaVersion = string.Empty;
                //version is no longer needed, after we read it from DSRD. This ensures VCB generated DSRD will be the same for different clients.
            }
            #endregion

            #region ASK FOR CACHE
            // As with the other name-only guards below, a missing element on read leaves the
            // current setting untouched, and writing always emits it.
            if (IsStartElement("ShowCacheDialog"))
            {
                BrSystemTemplate.Instance.AskForCache = Exchange("ShowCacheDialog", BrSystemTemplate.Instance.AskForCache);
            }
            #endregion

            #region ALLOWED MODIFIED WB
            // In write mode this behaves like a name-only guard. On read, a missing element keeps
            // the defaults set at the start.
            if (WriteMode || IsStartElement("AllowedModifiedWriteback"))
            {
                ReportBook.AllowModifiedWb = Exchange("AllowedModifiedWriteback", ReportBook.AllowModifiedWb);
            }

            if (WriteMode || IsStartElement("AllowedAllWriteback"))
            {
                ReportBook.AllowAllWriteback = Exchange("AllowedAllWriteback", ReportBook.AllowAllWriteback);
            }
            #endregion

            #region DISABLE EU EXECUTION
            if (IsStartElement("DisableEUExecute"))
            {
                ReportBook.DisableEndUserExecution = Exchange("DisableEUExecute", ReportBook.DisableEndUserExecution);
            }
            #endregion

            #region Result Compression
            if (IsStartElement("UseResultSetCompression"))
            {
                // The UseResultSetCompression is disabled. All compression will be done
                // inside the internal dataset. The setting is kept for downward compatibility.
                ReportBook.UseResultSetCompression = Exchange("UseResultSetCompression", ReportBook.UseResultSetCompression);
                // Whatever was read or written, the setting ends up true. The exchange still runs,
                // so the element is consumed on read and emitted on write.
                ReportBook.UseResultSetCompression = true;
            }
            #endregion

            #region Enable Debug Console
            if (IsStartElement("EnableDebugConsole"))
            {
                BrSystemTemplate.Instance.EnableDebugConsole = Exchange("EnableDebugConsole", BrSystemTemplate.Instance.EnableDebugConsole);
                // Forced the same way: EnableDebugConsole is true after this block whenever it
                // runs, which includes every write.
                BrSystemTemplate.Instance.EnableDebugConsole = true;
            }
            #endregion

            #region SHOW DSRD
            if (IsStartElement("ShowDsrd"))
            {
                BrSystemTemplate.Instance.ShowDsrd = Exchange("ShowDsrd", BrSystemTemplate.Instance.ShowDsrd);
            }
            #endregion

            #region SHOW DATASET
            if (IsStartElement("ShowDataSet"))
            {
                BrSystemTemplate.Instance.ShowDataSet = Exchange("ShowDataSet", BrSystemTemplate.Instance.ShowDataSet);
            }
            #endregion

            #region REMOVE BA CONNECTION
            if (IsStartElement("RemoveBAConnection"))
            {
                BrSystemTemplate.Instance.RemoveBaConnection = Exchange("RemoveBAConnection", BrSystemTemplate.Instance.RemoveBaConnection);
            }
            #endregion

            #region USE ZERO VALUES WBS
            if (WriteMode || IsStartElement("WritebackZeroValues"))
            {
                ReportBook.WritebackZero = Exchange("WritebackZeroValues", ReportBook.WritebackZero);
            }
            #endregion

            #region USE BLANK VALUES WBS
            if (WriteMode || IsStartElement("WritebackNullValues"))
            {
                ReportBook.WritebackNull = Exchange("WritebackNullValues", ReportBook.WritebackNull);
            }
            #endregion

            #region Allow Writeback comparing during preparation of Writeback values
            if (WriteMode || IsStartElement("AllowWritebackComparison"))
            {
                ReportBook.AllowDbWritebackComparison = Exchange("AllowWritebackComparison", ReportBook.AllowDbWritebackComparison);
            }
            #endregion

            #region SELECTED SOURCE TYPE

            // The guard is name-only, so this is always written. Used source types follow only if
            // any exist on write, or if their wrapper element comes next on read.
            if (IsStartElement("SelectedSourceType"))
            {
                ReportBook.SelectedSourceType = Exchange("SelectedSourceType", ReportBook.SelectedSourceType);

                if (WriteMode)
                {
                    if (BrSystemTemplate.Instance.UsedSourceTypes.Count > 0)
                    {
                        // Name and type elements alternate directly inside the wrapper, with no
                        // element per entry; the reader pairs them back up in that order.
                        Start("Used_Source_Types");
                        {
                            foreach (var item in BrSystemTemplate.Instance.UsedSourceTypes)
                            {
                                Exchange("Used_Source_Name", item.Key);
                                Exchange("Used_Source_Type", item.Value);
                            }
                        }
                        End("Used_Source_Types");
                    }
                }
                else
                {
                    if (IsStartElement("Used_Source_Types"))
                    {
                        Start("Used_Source_Types");
                        {
                            // Each pass consumes one name and one type. Entries are added to the
                            // existing collection, which is not cleared first.
                            while (IsStartElement())
                            {
                                string sourceName = null;
                                sourceName = Exchange("Used_Source_Name", sourceName);
                                string sourceType = null;
                                sourceType = Exchange("Used_Source_Type", sourceType);
                                BrSystemTemplate.Instance.UsedSourceTypes.Add(sourceName, sourceType);
                            }
                        }
                        End("Used_Source_Types");
                    }
                }
            }
            #endregion

            #region USE ZERO INSTEAD OF NULL IN EXCEL
            if (WriteMode || IsStartElement("TreatNullAsZero"))
            {
                ReportBook.TreatNullAsZero = Exchange("TreatNullAsZero", ReportBook.TreatNullAsZero);
            }
            #endregion

            #region Autofit columns in Excel

            if (WriteMode || IsStartElement("AutoFitColumn"))
            {
                ReportBook.AutoFitColumn = Exchange("AutoFitColumn", ReportBook.AutoFitColumn);
            }
            #endregion

            #region Enable WELTADOR calculation engine for current report
            if (WriteMode || IsStartElement("EnableWeltadorCalc"))
            {
                ReportBook.EnableWeltadorCalc = Exchange("EnableWeltadorCalc", ReportBook.EnableWeltadorCalc);
            }
            #endregion

            #region OPTIMIZE EXPANSION
            if (WriteMode || IsStartElement("OptimizeExpansion"))
            {
                ReportBook.OptimizeExpansion = Exchange("OptimizeExpansion", ReportBook.OptimizeExpansion);
                // The "|| true" leaves OptimizeExpansion true after this block, whatever was
                // stored or held.
                ReportBook.OptimizeExpansion = ReportBook.OptimizeExpansion || true;
            }
            #endregion

            #region SHOW WITH PDF

            if (WriteMode || IsStartElement("ShowWithPDF"))
            {
                ReportBook.ShowWithPdf = Exchange("ShowWithPDF", ReportBook.ShowWithPdf);
            }

            #endregion

            #region DesignModeRange

            if (IsStartElement("DesignModeRanges"))
            {
                if (WriteMode)
                {
                    // Ranges are held as string pairs, but the hashtable overload needs
                    // serializable objects. Each name and address is therefore wrapped in a string
                    // serializer from the factory before writing.
                    var ht = new Hashtable();
                    foreach (KeyValuePair<string, string> de in ReportBook.DesignModeRanges)
                    {
                        var keyObj =
                            SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
                        keyObj.Value = de.Key;

                        var valueObj =
                            SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
                        valueObj.Value = de.Value;

                        ht.Add(keyObj, valueObj);
                    }

                    Exchange("DesignModeRanges", typeof(IStringSerializer), typeof(IStringSerializer), ht);
                }
                else
                {
                    Hashtable ht = new Hashtable();

                    // The empty table passed in is replaced by the one the exchange builds.
                    ht = Exchange("DesignModeRanges", typeof(IStringSerializer), typeof(IStringSerializer), ht);
                    NameManager.RepairNameRanges(ht, ReportBook.ReportSheets);
                    foreach (DictionaryEntry item in ht)
                    {
                        var name = (IStringSerializer)item.Key;
                        var address = (IStringSerializer)item.Value;

                        // Qualified names split at the first "!": "'Sales 2'!Total" goes to sheet
                        // "Sales 2", with apostrophes trimmed, under the local name "Total". Names
                        // whose sheet is not found are dropped. An existing local or global entry
                        // is kept, not overwritten. Since hashtable order is unspecified, which of
                        // two colliding stored names wins is not fixed.
                        if (name.Value.Contains("!"))
                        {
                            //*has a sheet qualifier*
                            var localName = name.Value.Substring(name.Value.IndexOf("!", StringComparison.Ordinal) + 1); //local name
                            string localSheetName = name.Value.Substring(0, name.Value.IndexOf("!", StringComparison.Ordinal)).Trim('\''); //name of the sheet
                            var localSheet = ReportBook.GetReportSheet(localSheetName); //get the sheet

                            // The duplicate check uses the local name under which the entry is
                            // stored.
                            if (localSheet != null && !localSheet.DesignModeRanges.ContainsKey(localName))
                            {
                                localSheet.DesignModeRanges.Add(localName, address.Value);
                            }
                        }
                        else
                        {
                            //global
                            if (!ReportBook.DesignModeRanges.ContainsKey(name.Value))
                            {
                                ReportBook.DesignModeRanges.Add(name.Value, address.Value);
                            }
                        }
                    }
                }
            }
            #endregion

            #region Executed Mode Ranges

            // Same layout and same read-time distribution as the design-mode ranges, applied to
            // the executed-mode collections of the book and its sheets.
            if (IsStartElement("ExecutedModeRanges"))
            {
                if (WriteMode)
                {
                    var ht = new Hashtable();
                    foreach (KeyValuePair<string, string> de in ReportBook.ExecutedModeRanges)
                    {
                        var keyObj =
                            SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
                        keyObj.Value = de.Key;

                        var valueObj =
                            SerializerFactory.GetSerializer(SerializerType.String) as IStringSerializer;
                        valueObj.Value = de.Value;

                        ht.Add(keyObj, valueObj);
                    }

                    Exchange("ExecutedModeRanges", typeof(IStringSerializer), typeof(IStringSerializer), ht);
                }
                else
                {
                    var ht = new Hashtable();

                    ht = Exchange("ExecutedModeRanges", typeof(IStringSerializer), typeof(IStringSerializer), ht);

                    NameManager.RepairNameRanges(ht, ReportBook.ReportSheets);
                    foreach (DictionaryEntry item in ht)
                    {
                        var key = (IStringSerializer)item.Key;
                        var value = (IStringSerializer)item.Value;

                        if (key.Value.Contains("!"))
                        {
                            //has a sheet qualifier
                            var localName = key.Value.Substring(key.Value.IndexOf("!", StringComparison.Ordinal) + 1); //local name
                            string localSheetName = key.Value.Substring(0, key.Value.IndexOf("!", StringComparison.Ordinal)).Trim('\''); //name of the sheet
                            var localSheet = ReportBook.GetReportSheet(localSheetName); //get the sheet

                            // Same local-name duplicate check as in design mode ranges.
                            if (localSheet != null && !localSheet.ExecutedModeRanges.ContainsKey(localName))
                            {
                                localSheet.ExecutedModeRanges.Add(localName, value.Value);
                            }
                        }
                        else
                        {
                            //global executedModeRanges
                            if (!ReportBook.ExecutedModeRanges.ContainsKey(key.Value))
                            {
                                ReportBook.ExecutedModeRanges.Add(key.Value, value.Value);
                            }
                        }
                    }
                }
            }
            #endregion

            #region Serialize chart sheets

            if (WriteMode || IsStartElement("SerializeChartSheets"))
            {
                // Stored directly as a hashtable of string serializers; reading replaces the
                // book's table with the one read.
                ReportBook.SerializeChartSheets = Exchange("SerializeChartSheets", typeof(IStringSerializer), typeof(IStringSerializer), ReportBook.SerializeChartSheets);
            }
            #endregion

            #region Serialize hidden chart design

            if (WriteMode || IsStartElement("SerializeHiddenChartDesign"))
            {
                ReportBook.SerializeHiddenChartDesign = Exchange("SerializeHiddenChartDesign", typeof(IStringSerializer), typeof(IStringSerializer), ReportBook.SerializeHiddenChartDesign);
            }
            #endregion

            #region User sheets
            if (IsStartElement("EndUserModeAddedSheets"))
            {
                // Outside Report mode the list is emptied first, so an empty element is written
                // and the live list stays empty afterwards. On read, items are created by
                // CoreUtil.CreateSerializableObject because the element type is an interface.
                if (WriteMode)
                {
                    //in execute mode serialize in all the modes to the DSRD too
                    //in design/report mode clean the list before serializing new user sheet list
                    if (BrSystemTemplate.Instance.Mode == ReportMode.Report)
                    {
                        BrExecutionTemplate.Instance.EndUserModeAddedSheets = Exchange("EndUserModeAddedSheets", typeof(IStringSerializer), BrExecutionTemplate.Instance.EndUserModeAddedSheets);
                    }
                    else
                    {
                        BrExecutionTemplate.Instance.EndUserModeAddedSheets.Clear();
                        BrExecutionTemplate.Instance.EndUserModeAddedSheets = Exchange("EndUserModeAddedSheets", typeof(IStringSerializer), BrExecutionTemplate.Instance.EndUserModeAddedSheets);
                    }
                }
                else
                {
                    BrExecutionTemplate.Instance.EndUserModeAddedSheets = Exchange("EndUserModeAddedSheets", typeof(IStringSerializer), BrExecutionTemplate.Instance.EndUserModeAddedSheets);
                }
            }
            #endregion

            #region RepeatingSheetLimit
            if (IsStartElement("RepeatingSheetLimit"))
            {
                ReportBook.RepeatingSheetLimit = Exchange("RepeatingSheetLimit", ReportBook.RepeatingSheetLimit);
            }
            #endregion

            #region Global Parameters
            List<GlobalParameter> globalVariables = null;
            if (WriteMode)
            {
                // globalVariables is null on read, so the list overload creates it.
                // GlobalParameters is then cleared and rebuilt by each parameter's Name.
                globalVariables = new List<GlobalParameter>(BrExecutionContext.ParameterUtil.GlobalParameters.Values);
                Exchange("GlobalParameterValues", typeof(GlobalParameter), globalVariables);
            }
            else if (IsStartElement("GlobalParameterValues"))
            {
                globalVariables = Exchange("GlobalParameterValues", typeof(GlobalParameter), globalVariables);
                BrExecutionContext.ParameterUtil.GlobalParameters.Clear();
                foreach (var gv in globalVariables)
                {
                    BrExecutionContext.ParameterUtil.GlobalParameters.Add(gv.Name, gv);
                }
            }
            #endregion

            #region Functions
            if (WriteMode || IsStartElement("FunctionParameters"))
            {
                // Reading replaces the whole function list with the stored one.
                BrSystemTemplate.Instance.AllSimpleFunctions = Exchange("FunctionParameters", typeof(FunctionParameter), BrSystemTemplate.Instance.AllSimpleFunctions);
            }
            #endregion

            #region Advanced optimization
            // Unlike most optional settings, a missing element on read resets the flag to false
            // instead of keeping the previous value; the basic-optimization block below does the
            // same.
            if (WriteMode || IsStartElement("UseAdvancedOptimization"))
            {
                ReportBook.UseAdvancedOptimization = Exchange("UseAdvancedOptimization", ReportBook.UseAdvancedOptimization);
            }
            else
            {
                ReportBook.UseAdvancedOptimization = false;
            }
            #endregion

            #region Basic optimization
            if (WriteMode || IsStartElement("UseBasicOptimization"))
            {
                ReportBook.UseBasicOptimization = Exchange("UseBasicOptimization", ReportBook.UseBasicOptimization);
            }
            else
            {
                ReportBook.UseBasicOptimization = false;
            }
            #endregion

            #region Report definition Id
            if (WriteMode || IsStartElement("report_definition_id"))
            {
                ReportBook.ReportDefinitionId = Exchange("report_definition_id", ReportBook.ReportDefinitionId);
            }
            #endregion

            #region Book slicer
            // The slicer list follows only when slicing is enabled, in both directions, so the
            // flag must be exchanged first. The list element is omitted on write when empty. On
            // read, ids are resolved through the system template and appended without clearing the
            // list.
            if (WriteMode || IsStartElement("book_slicer_enabled"))
            {
                ReportBook.BookSlicerEnabled = Exchange("book_slicer_enabled", ReportBook.BookSlicerEnabled);

                // Exchange book slicer item list (only when enabled)
                if (ReportBook.BookSlicerEnabled)
                {
                    if (WriteMode)
                    {
                        if (ReportBook.SlicerItemList.Count > 0)
                        {
                            Start("slicer_item_list");
                            foreach (MetaDataItem item in ReportBook.SlicerItemList)
                            {
                                // Only each metadata item's Id is stored.
                                Exchange("item", item.Id);
                            }
                            End("slicer_item_list");
                        }
                    }
                    else
                    {
                        if (IsStartElement("slicer_item_list"))
                        {
                            Start("slicer_item_list");

                            while (IsStartElement())
                            {
                                string itemId = null;
                                itemId = Exchange("item", itemId);
                                ReportBook.SlicerItemList.Add(BrSystemTemplate.Instance.GetMetaDataItem(itemId));
                            }
                            End("slicer_item_list");
                        }
                    }
                }
            }
            #endregion

            #region Sort datasets
            // Read only, and the value is discarded. The element must still be consumed, so the
            // later checks and the closing report tag line up; nothing writes it.
            if (ReadMode && IsStartElement("SortDatasetsBeforeOptimizing"))
            {
                Exchange("SortDatasetsBeforeOptimizing", true);
            }
            #endregion

            #region Cell References
            if (WriteMode || IsStartElement("CellStyleReferences"))
            {
                // A new table is passed, so this always writes an empty element. On read the
                // entries are parsed into string-serializer keys and CellKey values and then
                // discarded; CellKey needs a parameterless constructor or the read throws.
                Hashtable ht = new Hashtable();

                ht = Exchange("CellStyleReferences", typeof(IStringSerializer), typeof(CellKey), ht);
            }
            #endregion

            // Leftover unconsumed elements surface here: a current name other than report sets
            // IsErrorReadingXml instead of throwing.
            End("report");


            #region Error checking and report obsolete handling
            // Set when an End call met an unexpected element name, as happens when the document
            // holds elements this sequence does not consume. The problem is reported through
            // ErrorManager with the version string from the Excel factory.
            if (IsErrorReadingXml)
            {
                var excelFactory = (IExcelFactory)BrExecutionContext.GetFactory(typeof(IExcelFactory));
                string vp = excelFactory.GetWeltadorBaReportVer();
                ErrorManager.Report(new ReportException(String.Format(Translations.Instance.MSGERRORVERIONPROBLEM, vp, BrSystemTemplate.Instance.BaVersion, vp)));
            }

            // Make sure structure requests are flushed to db for the Update/Redesign process.
            if (!WriteMode && !BrStateUtil.DsrdCached && !BrStateUtil.ReportRendered && ReportBook.TemplateStructureRequests.Count > 0)
            {
                // Only after a read, when the definition is neither cached nor rendered and
                // requests are pending, are the template's structure requests saved through the
                // server accessor.
                var serverAccessor = (IServerAccessor)BrExecutionContext.GetContextObject(typeof(IServerAccessor));
                serverAccessor.SaveStructureRequestsToDatabase(ReportBook.TemplateStructureRequests);
            }

            // Section definitions of every sheet are rebuilt whenever the book is obsolete. The
            // message is reported only when the definition is neither cached nor rendered and the
            // report uses no dynamic structures.
            if (ReportBook.Obsolete)
            {
                if (!BrStateUtil.DsrdCached && !BrStateUtil.ReportRendered && !((IReportGenerationUtil)BrExecutionContext.GetContextObject(typeof(IReportGenerationUtil))).IsDynamicStructuresUsedInReport())
                {
                    ErrorManager.Report(new ReportException(Translations.Instance.MSGRPTCNTRLOBSOLETE));
                }

                foreach (var rs in ReportBook.ReportSheets)
                {
                    rs.DefineReportSections();
                }
            }
            #endregion


            #region Check used datasource of fact maps if source type is not defined
            // Runs in both directions. Every fact map whose source type is empty or equals the
            // NotDefined name takes the selected source type from BrStateUtil.
            foreach (FactMap fm in BrSystemTemplate.Instance.FactMaps.Values)
            {
                if (string.IsNullOrEmpty(fm.SelectedSourceType) ||
                    fm.SelectedSourceType.Equals(EnabledSourceType.NotDefined.ToString()))
                {
                    fm.SelectedSourceType = BrStateUtil.SelectedSourceType;
                }
            }
            #endregion
        }

        /// <summary>
        /// Used fact map ids are stored as one "^"-joined string: ids A, B and C become "A^B^C".
        /// With no used maps, an element with empty text is still written.
        /// </summary>
        private static void ExchangeUsedFactMaps(IReportSerializer ser)
        {
            string str = "";

            if (ser.WriteMode)
            {
                foreach (FactMap fm in BrSystemTemplate.Instance.UsedFactMaps.Values)
                {
                    if (str.Length == 0)
                    {
                        str = fm.Id;
                    }
                    else
                    {
                        str += "^" + fm.Id;
                    }
                }

                ser.Exchange("used_fact_maps", str);
            }
            else
            {
                if (ser.IsStartElement("used_fact_maps"))
                {
                    str = ser.Exchange("used_fact_maps", str);
                }

                // Trace for "A^B": at off 0 the "^" is found at 1, giving "A", and off becomes 2.
                // The next search returns -1, so the rest, "B", is taken and the loop breaks; that
                // break is its only exit. "A^" yields "A" and then an empty id. A missing or empty
                // element adds nothing.
                int off = 0;
                int ang = 0;
                if (!string.IsNullOrEmpty(str))
                {
                    while (ang <= str.Length)
                    {
                        ang = str.IndexOf("^", off, StringComparison.Ordinal);
                        string mapId;
                        if (ang == -1)
                        {
                            mapId = str.Substring(off, str.Length - off);
                        }
                        else
                        {
                            mapId = str.Substring(off, ang - off);
                        }
                        // Used ids go through AddUsedFactMap rather than a direct add to the
                        // collection.
                        BrSystemTemplate.Instance.AddUsedFactMap(mapId);
                        if (ang == -1)
                        {
                            break;
                        }
                        else
                        {
                            off = ang + 1;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same "^"-joined format and split loop for unused ids. These are added directly
        /// to UnusedFactMaps, which is not cleared first.
        /// </summary>
        private void ExchangeUnusedFactMaps(IReportSerializer ser)
        {
            string temp = "";

            if (ser.WriteMode)
            {
                foreach (string item in BrSystemTemplate.Instance.UnusedFactMaps)
                {
                    if (temp.Length == 0)
                    {
                        temp = item;
                    }
                    else
                    {
                        temp += "^" + item;
                    }
                }
                ser.Exchange("unused_fact_maps", temp);
            }
            else
            {
                if (ser.IsStartElement("unused_fact_maps"))
                {
                    temp = ser.Exchange("unused_fact_maps", temp);
                }

                int off = 0;
                int ang = 0;
                if (!string.IsNullOrEmpty(temp))
                {
                    while (ang <= temp.Length)
                    {
                        ang = temp.IndexOf("^", off, StringComparison.Ordinal);
                        string mapId;
                        if (ang == -1)
                        {
                            mapId = temp.Substring(off, temp.Length - off);
                        }
                        else
                        {
                            mapId = temp.Substring(off, ang - off);
                        }
                        BrSystemTemplate.Instance.UnusedFactMaps.Add(mapId);
                        if (ang == -1)
                        {
                            break;
                        }
                        else
                        {
                            off = ang + 1;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
