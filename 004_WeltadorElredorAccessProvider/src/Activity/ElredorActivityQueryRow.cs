using Weltador.Elredor.Data;

namespace Weltador.Elredor.AccessProvider.Activity
{
    /// <summary>
    /// This is a datarow for use with the QUERY activity. 
    /// Patterned after a regular ElredorQueryDataRow but appropriated to the activity context.
    /// </summary>
    public class ElredorActivityQueryRow : ElredorDataRow
    {
        ElredorDataTable result;

        ElredorDataColumn resultColumn;

        /// <summary>
        /// The row type is the condition's type with "_QUERY" appended, for example a condition of
        /// type ORDER yields ORDER_QUERY.
        /// </summary>
        public ElredorActivityQueryRow(ElredorDataRow condition)
            : base(condition.Columns.Type + "_QUERY")
        {
            resultColumn = Columns.Add("RESULT", ElredorAttributeType.Array);
            // RESULT holds records shaped like the condition, so its element metadata is the
            // condition's column set.
            resultColumn.ContainedRecordMeta = condition.Columns;
            Columns.Add("CONDITION", ElredorAttributeType.Aggregate);

            ((ElredorAggregateAttribute)this["CONDITION"]).SetValue(condition);
            // The condition is set as part of construction, not as a user change, so it starts out
            // not dirty.
            this["CONDITION"].ClearDirty();
        }

        /// <summary>
        /// Creates a query row
        /// </summary>
        /// <param name="condition">ElredorDataRow representing the condition</param>
        /// <param name="maxRows">Maximum number of rows</param>
        /// <param name="skipRows">Number of rows to skip</param>
        public ElredorActivityQueryRow(ElredorDataRow condition, int maxRows, int skipRows) :
            this(condition)
        {

            SetPagingAttributes(maxRows, skipRows);
        }

        /// <summary>
        /// Create a query row
        /// </summary>
        /// <param name="condition">ElredorDataRow representing the condition</param>
        /// <param name="queryOptions">Query options to use for this activity.</param>
        public ElredorActivityQueryRow(ElredorDataRow condition, ElredorQueryOptions queryOptions) :
            this(condition)
        {

            SetPagingAttributes(queryOptions.MaxRows, queryOptions.SkipRows);
            SetSortAttribute(queryOptions.OrderByFields);
        }

        public ElredorActivityQueryRow(ElredorDataRow condition, ElredorQueryOptions queryOptions, ElredorDataTable result) :
            this(condition, queryOptions)
        {
            this.result = result;
        }

        /// <summary>
        /// Zero or negative values mean no limit and no skipping, so the attribute is left out
        /// entirely rather than sent as 0.
        /// </summary>
        private void SetPagingAttributes(int maxRows, int skipRows)
        {
            if (maxRows > 0)
            {
                ElredorIntegerAttribute mr = new ElredorIntegerAttribute(maxRows);
                mr.ClearDirty();
                Add("MAX_ROWS", mr);
            }
            if (skipRows > 0)
            {
                ElredorIntegerAttribute sr = new ElredorIntegerAttribute(skipRows);
                sr.ClearDirty();
                Add("SKIP_ROWS", sr);
            }
        }

        private void SetSortAttribute(ElredorAttribute[] orderByFields)
        {
            // A null or empty list adds no ORDER_BY, leaving sort order to the server.
            if (orderByFields != null && orderByFields.Length > 0)
            {
                string orderByText = ElredorSort.FormatOrderByClause(orderByFields, true);

                ElredorAlphaAttribute obCol = new ElredorAlphaAttribute(orderByText);
                obCol.ClearDirty();
                Add("ORDER_BY", obCol);
            }
        }

        /// <summary>
        /// Handles data during object serialization.
        /// </summary>
        protected override object GetPreservedValue(ElredorDataColumn column)
        {
            // Only the RESULT column keeps its value across serialization; every other column gets
            // null.
            if (column == resultColumn)
                return result;
            return null;
        }
    }
}
