/*
 * Holds a report filter either as a list of criteria rows joined by AND or, when
 * UseAdvancedCriteria is set, as advanced criteria text parsed into an ICriteriaExpressionImpl
 * tree. Add, Remove and CopyFrom all end in NotifyChange, which reparses the active form, records
 * the outcome in IsValid and raises CriteriaChanged. The parsed expression is cached in a field,
 * and the Expression getter parses it on demand. Row lookups, equality and key values depend on
 * each row's parsed Item, so rows are parsed first by BuildLookup, NotifyChange or the row's own
 * GetKeyValue. Several methods cast rows to CriteriaRowImpl.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.Interfaces;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    public class Criterias : ICriterias, IReportSerializeable
    {
        /// <summary>
        /// The copy constructor, CopyFrom, CopyCriteriaObject, NotifyChange, ToString, Validate and
        /// ValidateDataSource cast these entries to CriteriaRowImpl. A row of another ICriteriaRow
        /// type makes them throw InvalidCastException.
        /// </summary>
        protected List<ICriteriaRow> CriteriaList = new List<ICriteriaRow>();

        public event CriteriaChangedHandler CriteriaChanged;

        /// <summary>
        /// Cache of the parsed AdvancedCriteria, filled by NotifyChange, the Expression getter or
        /// the setter, and reset to null by Clear.
        /// </summary>
        private ICriteriaExpressionImpl expression;
        public string AdvancedCriteria { get; set; } = "";
        /// <summary>
        /// Holds the result of the last NotifyChange; it starts true and is copied between
        /// instances, not recomputed.
        /// </summary>
        public bool IsValid { get; protected set; } = true;

        public Criterias()
        {
        }

        /// <summary>
        /// Rows and expression are copied through their copy constructors, so the two instances do
        /// not share them; CriteriaChanged subscribers are not copied.
        /// </summary>
        public Criterias( Criterias source )
        {
            IsValid = source.IsValid;
            UseAdvancedCriteria = source.UseAdvancedCriteria;
            AdvancedCriteria = source.AdvancedCriteria;

            expression = source.expression != null ? new ICriteriaExpressionImpl( source.expression ) : null;

            CriteriaList = new List<ICriteriaRow>();
            foreach ( ICriteriaRow crit in source.CriteriaList )
            {
                CriteriaRowImpl newCrit = new CriteriaRowImpl( (CriteriaRowImpl)crit );
                CriteriaList.Add( newCrit );
            }
        }

        /// <summary>
        /// Uses the given list itself, so later changes through either reference show in both.
        /// </summary>
        public Criterias(List<ICriteriaRow> criteriaRows)
        {
            CriteriaList = criteriaRows;
        }

        public List<ICriteriaRow> Rows
        {
            get
            {
                return CriteriaList;
            }
        }

        public bool UseAdvancedCriteria
        {
            get;
            set;
        }

        /// <summary>
        /// Goes through Expression, so reading it may parse the advanced text.
        /// </summary>
        internal ICriteriaExpressionImpl ExpressionImpl
        {
            get
            {
                return Expression as ICriteriaExpressionImpl;
            }
        }

        public ICriteriaExpression Expression
        {
            get
            {
                // A cached expression is returned even when UseAdvancedCriteria is false.
                if ( expression != null )
                {
                    return expression;
                }

                if ( !UseAdvancedCriteria )
                {
                    return null;
                }

                // A failed parse leaves the cache null, so the next read tries again.
                try
                {
                    Location location = new Location();
                    expression = ParseAdvancedCriteria( location );
                }
                catch ( ReportException )
                {
                    return null; // To make sure no plugin prints have exceptions
                }

                return expression;
            }
            set
            {
                // Anything that is not an ICriteriaExpressionImpl, including null, clears the
                // cache.
                expression = value as ICriteriaExpressionImpl;
            }
        }

        /// <summary>
        /// Keys rows by item id after reparsing each one. Rows whose item did not resolve are
        /// skipped, and for a repeated id only the first row is kept, so two rows on Region give
        /// one entry.
        /// </summary>
        public Dictionary<string, ICriteriaRow> BuildLookup()
        {
            Dictionary<string, ICriteriaRow> map = new Dictionary<string, ICriteriaRow>();
            foreach ( ICriteriaRow critRow in CriteriaList )
            {
                critRow.ParseSafe();
                if ( critRow.Item != null && !map.ContainsKey(critRow.Item.Id) )
                {
                    map.Add( critRow.Item.Id, critRow );
                }
            }
            return map;
        }

        public void Add( ICriteriaRow row )
        {
            CriteriaList.Add( row );
            // Reparses all rows or the advanced text, updates IsValid and raises CriteriaChanged.
            NotifyChange();
        }

        /// <summary>
        /// Raises no CriteriaChanged; CopyFrom raises it itself after refilling.
        /// </summary>
        public virtual void Clear()
        {
            CriteriaList.Clear();
            IsValid = true;
            UseAdvancedCriteria = false;
            AdvancedCriteria = "";
            expression = null;
        }

        /// <summary>
        /// Fetches all criterei from the source.
        /// </summary>
        /// <param name="source">The source to copy from</param>
        public void CopyFrom( Criterias source )
        {
            // Clear drops the cached expression and none is taken from source. It is rebuilt from
            // AdvancedCriteria by the NotifyChange at the end when advanced mode is on, or
            // otherwise on a later read.
            Clear();
            UseAdvancedCriteria = source.UseAdvancedCriteria;
            IsValid = source.IsValid;
            AdvancedCriteria = source.AdvancedCriteria;

            foreach ( ICriteriaRow row in source.Rows)
            {
                CriteriaList.Add( new CriteriaRowImpl( (CriteriaRowImpl) row ) );
            }
            NotifyChange();
        }

        public void CopyCriteriaObject( ICriterias source )
        {
            // Unlike CopyFrom, this takes the source's expression object itself rather than
            // reparsing, and it raises no event.
            Clear();
            UseAdvancedCriteria = source.UseAdvancedCriteria;
            IsValid = source.IsValid;
            AdvancedCriteria = source.AdvancedCriteria;
            expression = ( source as Criterias ).expression;
            foreach ( ICriteriaRow row in source.Rows )
            {
                CriteriaList.Add( new CriteriaRowImpl( ( CriteriaRowImpl )row ) );
            }
        }

        /// <summary>
        /// Compares expressions first, and reading Expression may parse the advanced text. Rows are
        /// then matched by item id regardless of order, using the row's Equals, which for
        /// CriteriaRowImpl compares raw text. BuildLookup keeps only the first row per id, so a
        /// repeated row does not count.
        /// </summary>
        public override bool Equals( object obj )
        {
            Criterias other = (Criterias)obj;

            if ( other == null )
            {
                return false;
            }

            if ( other.Expression != null && Expression != null )
            {
                if ( !Expression.Equals( other.Expression ) )
                {
                    return false;
                }
            }
            else
                if ( other.Expression != null || Expression != null )
                {
                    return false;
                }

            Dictionary<string, ICriteriaRow> ownLookup = BuildLookup();
            Dictionary<string, ICriteriaRow> otherLookup = other.BuildLookup();

            if ( ownLookup.Count != otherLookup.Count )
            {
                return false;
            }

            foreach ( string fieldId in ownLookup.Keys )
            {
                ICriteriaRow ownRow = ownLookup[fieldId];
                if ( !otherLookup.ContainsKey( fieldId ) )
                {
                    return false;
                }

                ICriteriaRow otherRow = otherLookup[fieldId];
                if ( !ownRow.Equals( otherRow ) )
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Does not parse; it relies on each row's Item as last set and returns the first match or
        /// null.
        /// </summary>
        public ICriteriaRow GetCriteriaRow( string id )
        {
            foreach ( ICriteriaRow critrow in CriteriaList )
            {
                if ( critrow.Item != null && critrow.Item.Id.Equals( id ) )
                {
                    return critrow;
                }
            }
            return null;
        }

        /// <summary>
        ///  Clears the criterialist and gets the rows from the advanced ICriteriaExpression
        ///  to the criteriaList
        /// </summary>
        /// <param name = "criteriaExpression" ></param>
        public void ClearAndGetAdvancedCriteria( ICriteriaExpression criteriaExpression )
        {
            // A null expression leaves the current rows untouched.
            if (criteriaExpression != null)
            {
                CriteriaList.Clear();
                GetRowsFromAdvancedICriteriaExpression( criteriaExpression );
                
            }
        }

        /// <summary>
        /// Walks the tree depth first, left before right, adding the Row of every node with neither
        /// Left nor Right. For a root whose left child has leaves A and B and whose right child is
        /// leaf C, rows come out as A, B, C.
        /// </summary>
        public void GetRowsFromAdvancedICriteriaExpression(ICriteriaExpression criteriaExpression)
        {
                if ( criteriaExpression != null )
                {
                    if ( criteriaExpression.Left == null && criteriaExpression.Right == null )
                    {
                        CriteriaList.Add( criteriaExpression.Row );
                    }
                    GetRowsFromAdvancedICriteriaExpression( criteriaExpression.Left );
                    GetRowsFromAdvancedICriteriaExpression( criteriaExpression.Right ); 
                }
        }

        public ArrayList GetDataSetGroupValues( string id )
        {
            foreach ( ICriteriaRow critrow in CriteriaList )
            {
                // A row without a parsed item is skipped, as in GetCriteriaRow. Only "=" and IN give
                // values; a matching row with another operator is skipped and the search goes on.
                if ( critrow.Item != null && critrow.Item.Id.Equals(id) )
                {
                    ArrayList values = new ArrayList();
                    if ( critrow.Operator == ReportOperator.Equal )
                    {
                        // Equal yields only its first value.
                        values.Add( critrow.Values[0] );
                        return values;
                    }
                    if ( critrow.Operator == ReportOperator.InSet )
                    {
                        foreach ( object crVal in critrow.Values )
                        {
                            values.Add( crVal );
                        }
                        return values;
                    }

                }
            }
            // Null both when no row has the id and when every matching row uses another operator.
            return null;
        }

        public override int GetHashCode()
        {
            // Sums the expression hash, when Expression yields one (reading it may parse), and
            // every row's hash.
            int code = 0;

            if ( Expression != null )
            {
                code = code + Expression.GetHashCode();
            }
            foreach ( ICriteriaRow cRow in CriteriaList )
            {
                code = code + cRow.GetHashCode();
            }
            return code;
        }

        public KeyValue GetKeyValue( MetaDataItem item, ref bool blockInheritance )
        {
            // When the flag is true nothing is looked up; the flag is only read here, never
            // changed.
            if(blockInheritance)
            {
                return null;                
            }

            foreach ( ICriteriaRow critrow in CriteriaList )
            {
                // Each row reparses itself here, and the first row that gives a key value for the
                // item wins.
                var keyValue = critrow.GetKeyValue( item );
                if ( keyValue != null )
                {
                    return keyValue;
                }
            }

            return null;
        }

        public bool IsEmpty()
        {
            // In advanced mode the filter never counts as empty, even when AdvancedCriteria is
            // blank.
            return (Rows.Count == 0) && !UseAdvancedCriteria;
        }

        /// <summary>
        /// Notify any delegate that the criteria has changed.
        /// </summary>
        protected void FireChange()
        {
            // Without subscribers, raising the change does nothing.
            if ( CriteriaChanged != null )
            {
                CriteriaChanged( this );
            }
        }

        public bool HasActiveCriteriaRows()
        {
            // A row is active when its raw condition text is non-empty; whether it parses is not
            // checked.
            foreach ( ICriteriaRow critrow in CriteriaList )
            {
                if (!critrow.IsEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Validates the criteria and deletes earlier parsed criteria. In case of errors, they are ignored.
        /// Never throws exceptions.
        /// </summary>
        /// <returns>false if the criteria is invalid and true otherwise. </returns>
        public bool NotifyChange()
        {
            try
            {
                Location loc = new Location();
                if (UseAdvancedCriteria)
                {
                    // When this parse throws, the assignment does not happen and the previous
                    // expression stays cached.
                    expression = ParseAdvancedCriteria(loc);
                }
                else
                {
                    // Parse the criteria rows
                    foreach (CriteriaRowImpl criteria in Rows)
                    {
                        // The first row that throws ends the loop, so later rows keep their
                        // earlier parse results.
                        criteria.Parse(loc);
                    }
                }

                IsValid = true;
            }
            catch (ReportException)
            {
                IsValid = false;
            }

            // Raised after both success and failure, once IsValid holds the new result.
            FireChange();
            return IsValid;
        }

        /// <summary>
        /// Unlike a row parse, the parser gets the advanced text itself plus both operator sets; a
        /// result that is not an ICriteriaExpressionImpl comes back as null.
        /// </summary>
        internal ICriteriaExpressionImpl ParseAdvancedCriteria( Location loc )
        {
            CriteriaParser parser = new CriteriaParser( AdvancedCriteria, loc );
            parser.AddCriteriaOperators();
            parser.AddAdvancedOperators();

            return parser.ParseAdvancedCriteria() as ICriteriaExpressionImpl;
        }

        public void Remove( ICriteriaRow row )
        {
            // For CriteriaRowImpl rows, List.Remove matches through Equals on raw field and value.
            // The first row with the same text is removed, which need not be the same instance.
            CriteriaList.Remove( row );
            NotifyChange();
        }

        public override string ToString()
        {
            StringBuilder buf = new StringBuilder();
            if ( UseAdvancedCriteria )
            {
                // Reads Expression, which parses the text when it was not parsed yet. Text that
                // does not parse prints nothing.
                ExpressionImpl?.Print(buf, ExpressionType.Or );
            }
            else
            {
                // Non-empty rows are joined by " AND" plus a line break, and the text ends with a
                // line break. Rows Region = 'North', an empty row and Year > 2000 give those two
                // conditions on separate lines.
                bool first = true;
                foreach ( CriteriaRowImpl critrow in CriteriaList )
                {
                    if ( !critrow.IsEmpty() )
                    {
                        if ( first )
                        {
                            first = false;
                        }
                        else
                        {
                            buf.Append(" AND\r\n");
                        }
                        critrow.Print( buf );
                    }
                }
                buf.Append("\r\n");
            }

            return buf.ToString();
        }

        public void Validate( Location loc )
        {
            if ( UseAdvancedCriteria )
            {
                // Parse errors are passed to ErrorManager with the exception itself instead of
                // being thrown, and the parsed result is not stored.
                loc.AdvancedCriteria = true;
                try
                {
                    ParseAdvancedCriteria(loc);
                }
                catch ( ReportException re )
                {
                    ErrorManager.ReportError( re, true );
                }
            }
            else
            {
                loc.AdvancedCriteria = false;
                // RowNo counts rows from 0, so each report carries the index of the row being
                // checked.
                loc.RowNo = 0;
                foreach ( CriteriaRowImpl critrow in Rows )
                {
                    // The row's Validate also reloads its Item, which the duplicate check below
                    // reads.
                    critrow.Validate(loc);
                    // Checking for duplication of equal dataitem
                    foreach ( ICriteriaRow otherRow in Rows )
                    {
                        // Each row is compared against every other row, so two rows on the same
                        // item give one report for each of them; break stops after the first match
                        // per row.
                        if ( critrow.Item != null
                            && otherRow.Item != null
                            && (otherRow != critrow)
                            && critrow.Item.Id.Equals(otherRow.Item.Id) )
                        {
                            ErrorManager.ReportError(Translations.Instance.MSGCRITERIAROWITEMUSEDTWICE, loc);
                            break;
                        }
                    }

                    loc.RowNo++;
                }
            }
        }

        /// <summary>
        /// Verify that the dataSource contains the criteria fields.
        /// Return Ok criteria validation and NotOk if not matching.
        /// </summary>
        /// <param name="dataSource">DataSource to verify</param>
        /// <param name="location">Information about the criteria reference</param>
        /// <returns>false if the criteria doesn't match a dataSource reference</returns>
        public bool ValidateDataSource( DataSource dataSource, Location location )
        {
            bool criteriaOk = true;
            if ( UseAdvancedCriteria )
            {
                location.AdvancedCriteria = true;
                try
                {

                    // Any ReportException from parsing or from checking the expression against the
                    // data source makes the result false.
                    ICriteriaExpressionImpl exp = ParseAdvancedCriteria( location );
                    if ( exp != null )
                    {
                        exp.ValidateDataSource( dataSource, location );
                    }
                }
                catch ( ReportException )
                {
                    return false;
                }
            }
            else
            {
                location.AdvancedCriteria = false;
                location.RowNo = 0;
                location.LocationTypeDetail = LocationTypeDetail.FilterCriteriaComplete;
                foreach ( ICriteriaRow crow in Rows )
                {
                    // The row check throws ReportException for a missing field instead of
                    // returning false. It is not caught here, so the exception reaches the caller
                    // and later rows are not checked.
                    if ( ! ( (CriteriaRowImpl)crow ).ValidateDataSource( dataSource, location ) )
                    {
                        criteriaOk = false;
                    }
                    location.RowNo++;
                }
            }
            return criteriaOk;
        }

        //Returns a sortable key built from the criteria rows - for generation purposes 
        public string GetSortKey()
        {
            if ( UseAdvancedCriteria )
            {
                // Advanced mode uses the text with every space removed, so A = 1 and A=1 give the
                // same key.
                return AdvancedCriteria.Replace( " ", string.Empty );
            }

            // Build an identifier and a sortable key based off the CriteriaRows
            StringBuilder keyBuffer = new StringBuilder();
            // Sorts the stored list in place by raw field name through CriteriaRowImpl.CompareTo,
            // so the row order stays changed after this call.
            CriteriaList.Sort();
            foreach ( ICriteriaRow cRow in CriteriaList )
            {
                keyBuffer.Append( cRow.RawFieldName );
                // Appends the enum member name, so a row on Region with operator InSet and values
                // B and A adds RegionInSetAB once its values are sorted.
                keyBuffer.Append( cRow.Operator.ToString() );
                // Need sortable values.  We gotta sort em.
                List<string> valueList = new List<string>();
                foreach ( object value in cRow.Values )
                {
                    valueList.Add( value.ToString() );
                }
                valueList.Sort();
                foreach ( string s in valueList )
                {
                    keyBuffer.Append( s );
                }
            }
            return keyBuffer.ToString();
        }

        public void Exchange( IReportSerializer serializer )
        {
            serializer.Start( "criterias" );
            // On read, the whole row list is replaced by the list the serializer returns.
            CriteriaList = serializer.Exchange<ICriteriaRow>( "criterias", typeof( ICriteriaRow ), CriteriaList );

            // On read both advanced elements are optional; when one is absent, AdvancedCriteria or
            // UseAdvancedCriteria keeps its current value.
            if ( serializer.WriteMode ||  serializer.IsStartElement( "adv_criteria" ) )
            {
                AdvancedCriteria = serializer.Exchange( "adv_criteria", AdvancedCriteria );
                if ( serializer.ReadMode )
                {
                    // Each "\n" read becomes "\r\n", the line break ToString also writes.
                    AdvancedCriteria = AdvancedCriteria.Replace( "\n", "\r\n" );
                }
            }

            if (serializer.WriteMode || serializer.IsStartElement("use_adv_criteria"))
            {
                UseAdvancedCriteria = serializer.Exchange("use_adv_criteria", UseAdvancedCriteria);
            }

            serializer.End( "criterias" );
        }
    }
}
