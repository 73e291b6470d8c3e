/*
 * Shared helpers for the import and export drivers. They build and run SQL select text over the
 * held connection. They turn semicolon-separated search text into both a SQL where fragment and a
 * condition tree. They copy values between business-object instances, value hashtables and data
 * rows, converting booleans on the way. They compare incoming values with the stored row and
 * report findings through the AnalyzeImportStateMessage event, using text from Translator. They
 * also split large reads into parts sized from a serializer or from Server.xml. The analysis
 * methods read Translator, Identifier and BusinessObject, so these must be set first.
 * InitializeDevidedQuery must run before SkipRows and FinalizeDevidedQuery, which use the
 * serializer it stores.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.Activity;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.XmlLocalization;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.CommonControls.Log;
using Weltador.Application.AiimJobManagement;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// DriverBase class. This contains all the common methods and properties used in the execution of
    /// all the other driver classes
    /// </summary>
    public class DriverBase
    {
        #region AnalyzeImportStateMessage

        public delegate void AnalyzeImportStateMessageHandler(object sender, AnalyzeImportStateMessages e);
        /// <summary>
        /// Raised by the OnAnalyzeImportStateMessage overloads; subscribers receive a state, a
        /// business-object label and a message text.
        /// </summary>
        public event AnalyzeImportStateMessageHandler AnalyzeImportStateMessage;

        /// <summary>
        /// The event is raised only when a handler is attached; with no subscriber, every warning
        /// and modification notice from the analysis methods is silently dropped.
        /// </summary>
        public void OnAnalyzeImportStateMessage(AnalyzeMessageState analyzeState, string businessObject, string message)
        {
            if (AnalyzeImportStateMessage != null)
                AnalyzeImportStateMessage(this, new AnalyzeImportStateMessages(analyzeState, businessObject, message));
        }

        /// <summary>
        /// State-only notification: the business-object label and the message are passed as null,
        /// so handlers must cope with null text.
        /// </summary>
        public void OnAnalyzeImportStateMessage(AnalyzeMessageState analyzeState)
        {
            if (AnalyzeImportStateMessage != null)
                AnalyzeImportStateMessage(this, new AnalyzeImportStateMessages(analyzeState, null, null));
        }
        #endregion

        public const string ALPHANUMERIC = "ALPHANUMERIC";
        public const string NUMERIC = "NUMERIC";
        /// <summary>
        /// Created once in the constructor from the connection and an empty string, and exposed
        /// through ActivityContext.
        /// </summary>
        private ElredorActivityContext activityContext;
        private ElredorConnection connection;
        /// <summary>
        /// Rows per query part. It is set by InitializeDevidedQuery (from the serializer) or by
        /// DefaultInitializeDevidedQuery (from Server.xml), and stays 0 until one of them runs.
        /// </summary>
        private int iMaxRows;
        /// <summary>
        /// Number of parts a read is split into, at least 1 once initialized. Exposed through
        /// DevideQueryIn.
        /// </summary>
        private int devideQueryIn;
        /// <summary>
        /// Held only between InitializeDevidedQuery and FinalizeDevidedQuery; SkipRows and
        /// FinalizeDevidedQuery dereference it, so they need it to be set.
        /// </summary>
        private DatabaseSerialization serializer = null;
        private MigrationDriver migrationDriver;
        /// <summary>
        /// Text appended after the business-object label in every analysis message, so each message
        /// names the record being checked.
        /// </summary>
        private string identifier;
        /// <summary>
        /// Row whose runtime type name supplies the business-object label in messages; set through
        /// BusinessObject before the reference and property analysis methods run.
        /// </summary>
        private ElredorDataRow iipBusinessObjectRow = null;
        /// <summary>
        /// Created once per driver and handed out unchanged through Options.
        /// </summary>
        private ElredorQueryOptions options = new ElredorQueryOptions(-1, -1);
        /// <summary>
        /// Null until set through Translator; every method that builds message text dereferences
        /// it.
        /// </summary>
        private LocalizeEngine translator = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="Connection"></param>
        internal DriverBase(ElredorConnection Connection)
        {
            // A null connection is accepted here. The query helpers then return null, and
            // CountExecute returns 0.
            connection = Connection;
            activityContext = new ElredorActivityContext(connection, String.Empty);
        }

        /// <summary>
        /// Execute count query
        /// </summary>
        /// <param name="view"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        internal long CountExecute(string view, string where)
        {
            // Builds the full statement text. For example, view "V" with where "A=1" gives "SELECT
            // count(*) FROM V where A=1", while a null or empty where leaves the clause off.
            string sql = "SELECT count(*) FROM " + view;
            if (where != null && !where.Equals(""))
                sql += " where " + where;
            ElredorDataTable dataTable = ExecuteSQLCommand(connection, sql);
            // A null table means there is no connection or the query threw. Both are reported as a
            // count of zero.
            if (dataTable == null)
                return 0;
            // A count query yields a single row, so the first cell of the first row holds the
            // total; it is read as text and parsed into a long.
            return long.Parse(dataTable.Rows[0][0].ToString());

        }

        /// <summary>
        /// Executes a simple select query
        /// </summary>
        /// <param name="view"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        internal ElredorDataTable GetRecordsExecute(string view, string where)
        {
            // Only a null where omits the clause here; an empty string still appends " where ".
            string sql = "SELECT * FROM " + view;
            if (where != null)
                sql += " where " + where;  
            return ExecuteSQLCommand(connection, sql);
        }

        /// <summary>
        /// Executes a simple select query (Columns are defined)
        /// </summary>
        /// <param name="view"></param>
        /// <param name="columnset"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        internal ElredorDataTable GetRecordsExecute(string view, string columnset, string where)
        {
            // The column list is inserted verbatim, so "A, B" yields "SELECT A, B FROM view".
            string sql = "SELECT " + columnset + " FROM " + view;
            if (where != null)
                sql += " where " + where;
            return ExecuteSQLCommand(connection, sql);
        }

        /// <summary>
        /// Executes a select query
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="whereCond"></param>
        /// <returns></returns>
        internal ElredorDataTable ExecuteSQLCommand(ElredorConnection connection, string whereCond)
        {
            // No command is built without a connection; callers get null, the same as for a failed
            // query.
            if (connection == null)
                return null;
            // Callers pass a complete select statement here, not only a condition.
            ElredorPLSQLSelectCommand command = new ElredorPLSQLSelectCommand(connection, whereCond);
            ElredorDataTable dataTable;
            try
            {
                // The result set is read into a table named "RESULT".
                dataTable = command.ExecuteReader("RESULT");
            }
            catch (Exception)
            {
                // Any exception from the reader is swallowed and turned into null, so callers see
                // a failed query the same way as an empty connection.
                return null;
            }
            if (dataTable == null)
                return null;
            else
                return dataTable;

        }

        /// <summary>
        /// Parses conditions and create a condition that can be used to query data.
        /// </summary>
        /// <param name="mainCondition"></param>
        /// <param name="sCombinedCondition"></param>
        /// <param name="col"></param>
        /// <param name="Column"></param>
        /// <returns></returns>
        internal string ParseConditionString(ref ElredorCondition mainCondition, string sCombinedCondition, ElredorDataColumn col, string Column)
        {
            // Each ';'-separated segment is a range "from..to", a negated pattern "!=value", or a
            // plain pattern. For Column "NAME" and input "A..C;!=X'Y", the result is "(NAME
            // between 'A' and 'C' or NAME not like 'X''Y')". Null or empty input returns null and
            // leaves mainCondition untouched.
            if (sCombinedCondition == null || sCombinedCondition.Length == 0)
                return null;
            // Split always yields at least one element, so the opening parenthesis below is always
            // added. A trailing or doubled ';' yields an empty segment, which becomes "Column like
            // ''".
            string[] sConditions = sCombinedCondition.Split(";".ToCharArray());
            ElredorCondition condition = null;
            string where = null;
            ElredorConditionOperatorType operatorType;
            int sIndex = 0;

            //added for generic text search functionality
            if (sConditions.Length > 0)
                where += "("; 

            // One pass per segment appends its SQL text and extends the condition tree, so both
            // outputs always describe the same alternatives.
            for (int cIndex = 0; cIndex < sConditions.Length; ++cIndex)
            {
                string sCondition = sConditions[cIndex].Trim();
                // A range is detected by the first "..". For "10..20", sIndex is 2, fromValue is
                // "10" and toValue is "20"; any later ".." stays inside toValue.
                if (!sCondition.IndexOf("..", 0, sCondition.Length).Equals(-1))
                {
                    sIndex = sCondition.IndexOf("..", 0, sCondition.Length);
                    string fromValue = sCondition.Substring(0, sIndex);
                    string toValue = sCondition.Substring(sIndex + 2);
                    //added to handle quotes in search values
                    if (fromValue.Contains("'"))
                    {
                        // Doubling single quotes keeps the value inside the SQL string literal.
                        // Only the SQL text is escaped; the condition objects below receive the
                        // raw segment text.
                        fromValue = fromValue.Replace("'", "''");
                    }
                    if (toValue.Contains("'"))
                    {
                        toValue = toValue.Replace("'", "''");
                    }
                    //end

                    where = where + Column + " between '" + fromValue + "' and '" + toValue + "'";

                    // The recorded operator decides below whether a between condition or a simple
                    // condition is added to the tree.
                    operatorType = ElredorConditionOperatorType.Between;
                }
                else if (sCondition.StartsWith("!="))
                {
                    // The "!=" prefix is dropped before quoting, so "!=ABC" produces "not like
                    // 'ABC'".
                    string subQuery = sCondition.Substring(2);
                    //added to handle quotes in search values
                    if (subQuery.Contains("'"))
                    {
                        subQuery = subQuery.Replace("'", "''");
                    }
                    //end

                    where = where + Column + " not like '" + subQuery + "'";

                    operatorType = ElredorConditionOperatorType.NotLike;
                    // The segment itself is also stripped of "!=", so the condition object
                    // receives the bare value as well.
                    sCondition = sCondition.Substring(2);
                }
                else
                {
                    // A plain segment is used as a LIKE pattern unchanged, apart from quote
                    // doubling.
                    string subQuery = sCondition;
                    //added to handle quotes in search values
                    if (subQuery.Contains("'"))
                    {
                        subQuery = subQuery.Replace("'", "''");
                    }
                    //end

                    where = where + Column + " like '" + subQuery + "'";

                    operatorType = ElredorConditionOperatorType.Like;
                }

                // Segments are joined with " or ", never after the last one, so any one
                // alternative matching is enough.
                if (!cIndex.Equals(sConditions.Length - 1))
                    where += " or ";

                // The closing parenthesis is added only after the last segment, matching the
                // opening one added before the loop.
                if (cIndex == sConditions.Length - 1)//added for generic text search functionality
                    where += ")";

                // The first segment starts the condition tree; every later one is joined to it
                // with Or, mirroring the " or " in the SQL text.
                if (condition == null)
                {
                    if (operatorType.Equals(ElredorConditionOperatorType.Between))
                    {
                        // sIndex still holds this segment's ".." position, because the Between
                        // operator is chosen only when ".." was found in this same segment.
                        condition = col.CreateBetweenCondition(sCondition.Substring(0, sIndex), sCondition.Substring(sIndex + 2));
                    }
                    else
                    {
                        condition = new ElredorSimpleCondition(col, operatorType, sCondition);
                    }
                }
                else
                {
                    if (operatorType.Equals(ElredorConditionOperatorType.Between))
                    {
                        condition = condition.Or(col.CreateBetweenCondition(sCondition.Substring(0, sIndex), sCondition.Substring(sIndex + 2)));
                    }
                    else
                    {
                        condition = condition.Or(new ElredorSimpleCondition(col, operatorType, sCondition));
                    }
                }
            }
            // The OR group is combined with the caller's existing condition using And. Repeated
            // calls for different columns therefore narrow the result, just as the returned text
            // is meant to be joined through AddNewAndPart.
            if (mainCondition == null)
                mainCondition = condition;
            else
                mainCondition = mainCondition.And(condition);
            return where;
        }

        /// <summary>
        /// Adds new where clause
        /// </summary>
        /// <param name="sWhere"></param>
        /// <param name="sCondition"></param>
        /// <returns></returns>
        internal string AddNewAndPart(string sWhere, string sCondition)
        {
            // A null or empty condition leaves sWhere unchanged, and a null sWhere means no clause
            // yet. For example, ("(A like 'x')", "(B like 'y')") gives "(A like 'x') and (B like
            // 'y')".
            if (sCondition != null && !sCondition.Equals(""))
            {
                if (sWhere == null)
                    return sCondition;
                else
                    return sWhere + " and " + sCondition;
            }
            return sWhere;
        }

        /// <summary>
        /// Initializes the column properties
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="dataRow"></param>
        internal void InitializeColumnProperties(BusinessObjectInstance instance, ElredorDataRow dataRow)
        {
            // Copies row values into the instance. Properties without a column mapping, and mapped
            // columns absent from the row, are skipped and keep their current values.
            AIProperty prop;
            ElredorDataColumn col;

            foreach (BusinessObjectPropertyInstance propInstance in instance.Properties)
            {
                prop = propInstance.Property;
                if (prop.Column != null && prop.Column.Length > 0)
                {
                    col = dataRow.Columns[prop.Column];
                    if (col != null)
                    {
                        // Boolean properties are stored as "True", "False" or "" through
                        // GetBooleanVal. For an enumerated column the enum name is converted, so
                        // "Locked" becomes "True" and "Unlocked" becomes "False".
                        if (propInstance.Property.Type.Equals("bool"))
                        {
                            if (col.EnumerationType != null)
                                propInstance.Value = GetBooleanVal(col.GetEnumNameValue(dataRow).ToString());
                            else
                                propInstance.Value = GetBooleanVal(col.GetValue(dataRow).ToString());
                        }
                        else if (col.EnumerationType != null)
                        {
                            // If the enum name cannot be read for the row, the property gets an
                            // empty string instead of aborting the whole copy.
                            try
                            {
                                propInstance.Value = col.GetEnumNameValue(dataRow).ToString();
                            }
                            catch (Exception)
                            {
                                propInstance.Value = "";
                            }                            
                        }
                        else
                        {
                            // Other types are copied as the column returns them, with no
                            // conversion.
                            propInstance.Value = col.GetValue(dataRow);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies instance values into the row, the reverse of InitializeColumnProperties.
        /// Read-only properties and null values are skipped, so the row keeps what it already held
        /// for them.
        /// </summary>
        internal void InitializeDataRowColumnProperties(ElredorDataRow dataRow, BusinessObjectInstance instance)
        {
            AIProperty prop;
            ElredorDataColumn col;
            foreach (BusinessObjectPropertyInstance propInstance in instance.Properties)
            {
                prop = propInstance.Property;
                if (prop.Column != null && prop.Column.Length > 0 && prop.IsReadOnly == false)
                {
                    col = dataRow.Columns[prop.Column];
                    if (col != null && propInstance.Value != null)
                    {
                        // Boolean values are written in the column's own encoding: enumerated
                        // columns get enum names from SetBooleanEnumVal, and plain columns get
                        // numeric strings from SetBooleanVal.
                        if (propInstance.Property.Type.Equals("bool"))
                        {
                            if (col.EnumerationType != null)
                                col.SetValue(dataRow, SetBooleanEnumVal(propInstance.Value.ToString(), instance, propInstance));
                            else
                                col.SetValue(dataRow, SetBooleanVal(propInstance.Value.ToString(), instance));
                        }
                        else
                        {
                            col.SetValue(dataRow, propInstance.Value);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Performs the same instance-to-row copy as InitializeDataRowColumnProperties, with the
        /// same skip rules and the same boolean conversion.
        /// </summary>
        internal void InitializeEntity(ElredorDataRow dataRow, BusinessObjectInstance instance)
        {
            AIProperty prop;
            ElredorDataColumn col;
            foreach (BusinessObjectPropertyInstance propInstance in instance.Properties)
            {
                prop = propInstance.Property;
                if (prop.Column != null && prop.Column.Length > 0 && prop.IsReadOnly == false)
                {
                    col = dataRow.Columns[prop.Column];
                    if (col != null && propInstance.Value != null)
                    {
                        if (propInstance.Property.Type.Equals("bool"))
                        {
                            if (col.EnumerationType != null)
                                col.SetValue(dataRow, SetBooleanEnumVal(propInstance.Value.ToString(), instance, propInstance));
                            else
                                col.SetValue(dataRow, SetBooleanVal(propInstance.Value.ToString(), instance));
                        }
                        else
                        {
                            col.SetValue(dataRow, propInstance.Value);
                        }
                    }
                }   
            }
        }

        /// <summary>
        /// Returns true only when objectGUID is registered in the migration driver and its schema
        /// object name equals objType. A registered GUID of another type always warns. An
        /// unregistered GUID warns only when the reference is not soft, and returns false either
        /// way.
        /// </summary>
        internal bool CheckObjectRefernceExists(MigrationDriver migrationDriver, AIBusinessObjectType objType, String objectGUID, bool isSoftRelated)
        {
            // The label comes from the runtime type name of the BusinessObject row, with a leading
            // "Plant" removed. A type named "PlantDesignPart" gives "DesignPart", looked up as the
            // term "AIBOType.DesignPart". BusinessObject must be set, or this dereference fails.
            string biz = iipBusinessObjectRow.GetType().Name;
            if (biz.StartsWith("Plant"))
            {
                biz = biz.Substring(5);
            }

            if (migrationDriver.InstanceObjects.Contains(objectGUID)) {
                   // Each registered entry is an array whose first element is the schema object
                   // describing the registered instance.
                   IAISchemaObject schemaObject = ((System.Array)migrationDriver.InstanceObjects[objectGUID]).GetValue(0) as IAISchemaObject;
                   if (schemaObject.Name.Equals(objType.ToString()))
                       return true;
                   else
                   {
                       OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + biz), Translator.GetTermValue("AIBOType." + biz) + identifier + " : " + Translator.LoadString("TEXT_AI_DONOT_REFER_INSTANCE", new String[]{objectGUID, Translator.LoadString("AIBOType."+ objType.ToString())}));                    
                       return false;
                   }
            }
            else{
                // Soft-related references that cannot be found stay silent, but the result is
                // still false.
                if (!isSoftRelated)
                    OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + biz), Translator.GetTermValue("AIBOType." + biz) + identifier + " : " + Translator.LoadString("TEXT_AI_REFERENCE_UNAVAILABLE", new String[] { Translator.LoadString("AIBOType." + objType.ToString()), objectGUID }));                        
            }
            
            return false;   
        }

        /// <summary>
        /// Compares incoming values (the "Instance" hashtable, keyed by column name) with the
        /// stored row. A difference on a writable property raises Modified, and on a read-only
        /// property raises Warning. Keys that match no column or no mapped property are ignored.
        /// </summary>
        internal void AnalyseInstanceProperties(ElredorDataRow dataRow, Hashtable paramValues, MigrationDriver migrationDriver, AIBusinessObjectType objType)
        {
            Hashtable instances = paramValues["Instance"] as Hashtable;
            IAISchemaObject schemaObject = paramValues["Schema"] as IAISchemaObject;

            string biz = iipBusinessObjectRow.GetType().Name;
            if (biz.StartsWith("Plant"))
            {
                biz = biz.Substring(5);
            }

            ElredorDataColumn column;
            AIProperty prop;
            foreach (DictionaryEntry instance in instances)
            {
                // The same key is used both as the row column name and as the property name in the
                // schema.
                column = dataRow.Columns[instance.Key as String];
                prop = (schemaObject as AIBusinessObject).Properties[instance.Key as String];

                // When no property has this name, the property mapped to this column is used
                // instead; a property found by name but without a column is treated as absent.
                if(prop==null)//TECHSPCPERPY is a column in the Classification Mapper tool that does not exist in the BO Property of the Schema.
                    prop = GetPropertyByColumn(schemaObject, instance.Key as String);
                else if(prop.Column==null)
                    prop=null;


                if (column != null && prop != null)
                {
                    
                    if (instance.Value != null)
                    {
                        string db;
                        string job;
                        // Both sides of a boolean are normalized, so a stored "1" and an incoming
                        // "True" both become "True" and compare equal. Spellings outside
                        // GetBooleanVal's list, such as lowercase "true", become "".
                        if (prop.Type.Equals("bool"))
                        {
                            db = GetBooleanVal(column.GetValue(dataRow).ToString());
                            job = GetBooleanVal(instance.Value.ToString());
                        }
                        else
                        {
                            db = column.GetValue(dataRow).ToString();
                            job = instance.Value.ToString();
                        }


                        // An ordinal string comparison, so "1.0" and "1" count as different
                        // values. No message is raised when they are equal.
                        if (!db.Equals(job))
                        {
                            if (prop.IsReadOnly)
                            {
                                // DocumentDesignPartConnection always uses its own fixed label in
                                // place of the type-derived label.
                                if (objType.Equals(AIBusinessObjectType.DocumentDesignPartConnection))
                                    OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,
                                         Translator.GetTermValue("AIBOType.DocumentDesignPartConnection"),
                                         Translator.GetTermValue("AIBOType.DocumentDesignPartConnection")
                                             + " " + identifier + " : " +
                                             Translator.LoadString("TEXT_AI_VALUE_CHG_READ_ONLY",
                                             new String[] { Translator.GetTermValue(biz + "." + prop.Name) }));
                                else
                                    OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning,
                                         Translator.GetTermValue("AIBOType." + biz),
                                         Translator.GetTermValue("AIBOType." + biz)
                                             + " " + identifier + " : " +
                                             Translator.LoadString("TEXT_AI_VALUE_CHG_READ_ONLY",
                                             new String[] { Translator.GetTermValue(biz + "." + prop.Name) }));
                            }
                            else
                            {
                                if (objType.Equals(AIBusinessObjectType.DocumentDesignPartConnection))
                                    OnAnalyzeImportStateMessage(AnalyzeMessageState.Modified,
                                     Translator.GetTermValue("AIBOType.DocumentDesignPartConnection"),
                                     Translator.GetTermValue("AIBOType.DocumentDesignPartConnection")
                                     + identifier + " : " +
                                     Translator.LoadString("TEXT_AI_VALUE_MODIFIED",
                                     new String[] { Translator.GetTermValue(biz + "." + prop.Name) }));
                                else
                                    OnAnalyzeImportStateMessage(AnalyzeMessageState.Modified, Translator.GetTermValue("AIBOType." + biz),
                                        Translator.GetTermValue("AIBOType." + biz)
                                            + identifier + " : " +
                                            Translator.LoadString("TEXT_AI_VALUE_MODIFIED",
                                            new String[] { Translator.GetTermValue(biz + "." + prop.Name) }));    
                            }
                        }
                    }
                    else
                    {
                        // A null incoming value is reported as a modification only when the stored
                        // value is non-empty; null against empty is silent.
                        if (!column.GetValue(dataRow).ToString().Equals(""))
                        {
                            if (objType.Equals(AIBusinessObjectType.DocumentDesignPartConnection))
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Modified,
                                     Translator.GetTermValue("AIBOType.DocumentDesignPartConnection"),
                                     Translator.GetTermValue("AIBOType.DocumentDesignPartConnection")
                                     + " " + identifier + " : " +
                                     Translator.LoadString("TEXT_AI_VALUE_MODIFIED",
                                     new String[] { Translator.GetTermValue(biz + "." + prop.Name) }));
                            else
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Modified,
                                    Translator.GetTermValue("AIBOType." + biz),
                                    Translator.GetTermValue("AIBOType." + biz) 
                                        + " "+ identifier + " : " +
                                        Translator.LoadString("TEXT_AI_VALUE_MODIFIED",
                                        new String[] { Translator.GetTermValue(biz + "." + prop.Name) }));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A linear search that returns the first property mapped to the given column, or null when
        /// none is mapped to it.
        /// </summary>
        AIProperty GetPropertyByColumn(IAISchemaObject schemaObject, String column)
        {
            foreach (AIProperty prop in ((schemaObject as AIBusinessObject).Properties))
            {
                if (prop.Column!=null && prop.Column.Equals(column))
                    return prop;
            }
            return null;
        }

        /// <summary>
        /// Checks every non-nillable, writable property of the schema against the incoming
        /// hashtable. A missing key, a null value and an empty string each raise their own warning.
        /// Only key properties turn the result false; other gaps only warn.
        /// </summary>
        internal bool CheckMandatoryValues(Hashtable paramValues)
        {
            bool mandatoryAvailable = true;
            string biz = (paramValues["Schema"] as AIBusinessObject).Name;

            string columnName;
            foreach (AIProperty prop in (paramValues["Schema"] as AIBusinessObject).Properties)
            {
                if (prop.IsNillable == false && !prop.IsReadOnly)
                {
                    // The column name is preferred and the property name is the fallback, matching
                    // how the instance hashtable is keyed.
                    if (prop.Column != null)
                        columnName = prop.Column;
                    else
                        columnName = prop.Name;

                    if ((paramValues["Instance"] as Hashtable).ContainsKey(columnName))
                    {
                        if ((paramValues["Instance"] as Hashtable)[columnName] != null)
                        {
                            // Only a value equal to the empty string counts as empty; whitespace
                            // or other placeholder values pass.
                            if ((paramValues["Instance"] as Hashtable)[columnName].Equals(""))
                            {
                                OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + biz), Translator.GetTermValue("AIBOType." + biz)
                                    + identifier + " : " +
                                        Translator.LoadString("TEXT_LOG_MANDATORY_MISSING_VAL",
                                        new String[] { Translator.GetTermValue(biz + "." + prop.Name) }));
                                if (prop.IsKey)
                                    mandatoryAvailable = false;
                            }
                        }
                        else
                        {
                            OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + biz), Translator.GetTermValue("AIBOType." + biz)
                                + identifier + " : " +
                                    Translator.LoadString("TEXT_LOG_MANDATORY_FIELD_MISSING",
                                    new String[] { Translator.GetTermValue(biz + "." + prop.Name) }));
                            if (prop.IsKey)
                                mandatoryAvailable = false;
                        }

                    }
                    else
                    {
                        OnAnalyzeImportStateMessage(AnalyzeMessageState.Warning, Translator.GetTermValue("AIBOType." + biz), Translator.GetTermValue("AIBOType." + biz)
                            + identifier + " : " +
                                Translator.LoadString("TEXT_LOG_MANDATORY_FIELD_INVALID",
                                new String[] { Translator.GetTermValue(biz + "." + prop.Name) }));
                        if (prop.IsKey)
                            mandatoryAvailable = false;
                    }
                }
            }
            return mandatoryAvailable;
        }

        /// <summary>
        /// Logs an error through LogManager for every non-nillable, writable property whose value
        /// is null, and returns false if there is any. Unlike the hashtable overload, non-key
        /// properties fail too, and the loop logs every gap rather than stopping at the first.
        /// </summary>
        internal bool CheckMandatoryValues(BusinessObjectInstance instance)
        {
            bool mandatoryAvailable = true;
            foreach (BusinessObjectPropertyInstance propInstance in instance.Properties)
            {
                if ((propInstance.Property.IsNillable == false) && (propInstance.Property.IsReadOnly == false) && propInstance.Value == null)
                {
                    //logging
                    LogManager logManager = LogManager.Instance();
                    LogFlow logFlow = LogFlow.INSTANCE_IMPORT;
                    LogType logType = LogType.ERROR;
                    string e2 = Translator.LoadString("TEXT_ERROR_BO_IMPORT_GEN2", 
                        new String[] { Translator.GetTermValue("AIBOType."+instance.BusinessObjectType.Name) });
                    string e1 = Translator.LoadString("TEXT_ERROR_BO_IMPORT_MANDATORY_MISSING" , 
                        new String[] { Translator.GetTermValue(instance.BusinessObjectType.Name+ "." + propInstance.Property.Name), Translator.GetTermValue("AIBOType."+instance.BusinessObjectType.Name) }); 
                    // The general import error text is passed before the detail naming the missing
                    // property and the business-object type.
                    logManager.LogError(logFlow, logType, e2, e1);
                    mandatoryAvailable = false;
                }
            }
            return mandatoryAvailable;
        }

        /// <summary>
        /// Fills only row columns whose current value is the empty string, so values already
        /// present in the row are never overwritten. Keys without a matching column are ignored.
        /// </summary>
        public void createBusinessObject(ElredorDataRow row, Hashtable paramValues)
        {
            Hashtable instance = (Hashtable)paramValues["Instance"];
            ElredorDataColumn col;
            foreach (string key in instance.Keys)
            {
                col = row.Columns[key];
                if (col != null)
                {
                    if (col.GetValue(row).Equals(""))
                    {
                        col.SetValue(row, instance[key]);
                    }
                }
            }
        }

        /// <summary>
        /// Converts the Boolean values to numeric string
        /// </summary>
        /// <param name="paramValues"></param>
        public void ConvertBoolValues(Hashtable paramValues)
        {
            // Rewrites boolean entries in place to numeric strings: "True"/"true" become "1",
            // "False"/"false" become "0", and anything else, including an existing "1" or a null,
            // becomes null. Entries are looked up by the property's column.
            foreach (AIProperty prop in (paramValues["Schema"] as AIBusinessObject).Properties)
            {
                if (prop.Type.Equals("bool"))
                {
                    if ((paramValues["Instance"] as Hashtable).ContainsKey(prop.Column))
                    {
                        // The exact-match tests mean a second call on already converted values
                        // turns "1" and "0" into null, so the conversion should run once per
                        // hashtable.
                        if ((paramValues["Instance"] as Hashtable)[prop.Column] as string == "True" || (paramValues["Instance"] as Hashtable)[prop.Column] as string == "true")
                        {
                            (paramValues["Instance"] as Hashtable)[prop.Column] = "1";

                        }
                        else if ((paramValues["Instance"] as Hashtable)[prop.Column] as string == "False" || (paramValues["Instance"] as Hashtable)[prop.Column] as string == "false")
                        {
                            (paramValues["Instance"] as Hashtable)[prop.Column] = "0";

                        }
                        else
                            (paramValues["Instance"] as Hashtable)[prop.Column] = null;
                    }

                }
            }
        }

        /// <summary>
        /// Converts the numeric string values to Boolean strings
        /// </summary>
        /// <param name="paramValues"></param>
        public void ConvertIntToBoolValues(Hashtable paramValues)
        {
            // Rewrites numeric boolean entries in place: only the string "1" becomes "True"; "0",
            // null and every other value become "False".
            foreach (AIProperty prop in (paramValues["Schema"] as AIBusinessObject).Properties)
            {
                if (prop.Type.Equals("bool"))
                {
                    if ((paramValues["Instance"] as Hashtable).ContainsKey(prop.Column))
                    {
                        if ((paramValues["Instance"] as Hashtable)[prop.Column] as string == "1")
                            (paramValues["Instance"] as Hashtable)[prop.Column] = "True";
                        else
                            (paramValues["Instance"] as Hashtable)[prop.Column] = "False";

                    }

                }
            }
        }

        /// <summary>
        /// Converts the Boolean values to Y / N strings
        /// </summary>
        /// <param name="paramValues"></param>
        public void ConvertBoolToYesNo(Hashtable paramValues)
        {
            // Rewrites boolean entries to "Y" or "N": only "True" or "true" give "Y", and every
            // other value, including null, gives "N".
            foreach (AIProperty prop in (paramValues["Schema"] as AIBusinessObject).Properties)
            {
                if (prop.Type.Equals("bool"))
                {
                    if ((paramValues["Instance"] as Hashtable).ContainsKey(prop.Column))
                    {
                        if ((paramValues["Instance"] as Hashtable)[prop.Column] as string == "True" || (paramValues["Instance"] as Hashtable)[prop.Column] as string == "true")
                            (paramValues["Instance"] as Hashtable)[prop.Column] = "Y";
                        else
                            (paramValues["Instance"] as Hashtable)[prop.Column] = "N";

                    }

                }
            }
        }

        /// <summary>
        /// This method counts the number of business objects that should be imported
        /// </summary>
        /// <param name="jobDriver"></param>
        /// <returns></returns>
        public int CountImportObjects(JobDriver jobDriver)
        {
            // Counts checked IMPORT rows whose value parses as true, excluding the Assets,
            // Configuration, Document and Part subgroups. Empty values are skipped before
            // bool.Parse, which accepts only true or false in any letter case. For example,
            // Template and Object both true gives 3.
            int count = 0;
            if (jobDriver.PropertiesTable == null)
                return count;
            foreach (AiimJobProperties row in jobDriver.PropertiesTable.Rows)
            {
                if (row.Process.GetValue().Equals("IMPORT") && row.Key.GetValue().Equals("CHECKED"))
                    if (!row.SubGroup.GetValue().Equals("Assets") && !row.SubGroup.GetValue().Equals("Configuration"))
                        if (!row.SubGroup.GetValue().Equals("Document") && !row.SubGroup.GetValue().Equals("Part") && !row.Value.GetValue().Equals(""))
                            if (bool.Parse(row.Value.GetValue()) == true)
                            {
                                // Template and DesignPart add one extra step, giving two per
                                // checked row.
                                if (row.SubGroup.GetValue().Equals("Template") || row.SubGroup.GetValue().Equals("DesignPart"))//if partnumbers are imported need to add value for that
                                    count++;    
                                count++;
                            }
            }
            return count;
        }

        /// <summary>
        /// This method counts the number of business objects that should be exported
        /// </summary>
        /// <param name="jobDriver"></param>
        /// <returns></returns>
        public int CountExportObjects(JobDriver jobDriver)
        {
            // Same counting as CountImportObjects for EXPORT rows, with the same exclusions and
            // empty-value skip.
            int count = 0;
            if (jobDriver.PropertiesTable == null)
                return count;
            foreach (AiimJobProperties row in jobDriver.PropertiesTable.Rows)
            {
                if (row.Process.GetValue().Equals("EXPORT") && row.Key.GetValue().Equals("CHECKED"))
                    if (!row.SubGroup.GetValue().Equals("Assets") && !row.SubGroup.GetValue().Equals("Configuration"))
                        if (!row.SubGroup.GetValue().Equals("Document") && !row.SubGroup.GetValue().Equals("Part") && !row.Value.GetValue().Equals(""))
                            if (bool.Parse(row.Value.GetValue()) == true)
                            {
                                // On export, DesignPartChars also counts twice, alongside Template
                                // and DesignPart.
                                if (row.SubGroup.GetValue().Equals("Template") 
                                    || row.SubGroup.GetValue().Equals("DesignPart")
                                    || row.SubGroup.GetValue().Equals("DesignPartChars"))
                                    count++;
                                count++;
                            }
            }
            return count;
        }

        #region Converter Methods (Used to initialize required values. like yes no to Y N etc)

        /// <summary>
        /// Gets boolean value as a string
        /// </summary>
        /// <param name="boolVal"></param>
        /// <returns></returns>
        private string GetBooleanVal(string boolVal)
        {

            // Matching is case-sensitive against a fixed list, so "Yes" and "YES" give "True" but
            // "yes" falls through to "". The result is bool.ToString text, "True" or "False".
            if (boolVal.Equals("1") || boolVal.Equals("Yes") || boolVal.Equals("YES") || boolVal.Equals("REQUIRED") || boolVal.Equals("Required")
                || boolVal.Equals("TRUE") || boolVal.Equals("True") || boolVal.Equals("Locked") || boolVal.Equals("LOCKED") || boolVal.Equals("Include") || boolVal.Equals("INCLUDE"))
            {
                bool retVal = true;
                return retVal.ToString();
            }
            else if (boolVal.Equals("0") || boolVal.Equals("No") || boolVal.Equals("NO") || boolVal.Equals("OPTIONAL") || boolVal.Equals("Optional")
                || boolVal.Equals("FALSE") || boolVal.Equals("False") || boolVal.Equals("Unlocked") || boolVal.Equals("UNLOCKED") || boolVal.Equals("Exclude") || boolVal.Equals("EXCLUDE"))
            {
                bool retVal = false;
                return retVal.ToString();
            }

            // An unrecognized value gives an empty string, which the comparison and copy methods
            // carry as an unknown value.
            return "";
        }

        /// <summary>
        /// Sets boolean value as numeirc string
        /// </summary>
        /// <param name="boolVal"></param>
        /// <returns></returns>
        internal string SetBooleanVal(string boolVal, BusinessObjectInstance instance)
        {


            // For Part, true maps to "2" and false to "1"; for every other type, true maps to "1"
            // and false to "0". ParseBool defaults to true, so an empty or unparsable value such
            // as "abc" becomes "2" for Part and "1" elsewhere.
            if (instance.BusinessObjectType.Name.Equals(AIBusinessObjectType.Part.ToString()))
            {
                if (ParseBool(boolVal, true))
                    return "2";//Condition is inverted in Gen2 for Part
                else
                    return "1";//Condition is inverted in Gen2 for Part
            }
            else           {
                if (ParseBool(boolVal, true))
                    return "1";
                else
                    return "0";
            }
        }

        //This method will not be challenged on invalid Enum Data being imported.
        internal string SetBooleanEnumVal(string boolVal, BusinessObjectInstance instance, BusinessObjectPropertyInstance prop)
        {
            // For ViewObject, four properties map to enum names: Optional/Required or No/Yes. Its
            // other properties fall back to numeric strings. For the two document connection
            // types, only SurveyLocked maps, to Unlocked/Locked. Any other type gets "".
            if (instance.BusinessObjectType.Name.Equals(AIBusinessObjectType.ViewObject.ToString()))
            {
                switch (prop.Property.Name)   //Inverted Logic on Optional Required
                {
                    case "ObjectConnectionRequired": 
                        // Only the exact strings "False" and "True" are recognized; any other text
                        // breaks out of the switch and ends with the empty string below.
                        if (boolVal.Equals("False"))
                        {
                            return "Optional";
                        }
                        else if (boolVal.Equals("True"))
                        {
                            return "Required";
                        }
                        break;
                    case "ViewCopyRequired":
                        if (boolVal.Equals("False"))
                        {
                            return "Optional";
                        }
                        else if (boolVal.Equals("True"))
                        {
                            return "Required";
                        }
                        break;
                    case "RemoveIfObsolete":
                        if (boolVal.Equals("False"))
                        {
                            return "No"; 
                        }
                        else if (boolVal.Equals("True"))
                        {
                            return "Yes"; 
                        }
                        break;
                    case "SafetyCopyRequired":
                       if (boolVal.Equals("False"))
                       {
                           return "No"; 
                       }
                       else if (boolVal.Equals("True"))
                       {
                           return "Yes"; 
                       }
                        break;
                    default:
                        // ViewObject properties without an enum mapping are written in the numeric
                        // encoding of SetBooleanVal.
                        return SetBooleanVal(boolVal, instance);
                }
            }
            else if (instance.BusinessObjectType.Name.Equals(AIBusinessObjectType.DocumentObjectConnection.ToString()) || 
                instance.BusinessObjectType.Name.Equals(AIBusinessObjectType.DocumentDesignPartConnection.ToString()))
            {
                switch (prop.Property.Name)
                {


                    //Enumerations are common for document and object. Else weltador are structured accordingly.

                    case "SurveyLocked":
                        if (boolVal.Equals("False"))
                        {
                            return "Unlocked";
                        }
                        else if (boolVal.Equals("True"))
                        {
                            return "Locked";
                        }
                        break;
                    default:
                        // Document connection properties other than SurveyLocked get an empty
                        // string.
                        return "";
                }
            
            }
            // Reached when a recognized property held text other than "True"/"False", or when the
            // type has no enum mapping at all.
            return "";
        }

        /// <summary>
        /// Null, empty or unparsable text returns defaultValue. Boolean.Parse accepts
        /// "true"/"false" in any letter case, so "TRUE" parses but "1" falls back to the default.
        /// </summary>
        internal bool ParseBool(string boolVal, bool defaultValue)
        {
            try
            {
                if (boolVal == null || boolVal.Length == 0)
                    return defaultValue;

                return Boolean.Parse(boolVal);
            }
            catch
            {
                return defaultValue;
            }
        }
        #endregion

        internal ElredorConnection ElredorConnection
        {
            get { return connection; }
        }

        internal ElredorActivityContext ActivityContext
        {
            get { return activityContext; }
        }

        internal string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        public LocalizeEngine Translator
        {
            get { return translator; }
            set { translator = value; }
        }

        /// <summary>
        /// The runtime type of this row, not its contents, decides the business-object label used
        /// in analysis messages.
        /// </summary>
        internal ElredorDataRow BusinessObject
        {
            get { return iipBusinessObjectRow; }
            set { iipBusinessObjectRow = value; }
        }

        internal ElredorQueryOptions Options
        {
            get { return options; }
        }

        /// <summary>
        /// Splits the key on the separator token, dropping empty pieces, and picks fields by
        /// position for each type. A wrong field count, or a type not listed, gives "". For
        /// ObjectRelationship, "X" + separator + "Y" gives ["X","Y"] and the display value "Y".
        /// </summary>
        internal string GetDisplayKeyValue(AIBusinessObjectType boType, string keyValue)
        {
            String displayValue = "";
            // Because empty pieces are removed, an empty field in the key shifts the later
            // positions and changes the count, which makes the cases below return "".
            String[] detail = keyValue.Split(new[] { "AIIMIMPKEYSEP" } , StringSplitOptions.RemoveEmptyEntries);
            if (detail == null)
                return displayValue;

            switch (boType)
            {
                case AIBusinessObjectType.ObjectRelationship:
                case AIBusinessObjectType.ViewRelationship:
                case AIBusinessObjectType.ObjectViewConnection:
                    displayValue = detail.Length == 2 ? detail[1] : "";
                    break;
                case AIBusinessObjectType.DesignObject:
                case AIBusinessObjectType.Object:
                    // Three-field keys fill the format with field 2, the localized Object label
                    // and field 1, in that order.
                    displayValue = detail.Length == 3 ? Translator.LoadString("TEXT_ERROR_BO_IMPORT_KEYMOD", new String[] { detail[2], Translator.LoadString("AIBOType.Object"), detail[1] }) : "";
                    break;
                case AIBusinessObjectType.DesignPart:
                case AIBusinessObjectType.PartNumber:
                    displayValue = detail.Length == 3 ? Translator.LoadString("TEXT_ERROR_BO_IMPORT_KEYMOD", new String[] { detail[2], Translator.LoadString("AIBOType.DesignPart"), detail[1] }) : "";
                    break;
                case AIBusinessObjectType.Class:
                case AIBusinessObjectType.PlantTechnicalSpecification:
                    // Class keys pass field 2 and then field 1 into the class-property format.
                    displayValue = detail.Length == 3 ? Translator.LoadString("TEXT_ERROR_BO_IMPORT_CLASSPROP", new String[]{detail[2], detail[1]}) : "";
                    break;
                case AIBusinessObjectType.ClassRelationship:
                    // Class relationship keys need exactly six fields but use only fields 2, 5 and
                    // 3.
                    displayValue = detail.Length == 6 ? Translator.LoadString("TEXT_ERROR_BO_IMPORT_CLASSREL", new String[]{detail[2], detail[5], detail[3]}) : "";
                    break;
                case AIBusinessObjectType.ClassManager:
                    displayValue = detail.Length == 4 ? detail[1] : "";
                    break;
                case AIBusinessObjectType.Part:
                    // Part keys show the first field, not the second.
                    displayValue = detail.Length == 2 ? detail[0] : "";
                    break;
                case AIBusinessObjectType.TechnicalGroup:
                    displayValue = detail.Length == 2 ? Translator.LoadString("TEXT_ERROR_BO_IMPORT_TECHGRP", new String[] { detail[1], detail[0]}) : "";
                    break;
                case AIBusinessObjectType.ObjectPartConnection:
                    // Trailing hyphens are removed from the third field before display.
                    displayValue = detail.Length == 3 ? detail[2].TrimEnd('-') : "";
                    break;
                case AIBusinessObjectType.PartSite:
                    // Part site keys show the second and third fields separated by " / ".
                    displayValue = detail.Length == 3 ? detail[1] + " / " + detail[2] : "";
                    break;
                case AIBusinessObjectType.ClassificationSchema:
                    displayValue = detail.Length == 3 ? Translator.LoadString("TEXT_ERROR_BO_IMPORT_CLASSREL", new String[]{detail[1], detail[2], detail[0]}) : "";
                    break;
                case AIBusinessObjectType.ObjectBOMHandling:
                    displayValue = detail.Length == 4 ? Translator.LoadString("TEXT_ERROR_BO_IMPORT_OBJBOM", new String[]{detail[3], detail[1]}) : "";
                    break;
                case AIBusinessObjectType.PlantTechnicalSpecificationValue:
                    displayValue = detail.Length == 3 ? Translator.LoadString("TEXT_ERROR_BO_IMPORT_TECHSPEC", new String[]{detail[0], Translator.LoadString("AIBOType.Object"), detail[2]}) : "";
                    break;
                case AIBusinessObjectType.ArticleObjectConnection:
                    displayValue = detail.Length == 4 ? Translator.LoadString("TEXT_ERROR_BO_IMPORT_ARTBOM", new String[] { detail[1], detail[3] }) : "";
                    break;
                case AIBusinessObjectType.DesignPartTechSpec:
                    displayValue = detail.Length == 3 ? Translator.LoadString("TEXT_ERROR_BO_IMPORT_TECHSPEC", new String[]{detail[0], Translator.LoadString("AIBOType.DesignPart") , detail[2]}) : "";
                    break;
                case AIBusinessObjectType.DocumentObjectConnection:
                    // The first four fields are joined with " - " into one document identity, and
                    // the fifth names the connected object.
                    displayValue = detail.Length == 5 ?
                        Translator.LoadString("TEXT_ERROR_BO_IMPORT_DOCCONN",
                        new String[]{
                        Translator.LoadString("AIBOType.DocumentObjectConnection"),
                        detail[0] + " - " + detail[1] + " - " + detail[2] + " - " + detail[3],
                        Translator.LoadString("AIBOType.Object"),
                        detail[4]
                    }) : ""; 
                    break;
                case AIBusinessObjectType.DocumentDesignPartConnection:
                    // The six-field key fills the same format as the object connection, using
                    // fields 0 to 4.
                    displayValue = detail.Length == 6 ?
                        Translator.LoadString("TEXT_ERROR_BO_IMPORT_DOCCONN",
                        new String[]{
                        Translator.LoadString("AIBOType.DocumentDesignPartConnection"),
                        detail[0] + " - " + detail[1] + " - " + detail[2] + " - " + detail[3],
                        Translator.LoadString("AIBOType.DesignPart"),
                        detail[4]
                    }) : ""; 
                    break;
                case AIBusinessObjectType.DocumentStructure:
                    // Eight fields form two four-part document identities, each joined with " - ".
                    displayValue = detail.Length == 8 ?
                        Translator.LoadString("TEXT_ERROR_BO_IMPORT_DOCSTRUCT",
                        new[]{
                        detail[0] + " - " + detail[1] + " - " + detail[2] + " - " + detail[3],
                        detail[4] + " - " + detail[5] + " - " + detail[6] + " - " + detail[7]
                    }) : ""; 
                    break;


            }

            return displayValue;
        }

        internal bool ExportBusinessObject(JobDriver jobDriver, string sType)
        {
            // A missing or unparsable CHECKED value for this export type counts as not selected.
            return ParseBool(jobDriver.GetJobPropertyValue("EXPORT", sType, "CHECKED"), false);
        }

        /// <summary>
        /// Checks whether the Business object is checked in the UI
        /// </summary>
        /// <param name="jobDriver"></param>
        /// <param name="sType"></param>
        /// <param name="process"></param>
        /// <returns></returns>
        internal bool BusinessObjectChecked(JobDriver jobDriver, string sType, string process)
        {
            // Like ExportBusinessObject, but for any process name; the default is false as well.
            return ParseBool(jobDriver.GetJobPropertyValue(process, sType, "CHECKED"), false);
        }



        /// <summary>
        /// Initializes the Devided query
        /// </summary>
        /// <param name="serializer"></param>
        /// <param name="NoOfRecords">No of records</param>
        internal void InitializeDevidedQuery(DatabaseSerialization serializer, long NoOfRecords)
        {
            // Stores the serializer and computes the part count as ceiling(records / MaxRows).
            // With 450 records and 200 rows per part this gives ceiling(2.25) = 3; with 200 or
            // fewer records it gives 1.
            this.serializer = serializer;
            iMaxRows = serializer.MaxRows;
            // MaxRows returns the iMaxRows just assigned from the serializer.
            if (NoOfRecords > MaxRows)
            {
                devideQueryIn = (int)Math.Ceiling((double)NoOfRecords / (double)MaxRows);
            }
            else
            {
                devideQueryIn = 1;
            }
            // The serializer is told the part count before any part is read, so it can track
            // progress per part.
            serializer.OnSubSerializationStart(devideQueryIn);
        }

        /// <summary>
        /// Intialize devided query by comparing with max rows defined in
        /// server.xml which is placed in the server folder
        /// </summary>
        /// <param name="NoOfRecords">No of records</param>
        internal void DefaultInitializeDevidedQuery(long NoOfRecords)
        {
            // Uses the Server.xml limit (200 when the file is absent) and computes the part count
            // the same way. It stores no serializer and sends no notification. Int32.Parse throws
            // when the configured value is not a number.
            iMaxRows = Int32.Parse(GetMaxRows());
            if (NoOfRecords > iMaxRows)
            {
                // For example, 401 records with 200 per part gives ceiling(2.005) = 3 parts.
                devideQueryIn = (int)Math.Ceiling((double)NoOfRecords / (double)iMaxRows);
            }
            else
            {
                devideQueryIn = 1;
            }
        }

        /// <summary>
        /// Finalize the devided query
        /// </summary>
        internal void FinalizeDevidedQuery()
        {
            // Signals the end of the parts and releases the serializer; a later SkipRows or
            // finalize needs a new InitializeDevidedQuery.
            serializer.OnSubSerializationFinnish();
            serializer = null;
        }

        internal int MaxRows
        {
            get { return iMaxRows; }
        }

        internal int DevideQueryIn
        {
            get { return devideQueryIn; }
        }

        /// <summary>
        /// Divides the query and gets the relvant records according to the seperation
        /// </summary>
        /// <param name="devidedPart"></param>
        /// <returns></returns>
        internal int SkipRows(int devidedPart)
        {
            // Each call reports one step of progress, then returns the row offset for the part.
            // With 200 rows per part, parts 0, 1 and 2 give offsets 0, 200 and 400.
            serializer.OnSubSerializationProgress(AIBusinessObjectType.NONE);
            if (devidedPart == 0)
                return 0;
            else
                return devidedPart * iMaxRows;

        }

        internal MigrationDriver MigrationDriver
        {
            // Write-only; the value is kept in the migrationDriver field.
            set { migrationDriver = value; }
        }

        #region GETDETAILS

        public string GetMaxRows()
        {
            // Server.xml is read from the folder chosen by GetDefaultFilePath, and the file is
            // read again on every call.
            string filePath = GetDefaultFilePath();
            filePath += @"\Server.xml";

            ConfigurationData configData = new ConfigurationData();
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationData));
            if (File.Exists(filePath))
            {
                FileStream fileStream = new FileStream(filePath, FileMode.Open);
                // The whole file is deserialized into ConfigurationData, and only MaxRecords is
                // returned, as text.
                configData = (ConfigurationData)serializer.Deserialize(fileStream);
                fileStream.Close();
                return configData.MaxRecords;
            }
            // Without Server.xml, the row limit is 200.
            return "200";
        }

        public string GetUser()
        {
            // Same lookup as GetMaxRows, returning the configured user name, or an empty string
            // when the file is missing.
            string filePath = GetDefaultFilePath();
            filePath += @"\Server.xml";

            ConfigurationData configData = new ConfigurationData();
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationData));
            if (File.Exists(filePath))
            {
                FileStream fileStream = new FileStream(filePath, FileMode.Open);
                configData = (ConfigurationData)serializer.Deserialize(fileStream);
                fileStream.Close();
                return configData.Username.ToString();
            }
            return "";
        }

        public string GetDefaultServer()
        {
            // Same lookup as GetMaxRows, returning the configured server, or an empty string when
            // the file is missing.
            string filePath = GetDefaultFilePath();
            filePath += @"\Server.xml";

            ConfigurationData configData = new ConfigurationData();
            XmlSerializer serializer = new XmlSerializer(typeof(ConfigurationData));
            if (File.Exists(filePath))
            {
                FileStream fileStream = new FileStream(filePath, FileMode.Open);
                configData = (ConfigurationData)serializer.Deserialize(fileStream);
                fileStream.Close();
                return configData.DefaultServer;
            }
            return "";
        }

        private string GetDefaultFilePath()
        {
            // The default is the application's startup folder. On Win32NT with version 6.1 or
            // later (any minor of 6 from 1 up, or any major above 6), a fixed application
            // subfolder under the user's ApplicationData folder is used instead; version 6.0 keeps
            // the startup folder.
            OperatingSystem osInfo = Environment.OSVersion;
            string filePath = System.Windows.Forms.Application.StartupPath;

            if (osInfo.Platform.Equals(PlatformID.Win32NT))
            {
                if (osInfo.Version.Major.Equals(6))
                {
                    if (osInfo.Version.Minor >= 1)
                    {
                        filePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\WELTADOR Applications\Asset Information Integration Manager 1.4.0";
                    }

                }
                else if (osInfo.Version.Major > 6)
                {
                    filePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\WELTADOR Applications\Asset Information Integration Manager 1.4.0";
                }


            }

            return filePath;
        }

        #endregion
    }
}
