/*
 * Checks imported plant-design records against master data before import. ValidateBasicData takes
 * an option string, picks one record type and one child element, and looks each child value up in
 * a table from basicDataForAnalyzeImport, which must be filled before the call. Results leave only
 * through events. OnSubImportAnalyzeStart opens a range sized to the record count,
 * OnSubSerializationRelProgress marks each record, and OnAnalyzeImportStateMessage reports info
 * and warnings. OnSubImportAnalyzeFinnish and OnImportAnalyzeProgress close each check. Record
 * nodes and their identifiers come from GetBuisnessObjectNodes, getChildNode and the schema passed
 * in.
 */
using System;
using System.Collections;
using System.Data;


using System.Xml;

using Weltador.Elredor.Data;
using Weltador.Elredor.AccessProvider;
using Weltador.Application.PlantDesign.Exceptions;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.Docman.FileManagement;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// This is the main driver class for all migration related functionality.
    /// </summary>
    public partial class MigrationDriver
    {
        /// <summary>
        /// Runs one reference-data check, selected by option ("0" to "13"). Each check reads one
        /// kind of imported record and compares one child value against a master-data table that is
        /// already loaded into basicDataForAnalyzeImport. Unknown values are only reported as
        /// warnings, so import data is never changed here. An option outside "0" to "13" reaches
        /// the default branch and does nothing: no messages and no progress events.
        /// </summary>
        private void ValidateBasicData(string option, AISchema schema)
        {
            // The option is matched as an exact string, so "01" or " 1" fall through to the
            // default branch just as "14" does.
            switch (option)
            {
                case "0":
                    // CheckInImport gates the whole check on the import name "DocumentObjectConn".
                    // When it returns false, no event of any kind is raised for this option and
                    // control goes straight to break.
                    if (CheckInImport("DocumentObjectConn"))
                    {
                        // Each entry of the returned hashtable is walked once below, so its Count
                        // is the number of progress steps this check announces.
                        Hashtable assoCatNodes = GetBuisnessObjectNodes(AIBusinessObjectType.DOCUMENT_OBJECT_CONN);
                        // Raised before the empty check, with the node count as the expected
                        // number of steps. The loop below raises exactly one progress step per
                        // node, so the two counts stay equal as long as the progress call stays
                        // outside the inner weltador.
                        OnSubImportAnalyzeStart(assoCatNodes.Count);
                        // With no records, the master-data table is never fetched, so an empty
                        // DOC_OBJ_CONN_CAT table goes unreported when there is nothing to check
                        // against it.
                        if (assoCatNodes.Count > 0)
                        {
                            // Precondition: basicDataForAnalyzeImport holds an ElredorDataTable
                            // under exactly this key, because Count is read on the result of the
                            // as cast with no other check.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["DOC_OBJ_CONN_CAT"] as ElredorDataTable;
                            // An empty master-data table counts as a failed load, because no
                            // imported value could ever match it. The return leaves the whole
                            // method, not just this case. So OnSubImportAnalyzeFinnish and
                            // OnImportAnalyzeProgress are not raised for this check after
                            // OnSubImportAnalyzeStart has already been raised. Any listener that
                            // waits for the finish event has to allow for this path.
                            if (dataTable.Count == 0)
                            {
                                // The TEXT_INFO_DOCONN_CAT string is passed as the second argument
                                // of the TEXT_FAILED_DATA lookup. Every option builds its
                                // load-failure text this way, with its own inner term.
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_DOCONN_CAT")));
                                return;
                            }

                            // A Hashtable enumerates in no defined order, so the warnings for one
                            // check come out in an order unrelated to the import file or to the
                            // keys.
                            foreach (DictionaryEntry item in assoCatNodes)
                            {
                                // Each hashtable value is an array, and only its first element is
                                // treated as the record node. Any further elements in the same
                                // entry are not checked by this step.
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // getChildNode gives null when the record has no child with this
                                // name. The name must match the element name used in the import
                                // XML exactly as written here.
                                XmlNode associationCatNode = getChildNode(node, "AssociationCategory");
                                // A record without this child is not reported. Only values that
                                // are present are checked against master data.
                                if (associationCatNode != null)
                                {
                                    // IsBasicDataExits gets the value, the column name and the
                                    // table. A false result raises one warning and the loop goes
                                    // on to the next record, so one unknown value never stops the
                                    // check.
                                    if (!IsBasicDataExits(associationCatNode.InnerText, "CATEGORY", dataTable))
                                    {
                                        // Warning text has the form
                                        // "DOCUMENT_OBJECT_CONN[identifier] <translated text> :
                                        // value". For example, a record with identifier 17 and
                                        // category X gives "DOCUMENT_OBJECT_CONN[17] ... : X".
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.DOCUMENT_OBJECT_CONN).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.DOCUMENT_OBJECT_CONN).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_ASSOCIATION_CAT") + " : " + associationCatNode.InnerText);
                                    }
                                }
                                // Raised for every record, including those that have no
                                // AssociationCategory child. This keeps the step count equal to
                                // the count passed to OnSubImportAnalyzeStart. Moving it inside
                                // the if would leave the progress short whenever a record has no
                                // value.
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_DOC_OBJ_CONN"));
                            }
                        }
                        else
                        {
                            // No records of this type were found, so only an info message is
                            // shown. The finish and progress events below are still raised for
                            // this path.
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_DOCONN_CAT"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_DOCONN"));
                        }
                        // The finish and overall progress events are raised only when the type is
                        // part of the import and the master-data table was not empty.
                        OnSubImportAnalyzeFinnish();
                        OnImportAnalyzeProgress(AIBusinessObjectType.DOCUMENT_OBJECT_CONN);
                    }
                    // break is reached both when the type is not in the import and after the
                    // finish events. Only the empty-table path leaves through return instead.
                    break;

                // Checks the Class value of each DesignObject record against the CLASS column.
                case "1":
                    // Gated on "DesignObject", the same name as options "3" and "12". Against the
                    // same import, all three pass or fail this gate alike.
                    if (CheckInImport("DesignObject"))
                    {
                        // GetBuisnessObjectNodes is called again for each option. No node set is
                        // kept between options, so each option reads the DesignObject records
                        // anew.
                        Hashtable classNodes = GetBuisnessObjectNodes(AIBusinessObjectType.DESIGN_OBJECT);
                        OnSubImportAnalyzeStart(classNodes.Count);
                        if (classNodes.Count > 0)
                        {
                            // Only the CLASS column of OBJ_CLASS is used by this check.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["OBJ_CLASS"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                // TEXT_INFO_OBJ_CLASS names the data in the failure text, and the
                                // same term titles the no-records message further down.
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_OBJ_CLASS")));
                                return;
                            }
                            foreach (DictionaryEntry item in classNodes)
                            {
                                // Precondition: each hashtable value is a non-empty Array whose
                                // first element is an XmlNode. Otherwise the cast or GetValue(0)
                                // throws and the check ends midway, without the finish events.
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // Example: a DesignObject whose Class is A is checked by asking
                                // IsBasicDataExits for A in the CLASS column of OBJ_CLASS.
                                XmlNode classNode = getChildNode(node, "Class");
                                if (classNode != null)
                                {
                                    if (!IsBasicDataExits(classNode.InnerText, "CLASS", dataTable))
                                    {
                                        // The bracketed identifier comes from the schema, based on
                                        // the record's element name. It is not the hashtable key,
                                        // so the warning points at the record as the schema
                                        // identifies it.
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_OBJECT).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_OBJECT).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_CLASS") + " : " + classNode.InnerText);
                                    }
                                }
                                // Each option passes its own term as the progress label. Here it
                                // is TEXT_CLASS_OBJ, one step per DesignObject record.
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_CLASS_OBJ"));
                            }
                        }
                        else
                        {
                            // TEXT_INFO_VAL_ABORTED_OBJ is shared by every DesignObject option
                            // ("1", "3" and "12"), while the title term names the specific check.
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_OBJ_CLASS"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_OBJ"));
                        }
                        OnSubImportAnalyzeFinnish();
                        // This event is tagged with the business object type, not the option.
                        // Options "1", "3" and "12" each raise it for DESIGN_OBJECT when they run.
                        OnImportAnalyzeProgress(AIBusinessObjectType.DESIGN_OBJECT);
                    }
                    break;

                // Checks the ConnectionType value of relation records against the CONNECTION_TYPE
                // column. The import is gated on "RelationType", while the nodes are fetched as
                // RELATION_TABLE.
                case "2":
                    // If CheckInImport("RelationType") is false, the RELATION_TABLE nodes are not
                    // read at all, even when such records are present.
                    if (CheckInImport("RelationType"))
                    {
                        Hashtable connTypeNodes = GetBuisnessObjectNodes(AIBusinessObjectType.RELATION_TABLE);
                        OnSubImportAnalyzeStart(connTypeNodes.Count);
                        if (connTypeNodes.Count > 0)
                        {
                            // Only the CONNECTION_TYPE column of OBJ_CONN_TYPE is used here.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["OBJ_CONN_TYPE"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_CONN_TYPE")));
                                return;
                            }
                            foreach (DictionaryEntry item in connTypeNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // Example: for a relation record with ConnectionType X, a false
                                // result from IsBasicDataExits gives a warning that ends with ":
                                // X". A record without this child adds a progress step and nothing
                                // more.
                                XmlNode connTypeNode = getChildNode(node, "ConnectionType");
                                if (connTypeNode != null)
                                {
                                    if (!IsBasicDataExits(connTypeNode.InnerText, "CONNECTION_TYPE", dataTable))
                                    {
                                        // Both the message title and the prefix use the
                                        // RELATION_TABLE type name, not the gate name
                                        // "RelationType".
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.RELATION_TABLE).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.RELATION_TABLE).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_CONN_TYPE") + " : " + connTypeNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_CONN_TYPE"));
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_CONN_TYPE"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_CONN"));
                        }
                        OnSubImportAnalyzeFinnish();
                        // Progress is tagged RELATION_TABLE, matching the node type that was read,
                        // not the gate name.
                        OnImportAnalyzeProgress(AIBusinessObjectType.RELATION_TABLE);
                    }
                    break;

                // Reads the same DesignObject records as options "1" and "12", but validates cost
                // centers. Each option walks the full set again, so every option raises its own
                // progress range.
                case "3":
                    if (CheckInImport("DesignObject"))
                    {
                        // This is the same DesignObject node set as option "1". The name
                        // cPointNodes is local to this case.
                        Hashtable cPointNodes = GetBuisnessObjectNodes(AIBusinessObjectType.DESIGN_OBJECT);
                        OnSubImportAnalyzeStart(cPointNodes.Count);
                        if (cPointNodes.Count > 0)
                        {
                            // OBJ_COST_CENTER is read through two columns: CODE_B for the cost
                            // center and COMPANY for the site.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["OBJ_COST_CENTER"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_OBJ_COST_CENTER")));
                                return;
                            }
                            foreach (DictionaryEntry item in cPointNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // If the CostCenter child is missing, the record skips both the
                                // missing-site warning and the pair lookup.
                                XmlNode cPointNode = getChildNode(node, "CostCenter");
                                // Site is read up front because a cost center is only valid
                                // together with a site. The check below matches the pair (CODE_B,
                                // COMPANY), not the cost center on its own.
                                XmlNode siteNode = getChildNode(node, "Site");
                                // Records with a site but no cost center are not checked here.
                                // Sites on their own are checked by option "12".
                                if (cPointNode != null)
                                {
                                    // Precondition on this branch: the record node carries an ID
                                    // attribute, because its Value is read directly for the
                                    // warning text.
                                    if (siteNode == null)
                                    {
                                        // This message takes its identifier from the node's ID
                                        // attribute instead of GetBusinessObjectIdentifier, and
                                        // its text is fixed rather than translated. So it can look
                                        // different from the other warnings.
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_OBJECT).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_OBJECT).ToString() + "[" + node.Attributes["ID"].Value + "] value for Cost Center exist but without a value for Site.");
                                    }
                                    else
                                    {
                                        // Both values must occur in the same master-data row. A
                                        // cost center that exists only under a different site
                                        // still counts as unknown.
                                        if (!IsBasicDataExits(cPointNode.InnerText, "CODE_B", siteNode.InnerText, "COMPANY", dataTable))
                                        {
                                            // Example: cost center C with site S gives a warning
                                            // ending ": C" when the pair lookup fails. The site
                                            // that took part in the lookup is not shown in the
                                            // text.
                                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_OBJECT).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_OBJECT).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_COST_CENTER") + " : " + cPointNode.InnerText);
                                        }
                                    }
                                }
                                // One step is counted per record, whether the record was skipped,
                                // warned about for a missing site, or looked up.
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_COST_CENTER"));
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_OBJ_COST_CENTER"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_OBJ"));
                        }
                        OnSubImportAnalyzeFinnish();
                        OnImportAnalyzeProgress(AIBusinessObjectType.DESIGN_OBJECT);
                    }
                    break;

                // The variable names cPointNodes and siteNode are reused here, but the records are
                // document issues and the value checked is FormatSize.
                case "4":
                    if (CheckInImport("DocumentIssue"))
                    {
                        // Document-issue records are fetched as WELTADOR_OFFICE_DOC_ISSUE, while
                        // the gate uses the import name "DocumentIssue".
                        Hashtable cPointNodes = GetBuisnessObjectNodes(AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE);
                        OnSubImportAnalyzeStart(cPointNodes.Count);
                        if (cPointNodes.Count > 0)
                        {
                            // Only the FORMAT_SIZE column of DOC_FORMAT_SIZE is used here.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["DOC_FORMAT_SIZE"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_DOCISSUE_SIZE")));
                                return;
                            }
                            foreach (DictionaryEntry item in cPointNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // A record without FormatSize is still counted for progress but
                                // gives no message.
                                XmlNode siteNode = getChildNode(node, "FormatSize");
                                if (siteNode != null)
                                {
                                    if (!IsBasicDataExits(siteNode.InnerText, "FORMAT_SIZE", dataTable))
                                    {
                                        // Example: if the FormatSize value A4 is not found, the
                                        // warning ends with the TEXT_INVALID_FORMAT_SIZE text
                                        // followed by ": A4".
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_FORMAT_SIZE") + " : " + siteNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_FORMAT_DOC"));
                            }
                        }
                        else
                        {
                            // TEXT_INFO_VAL_ABORTED_ISSUE is shared by options "4", "5" and "10",
                            // which all read document issues.
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_DOCISSUE_SIZE"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_ISSUE"));
                        }
                        OnSubImportAnalyzeFinnish();
                        OnImportAnalyzeProgress(AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE);
                    }
                    break;

                // Same document-issue records as options "4" and "10". This option checks
                // LanguageCode against the LANGUAGE_CODE column.
                case "5":
                    if (CheckInImport("DocumentIssue"))
                    {
                        Hashtable cPointNodes = GetBuisnessObjectNodes(AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE);
                        OnSubImportAnalyzeStart(cPointNodes.Count);
                        if (cPointNodes.Count > 0)
                        {
                            // DOC_LANG_CODE is a table separate from DOC_FORMAT_SIZE. An empty
                            // language table ends the method even when option "4" found its
                            // format-size table filled.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["DOC_LANG_CODE"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_DOCISSUE_LANG")));
                                return;
                            }
                            foreach (DictionaryEntry item in cPointNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // The whole InnerText is taken as the value, so any whitespace
                                // inside the element is part of what IsBasicDataExits receives.
                                XmlNode siteNode = getChildNode(node, "LanguageCode");
                                if (siteNode != null)
                                {
                                    if (!IsBasicDataExits(siteNode.InnerText, "LANGUAGE_CODE", dataTable))
                                    {
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_LANGUAGE_CODE") + " : " + siteNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_LANGUAGE_DOC"));
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_DOCISSUE_LANG"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_ISSUE"));
                        }
                        OnSubImportAnalyzeFinnish();
                        // As in options "4" and "10", overall progress is reported for
                        // WELTADOR_OFFICE_DOC_ISSUE.
                        OnImportAnalyzeProgress(AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE);
                    }
                    break;

                // Checks the Manufacturer value of design parts against MANUFACTURER_ID. The
                // master-data key is spelled "DESING_PART_MANUFACTURER", and the lookup depends on
                // that exact key.
                case "6":
                    // Gated on "DesignPart", which is shared with options "9", "11" and "13". All
                    // four read DESIGN_PART nodes.
                    if (CheckInImport("DesignPart"))
                    {
                        Hashtable associationNodes = GetBuisnessObjectNodes(AIBusinessObjectType.DESIGN_PART);
                        OnSubImportAnalyzeStart(associationNodes.Count);
                        if (associationNodes.Count > 0)
                        {
                            // Manufacturer values are compared only with the MANUFACTURER_ID
                            // column of this table.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["DESING_PART_MANUFACTURER"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_ART_MANUFAC")));
                                return;
                            }
                            foreach (DictionaryEntry item in associationNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // Example: if the Manufacturer value M has no match, the warning
                                // reads DESIGN_PART[identifier], then the translated text, then ":
                                // M". A part with no Manufacturer child gives no message.
                                XmlNode manufacNode = getChildNode(node, "Manufacturer");
                                if (manufacNode != null)
                                {
                                    if (!IsBasicDataExits(manufacNode.InnerText, "MANUFACTURER_ID", dataTable))
                                    {
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_PART).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_PART).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_MANUFACTURER") + " : " + manufacNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_MANUFACTURER_ART"));
                            }
                        }
                        else
                        {
                            // TEXT_INFO_VAL_ABORTED_ART is the no-records text shared by every
                            // DesignPart option.
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_ART_MANUFAC"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_ART"));
                        }
                        OnSubImportAnalyzeFinnish();
                        OnImportAnalyzeProgress(AIBusinessObjectType.DESIGN_PART);
                    }
                    break;

                // Options "7" and "8" both read Class records. This one checks Object_Level
                // against OBJ_LEVEL.
                case "7":
                    // Gated on "Class". Options "7" and "8" read the same CLASS nodes but check
                    // them against different master tables.
                    if (CheckInImport("Class"))
                    {
                        Hashtable classNodes = GetBuisnessObjectNodes(AIBusinessObjectType.CLASS);
                        OnSubImportAnalyzeStart(classNodes.Count);
                        if (classNodes.Count > 0)
                        {
                            // Only the OBJ_LEVEL column of CLASS_OBJ_LEVEL is used here.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["CLASS_OBJ_LEVEL"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_OBJ_LEVEL_CLASS")));
                                return;
                            }
                            foreach (DictionaryEntry item in classNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // Object_Level is passed on as its InnerText string, so a
                                // numeric-looking level is still handed over as text.
                                XmlNode objLevelNode = getChildNode(node, "Object_Level");
                                if (objLevelNode != null)
                                {
                                    if (!IsBasicDataExits(objLevelNode.InnerText, "OBJ_LEVEL", dataTable))
                                    {
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.CLASS).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.CLASS).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_OBJ_LEVEL") + " : " + objLevelNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_OBJ_LEVEL"));
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_OBJ_LEVEL_CLASS"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_CLASS"));
                        }
                        OnSubImportAnalyzeFinnish();
                        // Options "7" and "8" both raise CLASS progress.
                        OnImportAnalyzeProgress(AIBusinessObjectType.CLASS);
                    }
                    break;

                // Checks Mechanical_Type against MCH_TYPE in the CLASS_OBJ_TYPE table.
                case "8":
                    if (CheckInImport("Class"))
                    {
                        Hashtable classNodes = GetBuisnessObjectNodes(AIBusinessObjectType.CLASS);
                        OnSubImportAnalyzeStart(classNodes.Count);
                        if (classNodes.Count > 0)
                        {
                            // CLASS_OBJ_TYPE is separate from CLASS_OBJ_LEVEL. Either table can be
                            // empty and end the method while the other check runs through.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["CLASS_OBJ_TYPE"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_OBJ_TYPE_CLASS")));
                                return;
                            }
                            foreach (DictionaryEntry item in classNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // Mechanical_Type is compared with MCH_TYPE. A Class record that
                                // lacks this child adds one progress step and nothing else.
                                XmlNode objTypeNode = getChildNode(node, "Mechanical_Type");
                                if (objTypeNode != null)
                                {
                                    if (!IsBasicDataExits(objTypeNode.InnerText, "MCH_TYPE", dataTable))
                                    {
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.CLASS).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.CLASS).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_OBJ_TYPE") + " : " + objTypeNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_OBJ_TYPE"));
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_OBJ_TYPE_CLASS"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_CLASS"));
                        }
                        OnSubImportAnalyzeFinnish();
                        OnImportAnalyzeProgress(AIBusinessObjectType.CLASS);
                    }
                    break;

                // Checks PartNumber against PART_NO. The key "DESING_PART_NO" must match the key
                // used when the master data is stored.
                case "9":
                    if (CheckInImport("DesignPart"))
                    {
                        Hashtable associationNodes = GetBuisnessObjectNodes(AIBusinessObjectType.DESIGN_PART);
                        OnSubImportAnalyzeStart(associationNodes.Count);
                        if (associationNodes.Count > 0)
                        {
                            // Part numbers are looked up in their own table, not in the
                            // manufacturer or supplier tables used by options "6" and "13".
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["DESING_PART_NO"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_PART_NO")));
                                return;
                            }
                            foreach (DictionaryEntry item in associationNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // Example: if PartNumber P1 is not found in PART_NO, the warning
                                // reads DESIGN_PART[identifier], then the translated text, then ":
                                // P1".
                                XmlNode partNoNode = getChildNode(node, "PartNumber");
                                if (partNoNode != null)
                                {
                                    if (!IsBasicDataExits(partNoNode.InnerText, "PART_NO", dataTable))
                                    {
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_PART).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_PART).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_PART_NO") + " : " + partNoNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_PART_NO"));
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_PART_NO"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_ART"));
                        }
                        OnSubImportAnalyzeFinnish();
                        OnImportAnalyzeProgress(AIBusinessObjectType.DESIGN_PART);
                    }
                    break;

                // Checks ReasonForIssue of document issues against REASON_FOR_ISSUE.
                case "10":
                    if (CheckInImport("DocumentIssue"))
                    {
                        Hashtable cPointNodes = GetBuisnessObjectNodes(AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE);
                        OnSubImportAnalyzeStart(cPointNodes.Count);
                        if (cPointNodes.Count > 0)
                        {
                            // Only the REASON_FOR_ISSUE column of DOC_REASON_FOR_ISSUE is used
                            // here.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["DOC_REASON_FOR_ISSUE"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_DOCISSUE_ISSUE")));
                                return;
                            }
                            foreach (DictionaryEntry item in cPointNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // ReasonForIssue is optional for this check. Only records that
                                // carry the child can get a warning.
                                XmlNode reasonNode = getChildNode(node, "ReasonForIssue");
                                if (reasonNode != null)
                                {
                                    if (!IsBasicDataExits(reasonNode.InnerText, "REASON_FOR_ISSUE", dataTable))
                                    {
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_REASON_FOR_ISSUE") + " : " + reasonNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_REASON_ISSUE_DOC"));
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_DOCISSUE_ISSUE"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_ISSUE"));
                        }
                        OnSubImportAnalyzeFinnish();
                        OnImportAnalyzeProgress(AIBusinessObjectType.WELTADOR_OFFICE_DOC_ISSUE);
                    }
                    break;

                // The design-part Site value is matched against the CONTRACT column, in the
                // part-specific site table.
                case "11":
                    if (CheckInImport("DesignPart"))
                    {
                        // This is the same DESIGN_PART node set as options "6", "9" and "13",
                        // fetched again here.
                        Hashtable associationNodes = GetBuisnessObjectNodes(AIBusinessObjectType.DESIGN_PART);
                        OnSubImportAnalyzeStart(associationNodes.Count);
                        if (associationNodes.Count > 0)
                        {
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["DESING_PART_SITE"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_ART_SITE")));
                                return;
                            }
                            foreach (DictionaryEntry item in associationNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // Unlike option "3", a Site here is checked on its own, without
                                // pairing it with a cost center.
                                XmlNode siteNode = getChildNode(node, "Site");
                                if (siteNode != null)
                                {
                                    if (!IsBasicDataExits(siteNode.InnerText, "CONTRACT", dataTable))
                                    {
                                        // The warning uses TEXT_INVALID_SITE, the same text as
                                        // option "12". Part and object site warnings differ only
                                        // in the type prefix and the identifier.
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_PART).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_PART).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_SITE") + " : " + siteNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_SITE_ART"));
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_ART_SITE"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_ART"));
                        }
                        OnSubImportAnalyzeFinnish();
                        OnImportAnalyzeProgress(AIBusinessObjectType.DESIGN_PART);
                    }
                    break;

                // The design-object Site is also matched against CONTRACT, but in the separate
                // OBJ_SITE table. Parts and objects can therefore have different sets of valid
                // sites.
                case "12":
                    if (CheckInImport("DesignObject"))
                    {
                        // This is the same DESIGN_OBJECT node set as options "1" and "3".
                        Hashtable cPointNodes = GetBuisnessObjectNodes(AIBusinessObjectType.DESIGN_OBJECT);
                        OnSubImportAnalyzeStart(cPointNodes.Count);
                        if (cPointNodes.Count > 0)
                        {
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["OBJ_SITE"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_OBJ_SITE")));
                                return;
                            }
                            foreach (DictionaryEntry item in cPointNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // Sites that option "3" used as part of a cost-center pair are
                                // checked again here on their own, against OBJ_SITE.
                                XmlNode siteNode = getChildNode(node, "Site");
                                if (siteNode != null)
                                {
                                    if (!IsBasicDataExits(siteNode.InnerText, "CONTRACT", dataTable))
                                    {
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_OBJECT).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_OBJECT).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_SITE") + " : " + siteNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_SITE_OBJ"));
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_OBJ_SITE"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_OBJ"));
                        }
                        OnSubImportAnalyzeFinnish();
                        OnImportAnalyzeProgress(AIBusinessObjectType.DESIGN_OBJECT);
                    }
                    break;

                // Checks Supplier of design parts against SUPPLIER_ID.
                case "13":
                    if (CheckInImport("DesignPart"))
                    {
                        Hashtable associationNodes = GetBuisnessObjectNodes(AIBusinessObjectType.DESIGN_PART);
                        OnSubImportAnalyzeStart(associationNodes.Count);
                        if (associationNodes.Count > 0)
                        {
                            // Supplier values are compared only with the SUPPLIER_ID column of
                            // DESING_PART_SUPPLIER.
                            ElredorDataTable dataTable = basicDataForAnalyzeImport["DESING_PART_SUPPLIER"] as ElredorDataTable;
                            if (dataTable.Count == 0)
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_BASIC_DATA_LOAD_FAIL"), translator.LoadString("TEXT_FAILED_DATA", translator.LoadString("TEXT_INFO_ART_SUPP")));
                                return;
                            }
                            foreach (DictionaryEntry item in associationNodes)
                            {
                                XmlNode node = (XmlNode)(item.Value as Array).GetValue(0);
                                // Example: if Supplier S9 has no match, the warning ends with ":
                                // S9". A missing Supplier child gives no message.
                                XmlNode suppNode = getChildNode(node, "Supplier");
                                if (suppNode != null)
                                {
                                    if (!IsBasicDataExits(suppNode.InnerText, "SUPPLIER_ID", dataTable))
                                    {
                                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_PART).ToString(), ((AIBusinessObjectType)AIBusinessObjectType.DESIGN_PART).ToString() + "[" + schema.GetBusinessObjectIdentifier(node.Name, node) + "] " + translator.LoadString("TEXT_INVALID_SUPPLIER") + " : " + suppNode.InnerText);
                                    }
                                }
                                OnSubSerializationRelProgress(translator.GetTermValue("TEXT_SUPPLIER_ART"));
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Info, translator.GetTermValue("TEXT_INFO_ART_SUPP"), translator.GetTermValue("TEXT_INFO_VAL_ABORTED_ART"));
                        }
                        OnSubImportAnalyzeFinnish();
                        // This is the fourth option, after "6", "9" and "11", that reports overall
                        // progress for DESIGN_PART.
                        OnImportAnalyzeProgress(AIBusinessObjectType.DESIGN_PART);
                    }
                    break;
                // Any option not listed here, including a null string, ends in this branch without
                // raising any event.
                default:
                    break;

            }
        }
    }
}
