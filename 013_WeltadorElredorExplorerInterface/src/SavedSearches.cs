/*
 * Stores a named saved search as a flat record of string, bool and enum properties, plus a nested
 * published-condition record. Both kinds of record become an ElredorDataRow through an
 * ElredorRecordSerializer built for their type. A row is turned into a string and back with
 * ElredorDataRow.FormatConditionRow and LoadConditionRow. The nested PublishedConditionInfo is
 * kept inside SavedSearch as one string property, PublishedSavedSearch, so it goes through the
 * same record path. The search condition is stored as a Base64 string and is rebuilt on demand.
 * Equality, ordering and hashing use Name only.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Serialization;
using Weltador.Elredor.Explorer.Interfaces.Properties;
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Saved searches are ordered, compared and hashed by Name alone.
    /// </summary>
    public class SavedSearch : IComparable
    {
        /// <summary>
        /// One serializer per type, created once and shared by every Serialize and Deserialize
        /// call.
        /// </summary>
        private static ElredorRecordSerializer serializer = new ElredorRecordSerializer(typeof(SavedSearch));

        public static string GlobalSavedSearchSuffix
        {
            get { return Resources.GlobalSavedSearchSuffix; }
        }

        /// <summary>
        /// Reverses SerializeToString: the text is parsed into a row, and the row is then mapped
        /// back onto a new SavedSearch.
        /// </summary>
        public static SavedSearch DeserializeFromString(string str)
        {
            ElredorDataRow data = new ElredorDataRow();
            ElredorDataRow.LoadConditionRow(str, data);
            return Deserialize(data);
        }

        /// <summary>
        /// A null row yields null instead of reaching the serializer.
        /// </summary>
        public static SavedSearch Deserialize(ElredorDataRow data)
        {
            if (data == null)
            {
                return null;
            }

            return (SavedSearch)serializer.Deserialize(data);
        }

        public SavedSearch()
        {
        }

        public SavedSearch(string name, string datasourceName, string entity, string mode)
            : this(name, datasourceName, entity, mode, null)
        {
        }

        /// <summary>
        /// Process starts as an empty string rather than null. Key, SerializedCondition, Global,
        /// SearchSource and PublishedConditionInfo keep their default values.
        /// </summary>
        public SavedSearch(string name, string datasourceName, string entity, string mode, string note)
        {
            Name = name;
            DataSourceName = datasourceName;
            Entity = entity;
            Note = note;
            Mode = mode;
            Process = "";
        }

        public ElredorDataRow Serialize()
        {
            return serializer.Serialize(this);
        }

        public string SerializeToString()
        {
            ElredorDataRow data = Serialize();
            return ElredorDataRow.FormatConditionRow(data);
        }

        /// <summary>
        /// For example, Name "Weekly" with Global true shows as "Weekly" followed by the
        /// GlobalSavedSearchSuffix resource text.
        /// </summary>
        public override string ToString()
        {
            return Name + (Global ? Resources.GlobalSavedSearchSuffix : string.Empty);
        }

        #region Fields
        [ElredorRecordSerializable]
        public string Name { get; set; }

        [ElredorRecordSerializable]
        public string Key { get; set; }

        [ElredorRecordSerializable]
        public string Note { get; set; }

        [ElredorRecordSerializable]
        public string DataSourceName { get; set; }

        [ElredorRecordSerializable]
        public string Process { get; set; }

        [ElredorRecordSerializable]
        public string Entity { get; set; }

        [ElredorRecordSerializable]
        public string SerializedCondition { get; set; }

        [ElredorRecordSerializable]
        public string Mode { get; set; }

        [ElredorRecordSerializable]
        public bool Global { get; set; }

        [ElredorRecordSerializable]
        public ElredorSearchSource SearchSource { get; set; }

        /// <summary>
        /// A string view over PublishedConditionInfo. The getter serializes the info into a row and
        /// formats it as text. The setter parses the text back, and null or empty text clears the
        /// info. Each read builds a new string, so changes to PublishedConditionInfo are seen
        /// without any extra step.
        /// </summary>
        [ElredorRecordSerializable]
        public string PublishedSavedSearch {
                get
                {
                    if (PublishedConditionInfo == null)
                    {
                        return null;
                    }
                    return ElredorDataRow.FormatConditionRow(publishedInfoSerializer.Serialize(PublishedConditionInfo));
                }
                set
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        PublishedConditionInfo = null;
                    }
                    else
                    {
                        ElredorDataRow data = new ElredorDataRow();
                        ElredorDataRow.LoadConditionRow(value, data);
                        PublishedConditionInfo = (PublishedConditionInfo)publishedInfoSerializer.Deserialize(data);
                    }
                }
            }

        private static ElredorRecordSerializer publishedInfoSerializer = new ElredorRecordSerializer(typeof(PublishedConditionInfo));

        /// <summary>
        /// Not marked for the record serializer itself; it is persisted only through
        /// PublishedSavedSearch.
        /// </summary>
        public PublishedConditionInfo PublishedConditionInfo { get; set; }

        #endregion

        /// <summary>
        /// Decodes SerializedCondition on every read and returns a new object each time, so edits
        /// to the result do not change the stored string. It is null when DeserializeBase64 finds
        /// the old serialization format.
        /// </summary>
        public ElredorClientSearch Condition
        {
            get { return ElredorClientSearch.DeserializeBase64(SerializedCondition); }
        }

        /// <summary>
        /// Uses the culture-aware String.CompareTo on Name, so Name on this instance must not be
        /// null. Any argument that is not a SavedSearch, including null, throws ArgumentException.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is SavedSearch)
            {
                return Name.CompareTo(((SavedSearch)obj).Name);
            }
            else
                throw new ArgumentException("Object is not a SavedSearch.");
        }

        public override bool Equals(object obj)
        {
            SavedSearch o = obj as SavedSearch;
            if (ReferenceEquals(o, null))
            {
                return false;
            }
            // Two saved searches are equal when their names compare as 0, whatever their other
            // properties hold.
            return CompareTo(o) == 0;
        }

        /// <summary>
        /// Two nulls are equal; a null on only one side is unequal, and Equals is never called on a
        /// null left side.
        /// </summary>
        public static bool operator ==(SavedSearch left, SavedSearch right)
        {
            if (ReferenceEquals(left, null))
            {
                return ReferenceEquals(right, null);
            }
            return left.Equals(right);
        }

        public static bool operator !=(SavedSearch left, SavedSearch right)
        {
            return !(left == right);
        }

        public static bool operator <(SavedSearch left, SavedSearch right)
        {
            return Compare(left, right) < 0;
        }

        public static bool operator >(SavedSearch left, SavedSearch right)
        {
            return Compare(left, right) > 0;
        }

        /// <summary>
        /// The same reference, or two nulls, gives 0, and a null left side sorts first. A null
        /// right side with a non-null left side reaches CompareTo, which throws ArgumentException.
        /// </summary>
        private static int Compare(SavedSearch left, SavedSearch right)
        {
            if (ReferenceEquals(left, right))
                return 0;

            if (ReferenceEquals(left, null))
                return -1;

            return left.CompareTo(right);
        }

        public override int GetHashCode()
        {
            // A null Name hashes like an empty string, so a search without a name can still be put
            // in a hash set.
            return (Name ?? string.Empty).GetHashCode();
        }
    }

    /// <summary>
    /// The published-condition part of a saved search, kept separately so it can be serialized
    /// alone or inside SavedSearch.PublishedSavedSearch.
    /// </summary>
    public class PublishedConditionInfo
    {

        [ElredorRecordSerializable]
        public string PublishedCondition { get; set; }

        [ElredorRecordSerializable]
        public string Source { get; set; }

        [ElredorRecordSerializable]
        public int CountColumn { get; set; }

        [ElredorRecordSerializable]
        public PublishedConditionType PublishedConditionType { get; set; }

        /// <summary>
        /// A separate instance from SavedSearch.publishedInfoSerializer, built for the same type.
        /// </summary>
        private static ElredorRecordSerializer serializer = new ElredorRecordSerializer(typeof(PublishedConditionInfo));

        public ElredorDataRow Serialize()
        {
            return serializer.Serialize(this);
        }

        public static PublishedConditionInfo Deserialize(ElredorDataRow data)
        {
            if (data == null)
            {
                return null;
            }

            return (PublishedConditionInfo)serializer.Deserialize(data);
        }

    }



    /// <summary>
    /// A last-used search name and its global flag, fixed at construction and exposed read-only.
    /// </summary>
    public class ElredorSearchInfo
    {

        string lastSearchName = "";
        bool lastSearchNameIsGlobal;


        public ElredorSearchInfo(string lastSearchName, bool lastSearchNameIsGlobal)
        {
            this.lastSearchName = lastSearchName;
            this.lastSearchNameIsGlobal = lastSearchNameIsGlobal;
        }


        public string LastSearchName
        {
            get { return lastSearchName; }
        }

        public bool LastSearchNameIsGlobal
        {
            get { return lastSearchNameIsGlobal; }
        }
    }
}
