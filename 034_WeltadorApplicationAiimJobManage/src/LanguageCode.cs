/*
 * Describes a LanguageCode record as a typed view whose columns are listed in one static schema.
 * That schema is built on first use from the base view's schema plus fifteen columns of its own.
 * Each instance passes the schema to its base, and each property reads its value from the base
 * indexer at a fixed distance past attributeOffset. The order of the Add calls in FillSchema
 * therefore fixes which slot every property reads. The nested AggregateAttribute and
 * ArrayAttribute types are registered in the schema for typed access to a LanguageCode held as one
 * value or as a table.
 */
using System;
using System.ComponentModel;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
using Weltador.Elredor.Feature;

namespace Weltador.Application.AiimJobManagement
{
    /// <summary>
    /// Typed ElredorRecordBuffer view of  LanguageCode
    /// </summary>
    public class LanguageCode : ElredorLUEntityView
    {
        /// <summary>
        /// Shared by every instance, and stays null until Schema is first read.
        /// </summary>
        static ElredorDataColumnCollection schema;

        public LanguageCode() : base(Schema)
        {
        }

        public static ElredorDataColumnCollection Schema
        {
            get
            {
                // Built only once, so later reads return the same collection and the columns are
                // added only on the first call.
                if (schema == null)
                    FillSchema();

                return schema;
            }
        }

        private static void FillSchema()
        {
            // The base view's schema is passed in here, and the count taken below comes before any
            // LanguageCode column is added.
            schema = new ElredorDataColumnCollection("AiimJobManagementGroup", "LanguageCode", "LanguageCode", ElredorLUEntityView.Schema);
            schema.ObjectType = typeof(LanguageCode);
            schema.TableType = typeof(LanguageCodeTable);
            // The nested types declared at the end of this class are registered as this schema's
            // aggregate and array attribute types.
            schema.AggregateAttributeType = typeof(AggregateAttribute);
            schema.ArrayAttributeType = typeof(ArrayAttribute);
            schema.FormatString = "";
            schema.TermPath = "AiimJobManagementGroup.LanguageCode";
            // Recorded before the first Add, so the first column added below sits at
            // attributeOffset and the n-th at attributeOffset + n - 1. For example, if the count
            // here were 4, LangCode would be slot 4 and FullDate, the fifteenth, slot 18.
            attributeOffset = schema.Count;

            // LangCode is the only column placed in the primary key. The trailing numbers 1 to 15
            // passed to Add run one ahead of the offsets that the properties use.
            ElredorDataColumn column0 = schema.Add("LangCode", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.LangCode", 1);
            schema.PrimaryKey.Add(column0);
            column0.Flags = ElredorColumnProperties.ClearOnDefaultOverride;

            ElredorDataColumn column1 = schema.Add("LangCodeRfc3066", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.LangCodeRfc3066", 2);
            column1.Flags = ElredorColumnProperties.ClearOnDefaultOverride;

            ElredorDataColumn column2 = schema.Add("Description", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.Description", 3);
            column2.Flags = ElredorColumnProperties.ClearOnDefaultOverride;

            // Status gets LanguageCodeStatusEnumerationAttribute as its type, and the cast in the
            // Status property below depends on that.
            ElredorDataColumn column3 = schema.Add("Status", ElredorAttributeType.Enumeration, "AiimJobManagementGroup.LanguageCode.Status", 4);
            column3.EnumerationType = typeof(LanguageCodeStatusEnumerationAttribute);
            column3.Flags = ElredorColumnProperties.ClearOnDefaultOverride;

            // DerivedFromLangCode gets no ClearOnDefaultOverride flag. The same holds for
            // NlsLanguage, NlsDateFormat, NlsTimeFormat, DictionaryUpdate and the four date
            // columns.
            ElredorDataColumn column4 = schema.Add("DerivedFromLangCode", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.DerivedFromLangCode", 5);

            ElredorDataColumn column5 = schema.Add("NlsTerritory", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.NlsTerritory", 6);
            column5.Flags = ElredorColumnProperties.ClearOnDefaultOverride;

            ElredorDataColumn column6 = schema.Add("NlsLanguage", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.NlsLanguage", 7);

            ElredorDataColumn column7 = schema.Add("NlsDateFormat", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.NlsDateFormat", 8);

            ElredorDataColumn column8 = schema.Add("NlsTimeFormat", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.NlsTimeFormat", 9);

            ElredorDataColumn column9 = schema.Add("Installed", ElredorAttributeType.Enumeration, "AiimJobManagementGroup.LanguageCode.Installed", 10);
            column9.EnumerationType = typeof(ElredorBooleanEnumerationAttribute);
            column9.Flags = ElredorColumnProperties.ClearOnDefaultOverride;

            // This is the only time stamp column, and the DictionaryUpdate property casts its slot
            // to ElredorTimeStampAttribute.
            ElredorDataColumn column10 = schema.Add("DictionaryUpdate", ElredorAttributeType.TimeStamp, "AiimJobManagementGroup.LanguageCode.DictionaryUpdate", 11);

            ElredorDataColumn column11 = schema.Add("ShortDate", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.ShortDate", 12);

            ElredorDataColumn column12 = schema.Add("MediumDate", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.MediumDate", 13);

            ElredorDataColumn column13 = schema.Add("LongDate", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.LongDate", 14);

            ElredorDataColumn column14 = schema.Add("FullDate", ElredorAttributeType.Text, "AiimJobManagementGroup.LanguageCode.FullDate", 15);

        }

        /// <summary>
        /// Set only inside FillSchema. Every constructor call reads Schema first, so the offset is
        /// filled in before any property of an instance can be read.
        /// </summary>
        static int attributeOffset;
        /// <summary>
        /// Offset 0 matches the first Add in FillSchema, and each later property adds one in the
        /// same order as the Add calls.
        /// </summary>
        public ElredorTextAttribute LangCode
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset];
            }
        }

        public ElredorTextAttribute LangCodeRfc3066
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 1];
            }
        }

        public ElredorTextAttribute Description
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 2];
            }
        }

        /// <summary>
        /// Casts to the enumeration attribute type that FillSchema gave this column.
        /// </summary>
        public LanguageCodeStatusEnumerationAttribute Status
        {
            get
            {
                return (LanguageCodeStatusEnumerationAttribute)base[attributeOffset + 3];
            }
        }

        public ElredorTextAttribute DerivedFromLangCode
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 4];
            }
        }

        public ElredorTextAttribute NlsTerritory
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 5];
            }
        }

        public ElredorTextAttribute NlsLanguage
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 6];
            }
        }

        public ElredorTextAttribute NlsDateFormat
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 7];
            }
        }

        public ElredorTextAttribute NlsTimeFormat
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 8];
            }
        }

        public ElredorBooleanEnumerationAttribute Installed
        {
            get
            {
                // Installed was given ElredorBooleanEnumerationAttribute as its type in FillSchema,
                // and this cast depends on that.
                return (ElredorBooleanEnumerationAttribute)base[attributeOffset + 9];
            }
        }

        /// <summary>
        /// Offset 10 matches the eleventh Add, the DictionaryUpdate time stamp column.
        /// </summary>
        public ElredorTimeStampAttribute DictionaryUpdate
        {
            get
            {
                return (ElredorTimeStampAttribute)base[attributeOffset + 10];
            }
        }

        public ElredorTextAttribute ShortDate
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 11];
            }
        }

        public ElredorTextAttribute MediumDate
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 12];
            }
        }

        public ElredorTextAttribute LongDate
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 13];
            }
        }

        /// <summary>
        /// FullDate is the fifteenth column, so its slot is attributeOffset + 14, the last one this
        /// class adds.
        /// </summary>
        public ElredorTextAttribute FullDate
        {
            get
            {
                return (ElredorTextAttribute)base[attributeOffset + 14];
            }
        }





        /// <summary>
        /// Access to aggregated data.
        /// </summary>
        public class AggregateAttribute : ElredorAggregateAttribute
        {
			/// <summary>
			/// Passes the column to the base attribute, which holds the value this wrapper reads
			/// and writes.
			/// </summary>
			public AggregateAttribute(ElredorDataColumn column) : base(column) {}
         
            /// <summary>
            /// Hides the base Aggregate with a LanguageCode-typed one. The getter casts whatever
            /// GetValue returns, and the setter hands the record to SetValue.
            /// </summary>
            public new LanguageCode Aggregate
            {
                get { return (LanguageCode)GetValue(); }
                set { this.SetValue(value); }
            }
        }


        /// <summary>
        /// Access to data tables stored in columns in the record.
        /// </summary>
        public class ArrayAttribute : ElredorArrayAttribute
        {
			public ArrayAttribute(ElredorDataColumn column) : base(column) {}
         
            /// <summary>
            /// Read-only, because the table is cast from GetValue and no setter is declared here.
            /// </summary>
            public new LanguageCodeTable Table
            {
                get { return (LanguageCodeTable)GetValue(); }
            }
        }
    }
}
