/*
 * Holds the shared state and logic for a report data set definition: field ids, group-by fields,
 * data source, type, and criteria supplied by subclasses. FindPartners scans the other definitions
 * that have no parent. It uses IsCompatible to keep those whose group-by sets and criteria differ
 * only in allowed fields, and buckets them by those fields. It returns the largest bucket plus
 * this definition and reports the join field or fields. MatchDataSet then tests values or row
 * cells against the group values of those fields, resolving report parameters, global parameters
 * and context sub variables to text. DatasetToSqlString renders the definition as SQL-like text,
 * and GetHashCode and CompareTo derive a hash and an ordinal order from its state.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.Interfaces;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    public abstract class DataSetDefinitionGeneric : IDataSetDefinitionGeneric, System.IComparable, IReportDesignable
    {
        /// <summary>
        /// Backs HasParent; FindPartners skips every candidate whose HasParent is true, so a
        /// definition already taken into a join is not offered as a partner again.
        /// </summary>
        private bool MParent;
        /// <summary>
        /// Filled by the first GetDataSetGroupValues call and read by the single-value
        /// MatchDataSet, which therefore needs that call to have happened first.
        /// </summary>
        private ArrayList MDataSetGroupValues;
        private ReportSheet reportSheet;

        #region Protected Members

        protected DataSource MDataSource;

        /// <summary>
        /// Starts at -1 until ExternalId is assigned.
        /// </summary>
        protected int MExternalId = -1;

        /// <summary>
        /// Describes how the data set is used in the report sheet, a data source dataset
        /// cannot be changed to calculated.
        /// Type is only set by the Generator to designate that this data set no longer retrieves
        /// data directly from a datasource, but should be seen as a calculated value.
        /// </summary>
        protected DatasetType MType = DatasetType.PHYSICAL;

        /// <summary>
        /// Keys are field ids; DatasetToSqlString expects each to contain a '.' and takes the text
        /// before the first one as the table name.
        /// </summary>
        protected SortedDictionary<string, object> MFields = new SortedDictionary<string, object>();

        /// <summary>
        /// Only the keys are used in this class: GroupsBy, SameGroupBy and IsCompatibleGroupBy test
        /// membership, and DatasetToSqlString lists them in key order.
        /// </summary>
        protected SortedDictionary<string, object> MGroupBy = new SortedDictionary<string, object>();

        protected Hashtable JoinedByListIndexes = new Hashtable();

        #endregion Protected Members

        #region Public Members

        public bool HasParent
        {
            get
            {
                return MParent;
            }
            set
            {
                MParent = value;
            }
        }

        #endregion Public Members

        public DataSource DataSource => this.MDataSource;

        public int ExternalId
        {
            get
            {
                return this.MExternalId;
            }
            set
            {
                this.MExternalId = value;
            }
        }

        public ICollection<string> Fields => this.MFields.Keys;

        public ICollection GroupBy => this.MGroupBy.Keys;

        public DatasetType Type
        {
            get
            {
                return this.MType;
            }
            set
            {
                // Only a switch to CALCULATED is accepted; any other value, PHYSICAL included,
                // throws NotSupportedException, so this setter cannot turn a calculated set back
                // into a physical one.
                if (value == DatasetType.CALCULATED)
                {
                    this.MType = value;
                    return;
                }
                throw new System.NotSupportedException();
            }
        }

        public ReportSheet ReportSheet
        {
            set
            {
                this.reportSheet = value;
            }
        }
        private bool enabled = true;

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
        private double executionTime;

        public double ExecutionTime
        {
            get
            {
                return this.executionTime;
            }
            set
            {
                this.executionTime = value;
            }
        }

        /// <summary>
        /// Puts every other definition in list that has no parent and passes the single-field
        /// IsCompatible into a bucket keyed by the one field its criteria differ in. It returns the
        /// biggest bucket with this appended last and sets joinedBy to that field. Example: A and B
        /// differ from this on Region and C on Year, so the result is [A, B, this] with joinedBy
        /// Region. With no compatible candidate, joinedBy is null and the list holds only this.
        /// </summary>
        public List<IDataSetDefinitionGeneric> FindPartners(List<IDataSetDefinitionGeneric> list, ref string joinedBy)
        {
            var result = new Hashtable();
            for (int i = 0; i < list.Count; i += 1)
            {
                IDataSetDefinitionGeneric val = list[i];
                if (!ReferenceEquals(val, this))
                {
                    if (!val.HasParent)
                    {
                        string field = null;
                        if (IsCompatible(val, ref field))
                        {
                            var holder = (List<IDataSetDefinitionGeneric>)result[field];
                            if (holder == null)
                            {
                                holder = new List<IDataSetDefinitionGeneric>();
                                result.Add(field, holder);
                            }
                            holder.Add(val);
                        }
                    }
                }
            }
            var nbrOfPartners = 0;
            List<IDataSetDefinitionGeneric> previousList = null;
            joinedBy = null;

            // Strict > keeps the first bucket reached on a tie, and Hashtable enumeration order is
            // not defined, so which of two equally large buckets wins is not fixed.
            foreach (string key in result.Keys)
            {
                var workerPartners = (List<IDataSetDefinitionGeneric>)result[key];
                if (workerPartners.Count > nbrOfPartners)
                {
                    previousList = workerPartners;
                    joinedBy = key;
                    nbrOfPartners = workerPartners.Count;
                }
            }

            if (joinedBy == null)
            {
                previousList = new List<IDataSetDefinitionGeneric>();
            }
            // When a bucket won, this is appended to the list stored in result itself; a fresh
            // list is made only when joinedBy is still null.
            previousList.Add(this);
            return previousList;
        }

        /// <summary>
        /// Same scheme as the overload above, but a partner may differ in several fields and may
        /// have a group-by set that contains, or is contained in, this one. The differing field ids
        /// are sorted and joined with '^', so Year and Region always give the key "Region^Year". A
        /// partner with identical criteria goes under the empty key.
        /// </summary>
        public List<IDataSetDefinitionGeneric> FindPartners(List<IDataSetDefinitionGeneric> list, ref List<string> joinedBy)
        {
            var joinedByFieldsList = new List<string>();
            string key = null;
            var result = new Hashtable();
            for (int i = 0; i < list.Count; i += 1)
            {
                // An exception while testing one candidate drops only that candidate, and the scan
                // moves on to the next.
                try
                {
                    IDataSetDefinitionGeneric val = list[i];
                    if (val == this || val.HasParent)
                    {
                        continue;
                    }
                    // Reset before each candidate so the bucket key reflects only this candidate's
                    // differing fields.
                    joinedByFieldsList = null;
                    key = "";
                    bool first = true;
                    if (IsCompatible(val, ref joinedByFieldsList))
                    {
                        if (joinedByFieldsList != null)
                        {
                            joinedByFieldsList.Sort();
                        }
                        foreach (string field in joinedByFieldsList)
                        {
                            if (first)
                            {
                                key = field;
                                first = false;
                            }
                            else
                            {
                                key += "^" + field;
                            }
                        }
                        var holder = (List<IDataSetDefinitionGeneric>)result[key];
                        if (holder == null)
                        {
                            holder = new List<IDataSetDefinitionGeneric>();
                            result.Add(key, holder);
                        }
                        holder.Add(val);
                    }
                }
                catch (System.Exception)
                {
                }
            }
            var nbrOfPartners = 0;
            List<IDataSetDefinitionGeneric> previousList = null;
            joinedBy = null;
            try
            {
                foreach (string joinKey in result.Keys)
                {
                    var workerPartners = (List<IDataSetDefinitionGeneric>)result[joinKey];
                    if (workerPartners.Count > nbrOfPartners)
                    {
                        previousList = workerPartners;
                        nbrOfPartners = workerPartners.Count;
                        // The empty key becomes an empty list rather than null, so a partner set
                        // with no differing field is distinguishable from having no partner at
                        // all, where joinedBy stays null.
                        if (joinKey == "")
                        {
                            joinedBy = new List<string>();
                        }
                        else
                        {
                            // Split restores the sorted field ids, which holds only as long as no
                            // field id contains '^'.
                            joinedBy = new List<string>(joinKey.Split('^'));
                        }
                    }
                }
            }
            catch
            {
            }

            // With no partner this yields [this] and joinedBy stays null.
            if (previousList == null)
            {
                previousList = new List<IDataSetDefinitionGeneric>();
            }
            previousList.Add(this);
            return previousList;
        }

        /// <summary>
        /// Compatible only when both sides use the same kind of criteria, with the same expression
        /// if advanced, and both have rows for exactly the same item ids. Exactly one item's rows
        /// may differ, and that item's id goes to field. Each differing pair must pass the operator
        /// rule below and must not be an ARRAY item. Example: Region = North, Year = 2020 against
        /// Region = South, Year = 2020 gives true with field Region; if Year also differed the
        /// result would be false.
        /// </summary>
        public bool IsCompatible(IDataSetDefinitionGeneric owner, Criterias source, Criterias other, ref string field)
        {
            if (source.UseAdvancedCriteria != other.UseAdvancedCriteria)
            {
                return false;
            }
            if (source.UseAdvancedCriteria && !source.Expression.Equals(other.Expression))
            {
                return false;
            }

            field = null;
            // Matched rows are removed from this lookup, so anything left after the loop is a row
            // of other with no counterpart in source.
            Dictionary<string, ICriteriaRow> workerRows = other.BuildLookup();
            foreach (ICriteriaRow workerCriteriaRow in source.Rows)
            {
                if (workerCriteriaRow.Item != null)
                {
                    ICriteriaRow possMatching;
                    workerRows.TryGetValue(workerCriteriaRow.Item.Id, out possMatching);
                    if (possMatching == null)
                    {
                        return false;
                    }
                    else
                    {
                        workerRows.Remove(workerCriteriaRow.Item.Id);
                    }

                    if (!possMatching.Equals(workerCriteriaRow))
                    {
                        // Operator rule for a differing pair: under basic optimization both rows
                        // must use Equal or Parameter. Otherwise the same holds when the owner
                        // groups by that item; when it does not, both must be Equal.
                        if (BrDesignTemplate.Instance.ReportBook.UseBasicOptimization)
                        {
                            if (workerCriteriaRow.Operator != ReportOperator.Equal && workerCriteriaRow.Operator != ReportOperator.Parameter)
                            {
                                return false;
                            }
                            if (possMatching.Operator != ReportOperator.Equal && possMatching.Operator != ReportOperator.Parameter)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (owner.GroupsBy(workerCriteriaRow.Item.Id))
                            {
                                if (workerCriteriaRow.Operator != ReportOperator.Equal && workerCriteriaRow.Operator != ReportOperator.Parameter)
                                {
                                    return false;
                                }
                                if (possMatching.Operator != ReportOperator.Equal && possMatching.Operator != ReportOperator.Parameter)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                if (workerCriteriaRow.Operator != ReportOperator.Equal || possMatching.Operator != ReportOperator.Equal)
                                {
                                    return false;
                                }
                            }
                        }

                        if (possMatching.Item.Type == Datatype.ARRAY)
                        {
                            return false;
                        }

                        // A second differing item ends the test with field cleared, since this
                        // form joins on one field only.
                        if (field != null)
                        {
                            field = null;
                            return false;
                        }
                        else
                        {
                            field = workerCriteriaRow.Item.Id;
                        }
                    }
                }
            }
            if (workerRows.Count > 0)
            {
                field = null;
                return false;
            }

            // Identical criteria leave no join field, so this overload reports them as
            // incompatible.
            if (field == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same checks as the overload above but collects every differing item id in
        /// source row order, and identical criteria return true with an empty list. On a false
        /// result the list may be partial, null, or whatever the caller passed in, depending on
        /// where the test stopped.
        /// </summary>
        public bool IsCompatible(IDataSetDefinitionGeneric owner, Criterias source, Criterias other, ref List<string> fields)
        {
            if (source.UseAdvancedCriteria != other.UseAdvancedCriteria)
            {
                return false;
            }
            if (source.UseAdvancedCriteria && !source.Expression.Equals(other.Expression))
            {
                return false;
            }

            fields = new List<string>();
            Dictionary<string, ICriteriaRow> workerRows = other.BuildLookup();
            foreach (ICriteriaRow workerCriteriaRow in source.Rows)
            {
                if (workerCriteriaRow.Item != null)
                {
                    ICriteriaRow possMatching;
                    workerRows.TryGetValue(workerCriteriaRow.Item.Id, out possMatching);
                    if (possMatching == null)
                    {
                        return false;
                    }
                    else
                    {
                        workerRows.Remove(workerCriteriaRow.Item.Id);
                    }

                    if (!possMatching.Equals(workerCriteriaRow))
                    {
                        if (BrDesignTemplate.Instance.ReportBook.UseBasicOptimization)
                        {
                            if (workerCriteriaRow.Operator != ReportOperator.Equal && workerCriteriaRow.Operator != ReportOperator.Parameter)
                            {
                                return false;
                            }
                            if (possMatching.Operator != ReportOperator.Equal && possMatching.Operator != ReportOperator.Parameter)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            if (owner.GroupsBy(workerCriteriaRow.Item.Id))
                            {
                                if (workerCriteriaRow.Operator != ReportOperator.Equal && workerCriteriaRow.Operator != ReportOperator.Parameter)
                                {
                                    return false;
                                }
                                if (possMatching.Operator != ReportOperator.Equal && possMatching.Operator != ReportOperator.Parameter)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                if (workerCriteriaRow.Operator != ReportOperator.Equal || possMatching.Operator != ReportOperator.Equal)
                                {
                                    return false;
                                }
                            }
                        }

                        if (possMatching.Item.Type == Datatype.ARRAY)
                        {
                            return false;
                        }

                        fields.Add(workerCriteriaRow.Item.Id);
                    }
                }
            }
            if (workerRows.Count > 0)
            {
                fields = null;
                return false;
            }

            return true;
        }

        public bool GroupsBy(string group)
        {
            return (MGroupBy.ContainsKey(group));
        }


        /// <summary>
        ///  This returns a ArrayList of either ReportParameter, GlobalParameter or ContextSubVariable objects
        /// </summary>
        public ArrayList GetDataSetGroupValues(string groupField)
        {
            // Cached on the first call: later calls return that same list whatever groupField they
            // pass.
            if (MDataSetGroupValues == null)
            {
                MDataSetGroupValues = Criterias.GetDataSetGroupValues(groupField);
            }
            return MDataSetGroupValues;
        }

        /// <summary>
        /// This method matches joined data set and properties values with the corresponding parameter values.
        /// If there is a match it returns true and false otherwise.
        /// </summary>
        public bool MatchDataSet(object value, Dictionary<string, ReportParameterValue> parameterValues)
        {
            // MDataSetGroupValues must already be filled by GetDataSetGroupValues. Returns true at
            // the first group value that matches, and a report parameter name missing from
            // parameterValues makes the dictionary indexer throw KeyNotFoundException.
            foreach (object obj in this.MDataSetGroupValues)
            {
                if (obj is ReportParameter)
                {
                    ReportParameter parameter = (ReportParameter)obj;

                    ReportParameterValue parameterValue = parameterValues[parameter.ParameterName];
                    #region Report parameters
                    // A double is compared numerically after the parameter text is parsed with the
                    // invariant culture, so "3" or "3.0" matches 3.0. Any other value goes through
                    // string Equals, which matches only a string with the same characters.
                    if (value is double)
                    {
                        if (double.Parse(parameterValue.Value, CultureInfo.InvariantCulture) == (double)value)
                        {
                            return true;
                        }
                    }
                    else if (parameterValue.Value.Equals(value))
                    {
                        return true;
                    }
                    continue;
                    #endregion Report parameters
                }
                else if (obj is GlobalParameter)
                {
                    #region Global parameters
                    string parameterValue = ((GlobalParameter)obj).GetValue();
                    if (value is double)
                    {
                        if (double.Parse(parameterValue, CultureInfo.InvariantCulture) == (double)value)
                        {
                            return true;
                        }
                    }
                    else if (parameterValue.Equals(value))
                    {
                        return true;
                    }
                    continue;
                    #endregion Global parameters
                }
                else if (obj is ContextSubVariable)
                {
                    #region Context sub variables
                    ContextSubVariable parameterValue = (ContextSubVariable)obj;
                    if (value is double)
                    {
                        if (double.Parse(parameterValue.GetValue(), CultureInfo.InvariantCulture) == (double)value)
                        {
                            return true;
                        }
                    }
                    else if (parameterValue.GetValue().Equals(value))
                    {
                        return true;
                    }
                    continue;
                    #endregion
                }
                else if (obj.Equals(value))
                {
                    #region other
                    return true;
                    #endregion
                }
            }
            return false;
        }

        /// <summary>
        /// This method matches joined data set and properties values with the corresponding parameter values.
        /// If every combination of joined dataset and parameter does not match the output row is not
        /// added to the dataset.
        /// If there is a match it returns true and false otherwise.
        /// </summary>
        public bool MatchDataSet(object[] rowData,
            List<string> joinedByFieldList,
            Hashtable joinedByListIndexes,
            Dictionary<string, ReportParameterValue> parameterValues)
        {
            // Every field in joinedByFieldList must match: the row cell at that field's column
            // must equal at least one of the field's group values, tested as in the overload
            // above. An empty field list matches any row. Example: fields [Region], indexes
            // {Region: 0}, row ["North", 12.5] and a report parameter whose value is "North" gives
            // true.
            bool match = false;
            var groupValues = new ArrayList();
            object field = null;
            if (joinedByFieldList.Count == 0)
            {
                match = true;
            }

            foreach (string fieldId in joinedByFieldList)
            {
                // Group values are fetched afresh for each field rather than taken from the
                // MDataSetGroupValues cache.
                groupValues = Criterias.GetDataSetGroupValues(fieldId);
                // joinedByListIndexes must hold an int column index for each field id, or unboxing
                // the Hashtable value fails.
                field = rowData[(int)joinedByListIndexes[fieldId]];
                // Reset per field so a match found for an earlier field cannot carry over to this
                // one.
                match = false;

                foreach (object obj in groupValues)
                {
                    if (obj is ReportParameter)
                    {
                        #region Report parameters
                        ReportParameter parameter = (ReportParameter)obj;
                        ReportParameterValue parameterValue = parameterValues[parameter.ParameterName];
                        if (field is double)
                        {
                            if (double.Parse(parameterValue.Value, CultureInfo.InvariantCulture) == (double)field)
                            {
                                match = true;
                            }
                            continue;
                        }
                        else if (parameterValue.Value.Equals(field))
                        {
                            match = true;
                            continue;
                        }
                        #endregion Report parameters
                    }
                    else if (obj is GlobalParameter)
                    {
                        #region Global parameters
                        string parameterValue = ((GlobalParameter)obj).GetValue();
                        if (field is double)
                        {
                            if (double.Parse(parameterValue, CultureInfo.InvariantCulture) == (double)field)
                            {
                                match = true;
                            }
                            continue;
                        }
                        else if (parameterValue.Equals(field))
                        {
                            match = true;
                            continue;
                        }
                        #endregion Global parameters
                    }
                    else if (obj is ContextSubVariable)
                    {
                        #region Context sub variables
                        ContextSubVariable parameterValue = (ContextSubVariable)obj;
                        if (field is double)
                        {
                            if (double.Parse(parameterValue.GetValue(), CultureInfo.InvariantCulture) == (double)field)
                            {
                                match = true;
                            }
                            continue;
                        }
                        else if (parameterValue.GetValue().Equals(field))
                        {
                            match = true;
                            continue;
                        }
                        #endregion Context sub variables
                    }
                    else if (obj.Equals(field))
                    {
                        #region other
                        match = true;
                        continue;
                        #endregion other
                    }
                }

                // A field with no matching group value rejects the whole row without checking the
                // remaining fields.
                if (!match)
                {
                    return false;
                }
            }

            if (match)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Demands identical group-by sets before comparing criteria; the list-returning form below
        /// only needs one set to contain the other.
        /// </summary>
        private bool IsCompatible(IDataSetDefinitionGeneric other, ref string field)
        {
            if (!SameGroupBy(other))
            {
                return false;
            }
            // This definition is passed as owner, so the GroupsBy test in the operator rule uses
            // this side's group-by set.
            return IsCompatible(this, (this.Criterias as Criterias), (other.Criterias as Criterias), ref field);
        }

        private bool IsCompatible(IDataSetDefinitionGeneric other, ref List<string> fields)
        {
            if (!IsCompatibleGroupBy(other))
            {
                return false;
            }
            return IsCompatible(this, (this.Criterias as Criterias), (other.Criterias as Criterias), ref fields);
        }

        /// <summary>
        /// Checks that the smaller group-by set lies inside the larger, and with equal counts
        /// checks this set against other. Example: {Region} against {Region, Year} passes, while
        /// {Region, Month} against {Region, Year} fails.
        /// </summary>
        private bool IsCompatibleGroupBy(IDataSetDefinitionGeneric other)
        {
            if (GroupBy.Count > other.GroupBy.Count)
            {
                foreach (string str in other.GroupBy)
                {
                    if (!GroupsBy(str))
                    {
                        return false;
                    }
                }
            }
            else
            {
                foreach (string str in GroupBy)
                {
                    if (!other.GroupsBy(str))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Equal counts plus every key of this found in other mean equal sets, because dictionary
        /// keys are unique.
        /// </summary>
        private bool SameGroupBy(IDataSetDefinitionGeneric other)
        {
            if (GroupBy.Count != other.GroupBy.Count)
            {
                return false;
            }
            foreach (string str in GroupBy)
            {
                if (!other.GroupsBy(str))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds SQL-like text: SELECT lists the sorted field ids, FROM lists their table
        /// prefixes, WHERE holds the criteria text when criteria are not empty, and GROUP BY lists
        /// keys in order. Each clause ends in CRLF. Example: fields B.y, A.x, A.z give "SELECT
        /// A.x,A.z,B.y" and "FROM A,B".
        /// </summary>
        public string DatasetToSqlString()
        {
            bool first;

            string lastKey = null;
            var workerBuffer = new StringBuilder();
            var keys = new List<string>(MFields.Keys);
            keys.Sort();

            workerBuffer.Append("SELECT ");
            first = true;
            foreach (string field in keys)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    workerBuffer.Append(",");
                }
                workerBuffer.Append(field);
            }
            workerBuffer.Append("\r\n");
            workerBuffer.Append("FROM ");
            first = true;
            foreach (string field in keys)
            {
                // A field id without '.' makes IndexOf return -1 and Substring throw. A table is
                // written again only when its prefix differs from the previous key's, so adjacent
                // ids of one table share a single entry.
                string key = field.Substring(0, field.IndexOf("."));
                if (first)
                {
                    first = false;
                }
                else
                {
                    if (key != lastKey)
                    {
                        workerBuffer.Append(",");
                    }
                }
                if (lastKey == null || key != lastKey)
                {
                    workerBuffer.Append(key);
                }
                lastKey = key;
            }
            workerBuffer.Append("\r\n");
            if (!Criterias.IsEmpty())
            {
                workerBuffer.Append("WHERE \r\n");
                workerBuffer.Append(Criterias.ToString());
            }
            if (MGroupBy.Count > 0)
            {
                workerBuffer.Append("GROUP BY ");
                first = true;
                foreach (string group in GroupBy)
                {
                    if (first)
                    {
                        first = false;
                    }
                    else
                    {
                        workerBuffer.Append(",");
                    }
                    workerBuffer.Append(group);
                }
                workerBuffer.Append("\r\n");
            }

            return workerBuffer.ToString();
        }

        /// <summary>
        /// Sums the hashes of the data source id, the criteria, each group-by key and the type.
        /// CALCULATED counts as PHYSICAL, so a set switched to calculated keeps its previous hash.
        /// Fields, ExternalId and Enabled do not enter the hash.
        /// </summary>
        public override int GetHashCode()
        {
            int value = 0;
            if (this.MDataSource != null)
            {
                value = this.MDataSource.Id.GetHashCode();
            }
            value += Criterias.GetHashCode();
            foreach (string key in MGroupBy.Keys)
            {
                value += key.GetHashCode();
            }
            if (MType == DatasetType.CALCULATED)
            {
                value += DatasetType.PHYSICAL.GetHashCode();
            }
            else
            {
                value += this.Type.GetHashCode();
            }
            return value;
        }

        /// <summary>
        /// Orders by GetSortKey using ordinal comparison; obj must be a PhysicalDataSetDefinition
        /// or castable to DataSetDefinition, otherwise the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            string ownKey = this.GetSortKey();
            string otherKey;

            if (obj is PhysicalDataSetDefinition)
            {
                otherKey = ((PhysicalDataSetDefinition)obj).GetSortKey();

            }
            else
            {
                otherKey = ((DataSetDefinition)obj).GetSortKey();
            }
            return string.Compare(ownKey, otherKey, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Subclasses supply these members; the matching and SQL code above reads Criterias, and
        /// CompareTo reads GetSortKey.
        /// </summary>
        public abstract ICriterias Criterias { get; }

        public abstract string GetSortKey();

        public abstract bool IsCached();

        public abstract MetaDataItem GetDataItem(string id);

        public abstract void AddRow(object[] rowData);

        public abstract void DefineDatasets(ReportGeneratorBase gen, MetaDataItem[] fields);
    }
}
