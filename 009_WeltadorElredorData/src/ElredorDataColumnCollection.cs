/*
 * Holds the column metadata of a table and builds tables and rows from it, on top of a
 * PropertyDescriptorCollection so each column is a property descriptor. Columns added through Add
 * get this collection as their parent, except in the primary-key subset, so they can find their
 * schema. The primary key, special columns and format-string columns are built on first access and
 * cached, so later changes to the columns or FormatString do not reach them. Name lookups ignore
 * case and underscores.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Text.RegularExpressions;
using Weltador.Elredor.Data.Typed;

namespace Weltador.Elredor.Data
{
   /// <summary>
   /// The Schema defines the structure of the data that is represented in a table.
   /// </summary>
   [DefaultProperty("Item")]
   public class ElredorDataColumnCollection : PropertyDescriptorCollection
   {
      private string package;                    // API package for the schema
      private string type;                       // API type. 
      private string entity;                     // IAL view name
      private ElredorDataColumnCollection primaryKey; // An optional subset of columns that forms the primary key for the rows
      private ElredorDataColumnCollection specialColumns; // System columns that are associated with WELTADOR Extended Metadata system

      private Type objectType;                   // The ElredorObject type - might be ElredorRecord or ElredorCollection or a subclass of either one
      private Type tableType;                    // The ElredorTable type
      private Type arrayAttributeType;           // A typed array collection type - subclass of Array (or the ElredorArray class itself)
      private Type aggregateAttributeType;       // A typed aggregate type - subclass of Aggregate (or the ElredorAggregate class itself)
      private string formatString;               // The format string applicable to this ElredorDataColumnCollection
      private bool locked;                       // Set when Lock() is called for this schema - disallowing changes to the Schema

      private bool primarykeyCollection;         // Indicates that this ElredorDataColumnCollection is instantiated as a primary key collection (and thus does not accept a parent)
      private object tag;
      private string termPath;

      private ElredorDataColumnCollection formatColumns;  // Optimisation that saves time parsing formatstring

      /// <summary>
      /// Passing null to the base gives an empty collection that still accepts Add.
      /// </summary>
      public ElredorDataColumnCollection()
         : base(null)
      {
      }

      public ElredorDataColumnCollection(string type)
         : base(null)
      {
         this.package = null;
         this.type = type;
      }

      public ElredorDataColumnCollection(string package, string type)
         : base(null)
      {
         this.package = package;
         this.type = type;
      }

      public ElredorDataColumnCollection(string package, string type, string entity)
         : base(null)
      {
         this.package = package;
         this.type = type;
         this.entity = entity;
      }

      public ElredorDataColumnCollection(string package, string type, string entity, ElredorDataColumnCollection schema)
         : base(null)
      {
         this.package = package;
         this.type = type;
         this.entity = entity;
         // The schema's own column objects are shared, not cloned; a column that already has a
         // parent keeps it, because Add only sets the parent when it is unset.
         for (int i = 0; i < schema.Count; i++)
            Add(schema[i]);
      }

      public ElredorDataTable CreateTable()
      {
         // Without a TableType the generic table is bound to this schema; a typed table comes from
         // its public parameterless constructor and is not handed this collection, so the type
         // must have one and derive from ElredorDataTable.
         if (TableType == null)
            return new ElredorDataTable(this);
         return (ElredorDataTable)TableType.GetConstructor(new Type[0]).Invoke(new object[0]);
      }

      public ElredorDataRow CreateRow()
      {
         // Same rule as CreateTable: ObjectType needs a public parameterless constructor and must
         // derive from ElredorDataRow.
         if (ObjectType == null)
            return new ElredorDataRow(this);
         return (ElredorDataRow)ObjectType.GetConstructor(new Type[0]).Invoke(new object[0]);
      }

      internal bool HasDesignerAddedColumns
      {
         get
         {
            // True as soon as any column still carries the placeholder name "<enter name>".
            for (int i = 0; i < Count; i++)
            {
               if (this[i].Name == "<enter name>")
                  return true;
            }
            return false;
         }
      }

      internal ElredorDataColumnCollection Clone()
      {
         // Only package, type, entity and cloned columns are carried over; primary key, types,
         // format string, tag and lock state start empty in the copy.
         ElredorDataColumnCollection clone = new ElredorDataColumnCollection(package, type, entity);
         for (int i = 0; i < Count; i++)
            clone.Add(this[i].Clone());
         return clone;
      }

      public string Package
      {
         get { return package; }
         // Write-once: with Package null, setting "A" stores it; a later "B" is ignored and "A"
         // remains.
         set
         {
            if (package == null)
               package = value;
         }
      }

      public string Type
      {
         get { return type; }
         // Write-once like Package.
         set
         {
            if (type == null)
               type = value;
         }
      }

      public string Entity
      {
         get { return entity; }
         set { entity = value; }
      }

      public ElredorDataColumnCollection PrimaryKey
      {
         get
         {
            if (primaryKey == null)
            {
               primaryKey = new ElredorDataColumnCollection();
               // Marking the subset as a primary-key collection stops Add from reparenting columns
               // already owned by the main schema.
               primaryKey.primarykeyCollection = true;
            }
            return primaryKey;
         }
      }

      public ElredorDataColumnCollection SpecialColumns
      {
         get
         {
            // Filled once; OBJ_ID or OBJ_VERSION added later by Lock is missing if this ran first.
            // Each entry is a new column object, not the schema's own column.
            if (specialColumns == null)
            {
               specialColumns = new ElredorDataColumnCollection();
               if (Find("OBJ_ID", true) != null)
                  specialColumns.Add(new ElredorDataColumn("OBJ_ID"));
               if (Find("OBJ_VERSION", true) != null)
                  specialColumns.Add(new ElredorDataColumn("OBJ_VERSION"));
               if (Find("CREATED_BY", true) != null)
                  specialColumns.Add(new ElredorDataColumn("CREATED_BY"));
               if (Find("CREATED_DATE", true) != null)
                  specialColumns.Add(new ElredorDataColumn("CREATED_DATE"));
            }
            return specialColumns;
         }
      }

      public void Lock()
      {
         // The flag makes Lock's additions happen at most once.
         if (locked)
            return;
         // IsSubclassOf excludes ElredorLUEntityView itself, so only derived view types get the
         // two extra columns.
         if (objectType != null && objectType.IsSubclassOf(typeof(ElredorLUEntityView)))
         {
            ElredorDataColumn column = Add("OBJ_ID", ElredorAttributeType.Alpha);
            // Assignment replaces any other flags the new column had.
            column.Flags = ElredorColumnProperties.NotQueryable;
            column = Add("OBJ_VERSION", ElredorAttributeType.Alpha);
            column.Flags = ElredorColumnProperties.NotQueryable;
         }
         locked = true;
      }

      public bool IsPrimaryKey(ElredorDataColumn column)
      {
         // Checks the field directly so asking does not create the lazy PrimaryKey collection.
         if (primaryKey == null)
            return false;
         return primaryKey.Contains(column);
      }

      public Type ObjectType
      {
         get { return objectType; }
         set { objectType = value; }
      }

      public Type ArrayAttributeType
      {
         get { return arrayAttributeType; }
         set { arrayAttributeType = value; }
      }

      public Type AggregateAttributeType
      {
         get { return aggregateAttributeType; }
         set { aggregateAttributeType = value; }
      }

      public Type TableType
      {
         get { return tableType; }
         set { tableType = value; }
      }

      public new ElredorDataColumn this[int index]
      {
         // Throws InvalidCastException if the entry at that position is not an ElredorDataColumn.
         get { return (ElredorDataColumn)base[index]; }
      }

      public string FormatString
      {
         get { return formatString; }
         set { formatString = value; }
      }

      public new ElredorDataColumn this[string name]
      {
         get
         {
            // The base name indexer calls the virtual Find, so this lookup uses the override
            // below; it returns null when nothing matches.
            PropertyDescriptor descriptor = base[name];
            return (ElredorDataColumn)descriptor;
         }
      }

      public string TermID
      {
         // Always empty; the setter discards its value.
         get { return string.Empty; }
         set { }
      }

      public string TermUsageID
      {
         get { return string.Empty; }
         set { }
      }

      public string TermPath
      {
         get { return termPath; }
         set { termPath = value; }
      }

      public static string GetStateMarker(ElredorDataRowState state)
      {
         // Unchanged and any other state have no marker and give null.
         switch (state)
         {
            case ElredorDataRowState.Added:
               return "Create";
            case ElredorDataRowState.Modified:
               return "Modify";
            case ElredorDataRowState.Deleted:
               return "Remove";
            default:
               return null;
         }
      }

      public static ElredorDataRowState GetState(string stateMarker)
      {
         // Null or any unknown marker falls through to Unchanged, so
         // GetState(GetStateMarker(Unchanged)) returns Unchanged.
         switch (stateMarker)
         {
            case "Create":
               return ElredorDataRowState.Added;
            case "Modify":
               return ElredorDataRowState.Modified;
            case "Remove":
               return ElredorDataRowState.Deleted;
         }
         return ElredorDataRowState.Unchanged;
      }

      public void Add(ElredorDataColumn newColumn)
      {
         base.Add(newColumn);
         // A column that already belongs to another collection keeps its parent.
         if (newColumn.ParentContainerMeta == null && !primarykeyCollection)
            newColumn.SetParent(this);
      }

      public ElredorDataColumn Add(string name, ElredorAttributeType type)
      {
         ElredorDataColumn column = new ElredorDataColumn(name, type);
         base.Add(column);
         // Primary-key collections leave the parent unset so the column's owner stays the main
         // schema.
         if (!primarykeyCollection)
            column.SetParent(this);
         return column;
      }

      public ElredorDataColumn Add(string name, ElredorAttributeType type, string termPath)
      {
         ElredorDataColumn column = new ElredorDataColumn(name, type, termPath);
         base.Add(column);
         if (!primarykeyCollection)
            column.SetParent(this);
         return column;
      }

      public ElredorDataColumn Add(string name, ElredorAttributeType type, string termPath, int ordinal)
      {
         ElredorDataColumn column = new ElredorDataColumn(name, type, termPath, ordinal);
         base.Add(column);
         if (!primarykeyCollection)
            column.SetParent(this);
         return column;
      }

      public ElredorDataColumn Add(string name, ElredorAttributeType type, string termID, string termUsage, int ordinal)
      {
         // termID and termUsage are ignored; the column gets an empty term path.
         return Add(name, type, "", ordinal);
      }

      public ElredorDataColumn Add(string name, ElredorAttributeType type, string termID, string termUsage)
      {
         // Same as the overload above, without an ordinal.
         return Add(name, type, "");
      }

      /// <summary>
      /// Goes through the ICollection implementation, which copies into the array starting at
      /// index.
      /// </summary>
      public void CopyTo(ElredorDataColumn[] columns, int index)
      {
         ((ICollection)this).CopyTo(columns, index);
      }

      public int AttributeIndex(string name)
      {
         int index = 0;
         foreach (ElredorDataColumn column in this)
         {
            // Match ignores case and underscores, e.g. "OBJ_ID" matches a column named "ObjId";
            // the index is that of the first match.
            if (AttributeNamesAreEqual(column.Name, name))
               return index;
            index++;
         }
         // Unlike AttributeExist and Find, a missing name throws instead of returning a negative
         // or null result.
         throw new ElredorSystemException("Attribute with name '" + name + "' not found in RecordMeta");
      }

      public bool AttributeExist(string name)
      {
         foreach (ElredorDataColumn column in this)
         {
            if (AttributeNamesAreEqual(column.Name, name))
               return true;
         }
         return false;
      }

      public object Tag
      {
         get { return tag; }
         set { tag = value; }
      }

      public override int GetHashCode()
      {
         return base.GetHashCode();
      }

      public override PropertyDescriptor Find(string name, bool ignoreCase)
      {
         // The ignoreCase argument is not used; every attempt is case-insensitive.
         PropertyDescriptor descriptor = base.Find(name, true);
         if (descriptor == null)
            descriptor = base.Find(name.Replace("_", ""), true);
         if (descriptor == null)
            descriptor = base.Find(ElredorDataColumn.ToUpperCaseName(name), true);
         return descriptor;
      }

      private bool AttributeNamesAreEqual(string name1, string name2)
      {
         // Removes underscores from both names and compares them in upper case.
         return name1.Replace("_", "").ToUpper() == name2.Replace("_", "").ToUpper();
      }

      public ElredorDataColumnCollection GetFormatStringColumns()
      {
         // Computed on the first call only; a later FormatString change is not picked up.
         if (formatColumns == null)
         {
            formatColumns = new ElredorDataColumnCollection();
            if (ElredorString.IsEmpty(FormatString))
               formatColumns = PrimaryKey;
            else
            {
               // Each token is a name between two percent signs; "%%" does not match because at
               // least one non-percent character is required.
               Regex regex = new Regex("%[^%]+%", RegexOptions.Compiled);
               MatchCollection matches = regex.Matches(FormatString);
               for (int i = 0; i < matches.Count; i++)
               {
                  // Strips the percent signs: "%CODE%" gives "CODE". Names that Find cannot
                  // resolve are skipped, so "%NAME% - %XYZ%" yields only NAME if XYZ is unknown.
                  string columnName = matches[i].Value.Substring(1, matches[i].Value.Length - 2);
                  ElredorDataColumn column = Find(columnName, true) as ElredorDataColumn;
                  if (column != null)
                     formatColumns.Add(column);
               }
            }
         }
         return formatColumns;
      }
   }
}
