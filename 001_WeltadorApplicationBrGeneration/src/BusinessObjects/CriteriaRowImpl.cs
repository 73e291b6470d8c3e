/*
 * Represents one filter condition on a report field in two forms: raw text (a field id and a
 * condition string) and parsed form (the metadata item, a ReportOperator and a value list). Parse
 * and ParseRaw turn text into parsed form through CriteriaParser and throw ReportException on
 * failure, and ParseSafe turns that into a bool. Validate runs the same steps but reports each
 * problem through ErrorManager. ReverseParse goes the other way, rebuilding the raw text from the
 * operator and values; SetInList relies on it after filling the list. Equality, hashing, printing
 * and serialization use only the raw strings, so the parsed fields must be rebuilt by parsing
 * after loading or cloning.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;
using Weltador.Application.Br.Core;
using Weltador.Application.Br.Core.ContainerObjects;
using Weltador.Application.Br.Core.DesignModel;
using Weltador.Application.Br.Core.DesignModel.DesignElements;
using Weltador.Application.Br.Core.DesignModel.Interfaces.SerializeableObjects;
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;
using Weltador.Application.Br.Core.Enumerations;
using Weltador.Application.Br.Core.ErrorHandling;
using Weltador.Application.Br.Core.Interfaces;
using Weltador.Application.Br.Core.Interfaces.ConstructorArgs;
using Weltador.Application.Br.Core.UiHelpers;
using Weltador.Application.Br.Util;

namespace Weltador.Application.Br.Generation.BusinessObjects
{
    internal class CriteriaRowImpl : ICriteriaRow, IReportSerializeable, IComparable
    {
        /// <summary>
        /// Starts as Unknown, which ReverseParse leaves untouched and OperatorToString treats as a
        /// failure. It gets a real value only from a parse, a constructor copy, the setter or
        /// SetInList.
        /// </summary>
        private ReportOperator mOperator = ReportOperator.Unknown;
        /// <summary>
        /// Parse and Validate replace this reference through the parser's out argument, while
        /// SetInList clears and refills it in place.
        /// </summary>
        private ArrayList mValues = new ArrayList();
        protected string mRawFieldName;
        protected string mRawValue;
        /// <summary>
        /// Resolved from mRawFieldName by BrSystemTemplate. It stays null until a parse, Validate,
        /// a copy or a read Exchange looks it up, and becomes null again when that lookup fails.
        /// </summary>
        protected MetaDataItem mDataItem;

        /// <summary>
        /// Returns the live list, not a copy, so a caller that changes it changes this row; the raw
        /// text does not follow until ReverseParse runs.
        /// </summary>
        public ArrayList Values
        {
            get
            {
                return mValues;
            }

            set
            {
                mValues = value;
            }
        }
        public ReportOperator Operator
        {
            get
            {
                return mOperator;
            }

            set
            {
                mOperator = value;
            }
        }
        public MetaDataItem Item
        {
            get
            {
                return mDataItem;
            }

            set
            {
                mDataItem = value;
            }
        }
        public Datatype DataType
        {
            get
            {
                // Datatype.TypeUnknown is returned if no dataitem is selected e.g. It is still not decided.
                if ( mDataItem != null )
                {
                    return mDataItem.Type;
                }
                return Datatype.TypeUnknown;
            }
        }
        public string RawFieldName
        {
            get
            {
                return mRawFieldName;
            }

            set
            {
                mRawFieldName = value;
            }
        }

        public string RawValue
        {
            get
            {
                return mRawValue;
            }
            set
            {
                mRawValue = value;
            }
        }
        #region Constructors

        /// <summary>
        /// Keeps only the raw strings; item, operator and values stay unset until a parse.
        /// </summary>
        internal CriteriaRowImpl( string rawFieldName, string rawFieldValue )
        {
            mRawFieldName = rawFieldName;
            mRawValue = rawFieldValue;
        }

        internal CriteriaRowImpl()
        {
            mRawFieldName = null;
            mRawValue = null;
        }

        /// <summary>
        /// Copies the value list into a new ArrayList, so adding or removing values on the copy
        /// leaves the source list alone, while the value objects and the metadata item are shared.
        /// </summary>
        internal CriteriaRowImpl( CriteriaRowImpl source )
        {
            mOperator = source.mOperator;
            mValues = new ArrayList( source.mValues );
            mDataItem = source.mDataItem;

            mRawFieldName = source.mRawFieldName;
            mRawValue = source.mRawValue;
        }

        /// <summary>
        /// Accepts only CriteriaRowConstructorArgs; any other args object, or null, gives
        /// ArgumentException.
        /// </summary>
        internal CriteriaRowImpl( IConstructorArgs args )
        {
            CriteriaRowConstructorArgs realArgs = args as CriteriaRowConstructorArgs;
            if ( realArgs == null )
            {
                throw new ArgumentException();
            }

            mOperator = realArgs.Operator;
            mValues = new ArrayList( realArgs.Values );
            mDataItem = realArgs.Item;

            mRawFieldName = realArgs.RawFieldName;
            mRawValue = realArgs.RawValue;
        }

        #endregion Constructors

        /// <summary>
        /// Unlike the copy constructor, copies only the raw strings and rebuilds the rest by
        /// parsing. It therefore throws ReportException when the field does not resolve to a
        /// dimension or fact item.
        /// </summary>
        public ICriteriaRow Clone()
        {
            CriteriaRowImpl clone = new CriteriaRowImpl(mRawFieldName,mRawValue);
            clone.ParseRaw();
            return clone;
        }

        /// <summary>
        /// Only the raw text counts, so a row whose operator and values were set without
        /// ReverseParse still reads as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty( mRawValue );
        }

        /// <summary>
        /// Sorts the collection case insensitive and then sets the criteria row.
        /// </summary>
        /// <param name="valueList"></param>
        internal void SetInList( ICollection valueList )
        {
            // Values are sorted on a copy of the input, so the caller's collection keeps its
            // order. ReverseParse then rebuilds mRawValue as IN followed by the list; it reads
            // mDataItem.Id, so the item must already be set.
            this.Operator = ReportOperator.InSet;
            Values.Clear();
            IComparer myComparer = new CriteriaValueComparer();
            ArrayList list = new ArrayList( valueList );
            list.Sort( myComparer );
            foreach ( object inId in list )
            {
                Values.Add( inId );
            }
            ReverseParse( CultureInfo.CurrentCulture );
        }

        /// <summary>
        /// Two rows are equal when the raw field names match and the raw values are both null or
        /// equal strings. Operator, values and item are not compared, so "= 1" and "=1" differ.
        /// </summary>
        public override bool Equals( object obj )
        {
            CriteriaRowImpl other = (CriteriaRowImpl)obj;

            if ( ! mRawFieldName.Equals( other.mRawFieldName ) )
            {
                return false;
            }

            if ( mRawValue != null )
            {
                if ( ! mRawValue.Equals( other.mRawValue ) )
                {
                    return false;
                }
            }
            else
                if ( other.mRawValue != null )
                {
                    return false;
                }

            return true;
        }

        public override int GetHashCode()
        {
            // Built from the same two strings as Equals, so equal rows hash alike; a null raw
            // value adds 0.
            return ( mRawValue != null ? mRawValue.GetHashCode() : 0 ) + mRawFieldName.GetHashCode();
        }

        /// <summary>
        /// Does a validation by a regular parse and an extra set of semantic checks.
        /// </summary>
        /// <param name="loc">LocationInformation</param>
        internal void Validate( Location loc )
        {
            // Set first so every error reported below points at this field.
            loc.DataItemId = mRawFieldName;

            // The looked-up item is kept, so later readers of Item, such as
            // Criterias.GetCriteriaRow, see the result of this lookup.
            mDataItem = BrSystemTemplate.Instance.GetMetaDataItem( mRawFieldName );
            if ( mDataItem == null )
            {
                loc.LocationTypeDetail = LocationTypeDetail.FilterCriteriaComplete;
                ErrorManager.ReportError( Translations.Instance.MSGCRITERIAROWDIMFACTNOTFOUND, loc );
                // Stops here because every later step reads mDataItem.
                return;
            }

            // A wrong item kind is reported but checking goes on, so condition errors for the same
            // row can follow.
            if ( ! ( mDataItem is DimensionItem ) && ! ( mDataItem is FactItem ) )
            {
                loc.LocationTypeDetail = LocationTypeDetail.FilterCriteriaComplete;
                ErrorManager.ReportError( Translations.Instance.MSGCRITERIAROWDIMFACTFIELD, loc );
            }

            if ( string.IsNullOrEmpty( mRawValue ) )
            {
                // If the reference exists, but no criteria is choosen, this might be a validation problem.
                // If the reference doesn't exist, we don't say anything and error warning returns back to the criteria view.
                // That is already a warning context.
                if ( mDataItem != null )
                {
                    loc.LocationTypeDetail = LocationTypeDetail.FilterCriteriaComplete;
                    ErrorManager.ReportError( Translations.Instance.MSGINCOMPLETECRITERIA, loc );
                }
                return;
            }

            // Parse errors are reported as condition errors rather than thrown, and the loop below
            // then checks whatever mValues holds.
            try
            {
                CriteriaParser parser = new CriteriaParser( CultureInfo.CurrentCulture, loc );
                parser.AddCriteriaOperators();

                parser.ParseCondition( mRawValue, out mValues, mDataItem.Type, out mOperator );
            }
            catch ( ReportException re )
            {
                loc.LocationTypeDetail = LocationTypeDetail.FilterCriteriaCondition;
                ErrorManager.ReportError(re.Message ,loc );
            }

            // Each string value starting with "&" is read as a parameter name; for "&Region" the
            // name looked up is "Region". An unknown name gets the does-not-exist message and a
            // known one the obsolete message, with the last ErrorMessage argument false and true
            // respectively.
            foreach ( object value in mValues )
            {
                loc.LocationTypeDetail = LocationTypeDetail.FilterCriteriaCondition;
                if ( value is string && value.ToString().StartsWith( "&" ) )
                {
                    string paramName = value.ToString().Substring( 1 );
                    if ( BrExecutionContext.ParameterUtil.GetParameterByName(paramName) == null )
                    {
                        ErrorManager.ReportError(new ErrorMessage(string.Format(Translations.Instance.MSGCRITERIAPSRPARAMDOESNOTEXIST,paramName), loc, false));
                    }
                    else
                    {
                        ErrorManager.ReportError(new ErrorMessage(Translations.Instance.MSGCRITERIAROWPARAMETEROBSOLETE, loc, true));
                    }
                }
            }
        }

        /// <summary>
        /// The method find the not null criteria values for the item. This is used to find drill down values and
        /// internal reference default values.
        /// </summary>
        /// <param name="item">The criteria item</param>
        /// <returns>KeyValue object or null</returns>
        public KeyValue GetKeyValue( MetaDataItem item )
        {
            // Reparses from the raw text first, refreshing mDataItem, mOperator and mValues; a
            // failed parse yields null.
            if ( !ParseSafe() )
            {
                return null;
            }
            // Has to be an equals test since the instance compare below doesn't have to be the same
            if ( !mDataItem.Id.Equals( item.Id ) )
            {
                return null;
            }
            // Only single value equals is able to state its value.
            if ( !( mOperator == ReportOperator.Equal && mValues.Count == 1 ) )
            {
                return null;
            }
            // Not when we are dealing with parameters.
            if ( mValues[0] is GlobalParameter || mValues[0] == null )
            {
                return null;
            }

            // Reached only for a row that parsed to Equal with exactly one non-null value that is
            // not a GlobalParameter.
            KeyValue keyValue = new KeyValue(item);

            // When we have parameter value we use that
            if ( mValues[0] is ReportParameter )
            {
                // A report parameter supplies its default value and its name instead of its
                // ToString text.
                ReportParameter param = mValues[0] as ReportParameter;
                keyValue.CriteriaValue = param.DefaultValue;
                keyValue.ParameterName = param.ParameterName;
            }
            else
            {
                keyValue.CriteriaValue = mValues[0].ToString();
            }

            keyValue.Type = KeyValueType.Criteria;
            return keyValue;
        }

        /// <summary>
        /// Verify that the dataSource contains the criteria fields.
        /// </summary>
        /// <param name="dataSource">DataSource</param>
        /// <param name="location">Location</param>
        /// <returns>false if dataSource doesn't support the criteria reference. Otherwise it returns true</returns>
        internal bool ValidateDataSource( DataSource dataSource, Location location )
        {
            // Never returns false: a field missing from the data source is thrown as a
            // ReportException carrying the field name and the data source name.
            location.DataItemId = mRawFieldName;
            if ( dataSource.GetDataItem( mRawFieldName ) == null )
            {
                throw new ReportException( string.Format(Translations.Instance.MSGCRITERIAROWFIELDNOTEXIST , mRawFieldName, dataSource.DataSourceName), location );
            }
            return true;
        }


        internal void ReverseParse( CultureInfo culture )
        {
            // Requires mDataItem to be set; the field name is overwritten with the item id so text
            // and item agree.
            mRawFieldName = mDataItem.Id;
            bool first;
            object param;
            StringBuilder buf;

            switch ( mOperator )
            {
                case ReportOperator.Equal:
                case ReportOperator.NotEqual:
                case ReportOperator.Greater:
                case ReportOperator.GreaterOrEqual:
                case ReportOperator.Less:
                case ReportOperator.LessOrEqual:
                case ReportOperator.Like:
                case ReportOperator.NotLike:
                    // Single-value operators use only mValues[0]; for Equal with the string
                    // O'Brien the text becomes = 'O''Brien'.
                    param = mValues[0];
                    mRawValue = OperatorToString() + " " + ValueToString( param );
                    break;

                case ReportOperator.InSet:
                case ReportOperator.NotIn:
                    // For values "A" and "B" and a culture whose list separator is ",", the text
                    // becomes IN 'A','B'; an empty list gives "IN " with nothing after it.
                    buf = new StringBuilder();
                    first = true;
                    foreach ( object listValue in mValues )
                    {
                        if ( first )
                        {
                            first = false;
                        }
                        else
                        {
                            buf.Append( culture.TextInfo.ListSeparator );
                        }
                        buf.Append( ValueToString( listValue ) );
                    }
                    mRawValue = OperatorToString() + " " + buf.ToString();
                    break;

                case ReportOperator.Between:
                case ReportOperator.NotBetween:
                    buf = new StringBuilder();
                    // Uses the first two values as bounds, so 1 and 5 give BETWEEN 1 AND 5.
                    buf.Append( ValueToString( mValues[0] ) );
                    buf.Append( " AND " );
                    buf.Append( ValueToString( mValues[1] ) );
                    mRawValue = OperatorToString() + " " + buf.ToString();
                    break;

                // Null tests carry no values, so the text is the operator alone. Any operator
                // without a case, such as Unknown, leaves mRawValue as it was.
                case ReportOperator.IsNull:
                case ReportOperator.IsNotNull:
                    mRawValue = OperatorToString();
                    break;
            }
        }

        /// <summary>
        /// Maps each operator to the text form that ReverseParse writes in front of the values.
        /// </summary>
        private string OperatorToString()
        {
            switch ( mOperator )
            {
                case ReportOperator.Equal:        return "=";
                case ReportOperator.NotEqual:     return "<>";
                case ReportOperator.Greater:   return ">";
                case ReportOperator.GreaterOrEqual:    return ">=";
                case ReportOperator.Less:      return "<";
                case ReportOperator.LessOrEqual: return "<=";
                case ReportOperator.Like:          return "LIKE";
                case ReportOperator.NotLike:       return "NOT LIKE";
                case ReportOperator.InSet:            return "IN";
                case ReportOperator.NotIn:         return "NOT IN";
                case ReportOperator.Between:       return "BETWEEN";
                case ReportOperator.NotBetween:    return "NOT BETWEEN";
                case ReportOperator.IsNull:        return "IS NULL";
                case ReportOperator.IsNotNull:     return "IS NOT NULL";
                default:
                    // Reached only for ReportOperator.Unknown or an unknown operator; after
                    // Assert.Fail the method returns null.
                    Assert.Fail();
                    break;
            }
            return null;
        }

        /// <summary>
        /// Takes only the other row's condition text and keeps this row's field name, then
        /// reparses, so it can throw ReportException.
        /// </summary>
        internal void OverrideCriteria( CriteriaRowImpl from )
        {
            mRawValue = from.mRawValue;
            ParseRaw();
        }

        /// <summary>
        /// Parses the raw value without LocationInformation on item information.
        /// </summary>
        public void ParseRaw()
        {
            // A new Location is used, so location details set during the parse are discarded.
            Parse(new Location());
        }

        /// <summary>
        /// Parses a criteria value pointed out by mRawFiledName and mRawValue.
        /// </summary>
        internal void Parse( Location loc )
        {
            // The item is stored before the checks. After a failed kind check mDataItem still
            // holds the rejected item, and after a failed lookup it is null.
            mDataItem = BrSystemTemplate.Instance.GetMetaDataItem( mRawFieldName );
            loc.DataItemId = mRawFieldName;
            if ( mDataItem == null )
            {
                throw new ReportException( Translations.Instance.MSGCRITERIAROWDIMFACTNOTFOUND);
            }
            if ( ! ( mDataItem is DimensionItem ) && ! ( mDataItem is FactItem ) )
            {
                throw new ReportException( Translations.Instance.MSGCRITERIAROWDIMFACTFIELD );
            }

            // With no condition text, operator and values keep whatever they held before.
            if ( string.IsNullOrEmpty( mRawValue ) )
            {
                return;
            }

            CriteriaParser parser = new CriteriaParser( CultureInfo.CurrentCulture, loc );
            parser.AddCriteriaOperators();

            // The parser writes straight into mValues and mOperator through the out arguments.
            parser.ParseCondition( mRawValue, out mValues, mDataItem.Type, out mOperator );

        }

        /// <summary>
        /// Only ReportException is turned into false; any other exception passes to the caller.
        /// </summary>
        public bool ParseSafe()
        {
            try
            {
                ParseRaw();
                return true;
            }
            catch ( ReportException )
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the field name, a space and the raw condition, for example Region = 'North'.
        /// </summary>
        internal void Print( StringBuilder buf )
        {
            buf.Append( mRawFieldName );
            buf.Append( " " );
            buf.Append( mRawValue );
        }

        /// <summary>
        /// Strings are quoted with embedded quotes doubled. Report parameters become &amp; plus the
        /// name, which Validate reads back as a parameter reference. Anything else uses its
        /// ToString text.
        /// </summary>
        private string ValueToString( object obj )
        {
            if ( obj is string )
            {
                return "'" + obj.ToString().Replace( "'", "''" ) + "'";
            }
            if ( obj is ReportParameter )
            {
                ReportParameter param = obj as ReportParameter;
                return string.Format( "&{0}", param.ParameterName );
            }

            return obj.ToString();
        }

        /// <summary>
        /// Only the two raw strings are stored. On read the item is looked up again, but operator
        /// and values stay as they were until a parse.
        /// </summary>
        public void Exchange( IReportSerializer serializer )
        {
            serializer.Start( "criteria_row" );
            mRawFieldName = serializer.Exchange( "field", mRawFieldName );
            mRawValue = serializer.Exchange( "value", mRawValue );

            if ( serializer.ReadMode )
            {
                mDataItem = BrSystemTemplate.Instance.GetMetaDataItem( mRawFieldName );
            }
            serializer.End( "criteria_row" );
        }

        /// <summary>
        /// Orders rows by raw field name with ordinal comparison; Criterias.GetSortKey relies on
        /// this through List.Sort.
        /// </summary>
        public int CompareTo(object obj)
        {
            CriteriaRowImpl other = (CriteriaRowImpl) obj;
            return string.Compare(mRawFieldName, other.mRawFieldName, StringComparison.Ordinal);
        }
    }
}
