/*
 * Defines a typed row view whose column layout is built once, on first use, into a static
 * collection that extends the inherited ElredorLUEntityView columns. The constructor reads Schema,
 * and the first read calls FillSchema; every later instance gets the same collection. FillSchema
 * appends this class's columns in a fixed order, records where they begin, and links nine
 * aggregate columns to other classes' schemas through pairs of mirrored column names. Each typed
 * property reads its value by position counted from that start point. The two nested attribute
 * classes give typed access to a whole view and to its table.
 */
using System;
using System.ComponentModel;

using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Elredor.Data.Typed;
 

namespace Weltador.Application.PlantDesignManagement
{
   /// <summary>
   /// The parameterless constructor passes Schema to the base. Reading Schema there is what runs
   /// FillSchema the first time any instance is created, so the finished column collection exists
   /// before the base constructor receives it, and attributeOffset is set before any property can
   /// be read.
   /// </summary>
   public class PlantObjectBase : ElredorLUEntityView
   {
      #region Constructors
      //---------------------------------------------------------------------------
      //-------------------  Constructors  ----------------------------------------
      //---------------------------------------------------------------------------
      
      public PlantObjectBase() : base( Schema )      
      {      
      }

      #endregion

      //---------------------------------------------------------------------------
      //-------------------  Schema constructing members  ----------------------------
      //---------------------------------------------------------------------------
      #region Schema

      private static ElredorDataColumnCollection schema;

      /// <summary>
      /// The "new" hides ElredorLUEntityView.Schema, so this name gives the extended collection. The
      /// constructor passes it to the base so every instance shares it.
      /// </summary>
      public static new ElredorDataColumnCollection Schema
      {
         // Lazy build: the first read runs FillSchema, which stores the collection in the static
         // field. Every later read returns that stored object, so all instances share one column
         // collection.
         get 
         {           
            // The null test is the only guard. Once FillSchema has assigned the field, later reads
            // skip the build and return at once.
            if (schema == null)
               FillSchema();
   
            // The field itself is returned, not a copy, so a change made to the collection through
            // any caller shows in every view built on it.
            return schema;
         }
      }

      /// <summary>
      /// Number of inherited columns, taken right after the collection is created; every typed
      /// property adds its own fixed position to it. With ten inherited columns, PltSq would be
      /// read at 10, Keya at 15 and PartSerialCatalog at 138. It stays zero until FillSchema runs,
      /// and the constructor's read of Schema makes sure that happens first.
      /// </summary>
      private static int attributeOffset;

      /// <summary>
      /// Builds the layout in one pass: create the collection on top of the base schema, store it,
      /// set its types and paths, take the offset, then append 120 numbered columns followed by 9
      /// aggregate columns. The properties below read by position, so the order of these Add calls
      /// fixes every offset. Inserting or moving a column shifts the position of all columns after
      /// it, and each matching property index must change with it.
      /// </summary>
      private static void FillSchema()
      {
         // Local reference used for all setup steps; the static field receives this same object
         // before any column is added.
         ElredorDataColumnCollection schemaAttrLocal;
         // The base ElredorLUEntityView schema is passed in as the parent, so the collection starts
         // with the inherited columns. The Count taken below is where this class's own columns
         // begin.
         schemaAttrLocal = new ElredorDataColumnCollection("PlantObject", "PlantObjectBase", "PlantObject", Weltador.Elredor.Data.Typed.ElredorLUEntityView.Schema);

         // The field is assigned before the columns are added. Any read of Schema made before this
         // method returns, including reads while the other schemas used near the end are
         // requested, gets this collection and does not start FillSchema a second time.
         schema = schemaAttrLocal;
         // These types must agree with the casts in the nested classes below: AggregateAttribute
         // casts its value to PlantObjectBase, and ArrayAttribute casts to PlantObjectBaseTable.
         schemaAttrLocal.ObjectType = typeof(Weltador.Application.PlantDesignManagement.PlantObjectBase);
         schemaAttrLocal.TableType = typeof(Weltador.Application.PlantDesignManagement.PlantObjectBaseTable);
         schemaAttrLocal.AggregateAttributeType = typeof(Weltador.Application.PlantDesignManagement.PlantObjectBase.AggregateAttribute);
         schemaAttrLocal.ArrayAttributeType = typeof(Weltador.Application.PlantDesignManagement.PlantObjectBase.ArrayAttribute);
         schemaAttrLocal.FormatString = "";
         // The first five columns below use term paths under PlantObject.AbstractPlantObject. From
         // Keya onward the term paths begin with this same PlantObject.PlantObjectBase prefix.
         schemaAttrLocal.TermPath = "PlantObject.PlantObjectBase";
         // Taken after the constructor has brought in the inherited columns and before the first
         // Add, so it is exactly the position of PltSq. Moving this line below any Add would shift
         // every property by the number of columns added before it.
         attributeOffset = schemaAttrLocal.Count;

         // Reused for each column just added, so that flags, an enumeration type or aggregate
         // settings can be set on it before the next Add replaces the reference.
         ElredorDataColumn column;
         // The primary key is made of three columns, in this order: PltSq, ObjectSq,
         // ObjectRevision. Each one is added to PrimaryKey right after it is created. For every
         // numbered column, the fourth argument is one more than the position its property adds to
         // attributeOffset. For example, PltSq passes 1 and is read at attributeOffset + 0.
         column = schemaAttrLocal.Add("PltSq", ElredorAttributeType.Number, "PlantObject.AbstractPlantObject.PltSq", 1);
         schemaAttrLocal.PrimaryKey.Add(column);
         column = schemaAttrLocal.Add("ObjectSq", ElredorAttributeType.Number, "PlantObject.AbstractPlantObject.ObjectSq", 2);
         schemaAttrLocal.PrimaryKey.Add(column);
         // ObjectRevision is the only text column in the key; the other two key columns are
         // Number.
         column = schemaAttrLocal.Add("ObjectRevision", ElredorAttributeType.Text, "PlantObject.AbstractPlantObject.ObjectRevision", 3);
         schemaAttrLocal.PrimaryKey.Add(column);
         // KeyRef and all columns after it are not part of the primary key.
         column = schemaAttrLocal.Add("KeyRef", ElredorAttributeType.Text, "PlantObject.AbstractPlantObject.KeyRef", 4);
         // PlantName is marked ReadOnly. The other read-only columns are ClassName, Objstate,
         // State and Objevents.
         column = schemaAttrLocal.Add("PlantName", ElredorAttributeType.Text, "PlantObject.AbstractPlantObject.PlantName", 5);
         column.Flags = ElredorColumnProperties.ReadOnly;
         // Keya is NotNull. So are the leading Keya column of the Function, Location, From, To,
         // Process, Loop and Article groups, plus Keyb, Denom1, OperationalStatus and
         // OperationalStatusClient. PipeKeya has no flag.
         column = schemaAttrLocal.Add("Keya", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya", 6);
         column.Flags = ElredorColumnProperties.NotNull;
         // Keya01 through Keya10 have no flags and are read at offsets 6 through 15.
         column = schemaAttrLocal.Add("Keya01", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya01", 7);
         column = schemaAttrLocal.Add("Keya02", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya02", 8);
         column = schemaAttrLocal.Add("Keya03", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya03", 9);
         column = schemaAttrLocal.Add("Keya04", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya04", 10);
         column = schemaAttrLocal.Add("Keya05", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya05", 11);
         column = schemaAttrLocal.Add("Keya06", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya06", 12);
         column = schemaAttrLocal.Add("Keya07", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya07", 13);
         column = schemaAttrLocal.Add("Keya08", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya08", 14);
         column = schemaAttrLocal.Add("Keya09", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya09", 15);
         column = schemaAttrLocal.Add("Keya10", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keya10", 16);
         // ClassName is read-only, like PlantName.
         column = schemaAttrLocal.Add("ClassName", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ClassName", 17);
         column.Flags = ElredorColumnProperties.ReadOnly;
         // Denom1 is NotNull, while Denom2 and Denom3 further down have no flag.
         column = schemaAttrLocal.Add("Denom1", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Denom1", 18);
         column.Flags = ElredorColumnProperties.NotNull;
         // An Enumeration column gets its EnumerationType set right after Add. Objstate uses
         // PlantObjectDesignStatesEnumerationAttribute, and its property casts to that same class,
         // so changing one means changing the other. Flags is set with plain assignment, so a
         // second assignment on the same column would replace the first.
         column = schemaAttrLocal.Add("Objstate", ElredorAttributeType.Enumeration, "PlantObject.PlantObjectBase.Objstate", 19);
         column.EnumerationType = typeof(Weltador.Application.PlantDesignManagement.PlantObjectDesignStatesEnumerationAttribute);
         column.Flags = ElredorColumnProperties.ReadOnly;
         // State is a plain read-only text column, separate from the Objstate enumeration above
         // it.
         column = schemaAttrLocal.Add("State", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.State", 20);
         column.Flags = ElredorColumnProperties.ReadOnly;
         // OperationalStatus is an enumeration of type SerialOperationalStatusEnumerationAttribute
         // and is also NotNull. This is one of the three enumeration columns, together with
         // Objstate and Entitystate.
         column = schemaAttrLocal.Add("OperationalStatus", ElredorAttributeType.Enumeration, "PlantObject.PlantObjectBase.OperationalStatus", 21);
         column.EnumerationType = typeof(Weltador.Application.PlantDesignManagement.SerialOperationalStatusEnumerationAttribute);
         column.Flags = ElredorColumnProperties.NotNull;
         // Six linked groups (Function, Location, From, To, Process, Loop) each add six columns in
         // the same order: Keya, Keyb, SortOrder, PltSq, ObjectSq, ObjectRevision. The Function
         // group takes offsets 21 to 26, and each later group starts six offsets further on. The
         // last three columns of each group have the same types as the three primary-key columns:
         // Number, Number, Text.
         column = schemaAttrLocal.Add("FunctionKeya", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.FunctionKeya", 22);
         column.Flags = ElredorColumnProperties.NotNull;
         column = schemaAttrLocal.Add("FunctionKeyb", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.FunctionKeyb", 23);
         column = schemaAttrLocal.Add("FunctionSortOrder", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.FunctionSortOrder", 24);
         column = schemaAttrLocal.Add("FunctionPltSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.FunctionPltSq", 25);
         column = schemaAttrLocal.Add("FunctionObjectSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.FunctionObjectSq", 26);
         column = schemaAttrLocal.Add("FunctionObjectRevision", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.FunctionObjectRevision", 27);
         // The Location group takes offsets 27 to 32. Its Keya column is NotNull, like
         // FunctionKeya.
         column = schemaAttrLocal.Add("LocationKeya", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LocationKeya", 28);
         column.Flags = ElredorColumnProperties.NotNull;
         column = schemaAttrLocal.Add("LocationKeyb", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LocationKeyb", 29);
         column = schemaAttrLocal.Add("LocationSortOrder", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.LocationSortOrder", 30);
         column = schemaAttrLocal.Add("LocationPltSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.LocationPltSq", 31);
         column = schemaAttrLocal.Add("LocationObjectSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.LocationObjectSq", 32);
         column = schemaAttrLocal.Add("LocationObjectRevision", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LocationObjectRevision", 33);
         // The From group takes offsets 33 to 38.
         column = schemaAttrLocal.Add("FromKeya", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.FromKeya", 34);
         column.Flags = ElredorColumnProperties.NotNull;
         column = schemaAttrLocal.Add("FromKeyb", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.FromKeyb", 35);
         column = schemaAttrLocal.Add("FromSortOrder", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.FromSortOrder", 36);
         column = schemaAttrLocal.Add("FromPltSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.FromPltSq", 37);
         column = schemaAttrLocal.Add("FromObjectSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.FromObjectSq", 38);
         column = schemaAttrLocal.Add("FromObjectRevision", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.FromObjectRevision", 39);
         // The To group takes offsets 39 to 44.
         column = schemaAttrLocal.Add("ToKeya", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ToKeya", 40);
         column.Flags = ElredorColumnProperties.NotNull;
         column = schemaAttrLocal.Add("ToKeyb", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ToKeyb", 41);
         column = schemaAttrLocal.Add("ToSortOrder", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.ToSortOrder", 42);
         column = schemaAttrLocal.Add("ToPltSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.ToPltSq", 43);
         column = schemaAttrLocal.Add("ToObjectSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.ToObjectSq", 44);
         column = schemaAttrLocal.Add("ToObjectRevision", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ToObjectRevision", 45);
         // The Process group takes offsets 45 to 50.
         column = schemaAttrLocal.Add("ProcessKeya", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ProcessKeya", 46);
         column.Flags = ElredorColumnProperties.NotNull;
         column = schemaAttrLocal.Add("ProcessKeyb", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ProcessKeyb", 47);
         column = schemaAttrLocal.Add("ProcessSortOrder", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.ProcessSortOrder", 48);
         column = schemaAttrLocal.Add("ProcessPltSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.ProcessPltSq", 49);
         column = schemaAttrLocal.Add("ProcessObjectSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.ProcessObjectSq", 50);
         column = schemaAttrLocal.Add("ProcessObjectRevision", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ProcessObjectRevision", 51);
         // The Loop group takes offsets 51 to 56 and is the last group with a SortOrder column.
         column = schemaAttrLocal.Add("LoopKeya", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LoopKeya", 52);
         column.Flags = ElredorColumnProperties.NotNull;
         column = schemaAttrLocal.Add("LoopKeyb", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LoopKeyb", 53);
         column = schemaAttrLocal.Add("LoopSortOrder", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.LoopSortOrder", 54);
         column = schemaAttrLocal.Add("LoopPltSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.LoopPltSq", 55);
         column = schemaAttrLocal.Add("LoopObjectSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.LoopObjectSq", 56);
         column = schemaAttrLocal.Add("LoopObjectRevision", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LoopObjectRevision", 57);
         // The Pipe group has no SortOrder column and no NotNull flag. It is five columns long, at
         // offsets 57 to 61, so the Article columns start at 62.
         column = schemaAttrLocal.Add("PipeKeya", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.PipeKeya", 58);
         column = schemaAttrLocal.Add("PipeKeyb", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.PipeKeyb", 59);
         column = schemaAttrLocal.Add("PipePltSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.PipePltSq", 60);
         column = schemaAttrLocal.Add("PipeObjectSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.PipeObjectSq", 61);
         column = schemaAttrLocal.Add("PipeObjectRevision", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.PipeObjectRevision", 62);
         // The Article group ends with ArticleSq, ArticleVersion and ArtstdSq. These are the three
         // numbers that the DesignPart aggregate mirrors at the end of this method.
         column = schemaAttrLocal.Add("ArticleKeya", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ArticleKeya", 63);
         column.Flags = ElredorColumnProperties.NotNull;
         column = schemaAttrLocal.Add("ArticleKeyb", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ArticleKeyb", 64);
         column = schemaAttrLocal.Add("ArticleSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.ArticleSq", 65);
         column = schemaAttrLocal.Add("ArticleVersion", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.ArticleVersion", 66);
         column = schemaAttrLocal.Add("ArtstdSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.ArtstdSq", 67);
         // Keyb is at offset 67 and is NotNull. Keyb01 to Keyb10 follow at 68 to 77, in the same
         // pattern as the Keya columns.
         column = schemaAttrLocal.Add("Keyb", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb", 68);
         column.Flags = ElredorColumnProperties.NotNull;
         column = schemaAttrLocal.Add("Keyb01", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb01", 69);
         column = schemaAttrLocal.Add("Keyb02", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb02", 70);
         column = schemaAttrLocal.Add("Keyb03", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb03", 71);
         column = schemaAttrLocal.Add("Keyb04", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb04", 72);
         column = schemaAttrLocal.Add("Keyb05", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb05", 73);
         column = schemaAttrLocal.Add("Keyb06", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb06", 74);
         column = schemaAttrLocal.Add("Keyb07", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb07", 75);
         column = schemaAttrLocal.Add("Keyb08", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb08", 76);
         column = schemaAttrLocal.Add("Keyb09", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb09", 77);
         column = schemaAttrLocal.Add("Keyb10", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Keyb10", 78);
         // Denom2 and Denom3 have no flags, unlike Denom1.
         column = schemaAttrLocal.Add("Denom2", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Denom2", 79);
         column = schemaAttrLocal.Add("Denom3", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Denom3", 80);
         column = schemaAttrLocal.Add("ToRemark", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ToRemark", 81);
         column = schemaAttrLocal.Add("FromRemark", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.FromRemark", 82);
         column = schemaAttrLocal.Add("Protection", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Protection", 83);
         // StdSq is a Number column set among text columns; its property returns
         // ElredorNumberAttribute.
         column = schemaAttrLocal.Add("StdSq", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.StdSq", 84);
         column = schemaAttrLocal.Add("ShortDescription", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ShortDescription", 85);
         column = schemaAttrLocal.Add("LongDescription", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LongDescription", 86);
         column = schemaAttrLocal.Add("Remark1", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Remark1", 87);
         column = schemaAttrLocal.Add("Remark2", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Remark2", 88);
         column = schemaAttrLocal.Add("LocationRemark", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LocationRemark", 89);
         // LocationX, LocationY and LocationZ are Text columns, so their properties return
         // ElredorTextAttribute, not a numeric attribute.
         column = schemaAttrLocal.Add("LocationX", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LocationX", 90);
         column = schemaAttrLocal.Add("LocationY", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LocationY", 91);
         column = schemaAttrLocal.Add("LocationZ", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.LocationZ", 92);
         // Site is the column of this view that the UserSites aggregate mirrors under the name
         // Contract.
         column = schemaAttrLocal.Add("Site", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Site", 93);
         column = schemaAttrLocal.Add("UpdateTerminalFromPart", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.UpdateTerminalFromPart", 94);
         column = schemaAttrLocal.Add("UpdateCoreFromPart", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.UpdateCoreFromPart", 95);
         column = schemaAttrLocal.Add("UpdateNozzleFromPart", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.UpdateNozzleFromPart", 96);
         // QuotationStatus and PurchaseStatus are plain Number columns, not enumerations, so no
         // EnumerationType is set on them.
         column = schemaAttrLocal.Add("QuotationStatus", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.QuotationStatus", 97);
         column = schemaAttrLocal.Add("PurchaseStatus", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.PurchaseStatus", 98);
         column = schemaAttrLocal.Add("UpdateChannelFromPart", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.UpdateChannelFromPart", 99);
         column = schemaAttrLocal.Add("ProcessDataChanged", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ProcessDataChanged", 100);
         column = schemaAttrLocal.Add("Code1", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Code1", 101);
         column = schemaAttrLocal.Add("Code2", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Code2", 102);
         column = schemaAttrLocal.Add("Code3", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Code3", 103);
         column = schemaAttrLocal.Add("Code4", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Code4", 104);
         column = schemaAttrLocal.Add("CostCenter", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.CostCenter", 105);
         // GroupId, CategoryId, Criticality, ManufacturerId and SupplierId are this view's side of
         // the single-pair mirrors for EquipmentObjectGroup, EquipmentObjCategory,
         // EquipmentCriticality, ManufacturerInfo and SupplierInfo.
         column = schemaAttrLocal.Add("GroupId", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.GroupId", 106);
         column = schemaAttrLocal.Add("CategoryId", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.CategoryId", 107);
         column = schemaAttrLocal.Add("Criticality", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Criticality", 108);
         column = schemaAttrLocal.Add("ManufacturerId", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.ManufacturerId", 109);
         column = schemaAttrLocal.Add("SupplierId", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.SupplierId", 110);
         // ManufacturedDate, PurchDate and InstallationDate are the only TimeStamp columns, and
         // the only properties that return ElredorTimeStampAttribute.
         column = schemaAttrLocal.Add("ManufacturedDate", ElredorAttributeType.TimeStamp, "PlantObject.PlantObjectBase.ManufacturedDate", 111);
         column = schemaAttrLocal.Add("PurchDate", ElredorAttributeType.TimeStamp, "PlantObject.PlantObjectBase.PurchDate", 112);
         column = schemaAttrLocal.Add("PurchPrice", ElredorAttributeType.Number, "PlantObject.PlantObjectBase.PurchPrice", 113);
         column = schemaAttrLocal.Add("InstallationDate", ElredorAttributeType.TimeStamp, "PlantObject.PlantObjectBase.InstallationDate", 114);
         column = schemaAttrLocal.Add("SerialObjectId", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.SerialObjectId", 115);
         // SerialPartNo is mirrored by both PartCatalog and PartSerialCatalog. SerialNo is
         // mirrored only by PartSerialCatalog.
         column = schemaAttrLocal.Add("SerialPartNo", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.SerialPartNo", 116);
         column = schemaAttrLocal.Add("SerialNo", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.SerialNo", 117);
         // Objevents is a read-only text column.
         column = schemaAttrLocal.Add("Objevents", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.Objevents", 118);
         column.Flags = ElredorColumnProperties.ReadOnly;
         // OperationalStatusClient is a NotNull text column at offset 118, apart from the
         // OperationalStatus enumeration.
         column = schemaAttrLocal.Add("OperationalStatusClient", ElredorAttributeType.Text, "PlantObject.PlantObjectBase.OperationalStatusClient", 119);
         column.Flags = ElredorColumnProperties.NotNull;
         // Entitystate is the last numbered column: it passes 120 and is read at attributeOffset +
         // 119. Its enumeration class is PlantObjectStateEnumerationAttribute, which its property
         // also casts to.
         column = schemaAttrLocal.Add("Entitystate", ElredorAttributeType.Enumeration, "", 120);
         column.EnumerationType = typeof(Weltador.Application.PlantDesignManagement.PlantObjectStateEnumerationAttribute);
#pragma warning disable CS0618 // Type or member is obsolete
         column = schemaAttrLocal.Add("ManufacturerInfo", ElredorAttributeType.Aggregate, "PlantObject.PlantObjectBase.ManufacturerInfo");
#pragma warning restore CS0618 // Type or member is obsolete
         // ContainedRecordMeta points at another class's Schema, so that schema is requested while
         // this one is still being filled. This is why the static field was assigned before the
         // columns were added.
         column.ContainedRecordMeta = Weltador.Application.PlantDesignManagement.ManufacturerInfoBase.Schema;
         // In each ReferenceMirrorColumns pair, the second name is a column of this view added
         // earlier in this method. Here both names are ManufacturerId.
         column.ReferenceMirrorColumns.Add("ManufacturerId", "ManufacturerId");
#pragma warning disable CS0618 // Type or member is obsolete
         column = schemaAttrLocal.Add("PartCatalog", ElredorAttributeType.Aggregate, "PlantObject.PlantObjectBase.PartCatalog");
#pragma warning restore CS0618 // Type or member is obsolete
         column.ContainedRecordMeta = Weltador.Application.PlantDesignManagement.PartCatalogBase.Schema;
         // PartCatalog pairs PartNo with this view's SerialPartNo. The names differ, so the first
         // name is not one of this view's columns.
         column.ReferenceMirrorColumns.Add("PartNo", "SerialPartNo");
#pragma warning disable CS0618 // Type or member is obsolete
         column = schemaAttrLocal.Add("EquipmentCriticality", ElredorAttributeType.Aggregate, "PlantObject.PlantObjectBase.EquipmentCriticality");
#pragma warning restore CS0618 // Type or member is obsolete
         column.ContainedRecordMeta = Weltador.Application.PlantDesignManagement.EquipmentCriticalityBase.Schema;
         // Both names are Criticality, the text column at offset 107.
         column.ReferenceMirrorColumns.Add("Criticality", "Criticality");
#pragma warning disable CS0618 // Type or member is obsolete
         column = schemaAttrLocal.Add("EquipmentObjectGroup", ElredorAttributeType.Aggregate, "PlantObject.PlantObjectBase.EquipmentObjectGroup");
#pragma warning restore CS0618 // Type or member is obsolete
         column.ContainedRecordMeta = Weltador.Application.PlantDesignManagement.EquipmentObjectGroupBase.Schema;
         // Both names are GroupId, the text column at offset 105.
         column.ReferenceMirrorColumns.Add("GroupId", "GroupId");
#pragma warning disable CS0618 // Type or member is obsolete
         // DesignPart is linked through three pairs instead of one.
         column = schemaAttrLocal.Add("DesignPart", ElredorAttributeType.Aggregate, "PlantObject.PlantObjectBase.DesignPart");
#pragma warning restore CS0618 // Type or member is obsolete
         column.ContainedRecordMeta = Weltador.Application.PlantDesignManagement.PlantDesignPartBase.Schema;
         // The three pairs use the same names on both sides and match the ArticleSq,
         // ArticleVersion and ArtstdSq columns added in the Article group.
         column.ReferenceMirrorColumns.Add("ArticleSq", "ArticleSq");
         column.ReferenceMirrorColumns.Add("ArticleVersion", "ArticleVersion");
         column.ReferenceMirrorColumns.Add("ArtstdSq", "ArtstdSq");
#pragma warning disable CS0618 // Type or member is obsolete
         column = schemaAttrLocal.Add("UserSites", ElredorAttributeType.Aggregate, "PlantObject.PlantObjectBase.UserSites");
#pragma warning restore CS0618 // Type or member is obsolete
         column.ContainedRecordMeta = Weltador.Application.PlantDesignManagement.SiteBase.Schema;
         // UserSites maps Contract to this view's Site column, the other pair besides PartNo whose
         // two names differ.
         column.ReferenceMirrorColumns.Add("Contract", "Site");
#pragma warning disable CS0618 // Type or member is obsolete
         column = schemaAttrLocal.Add("SupplierInfo", ElredorAttributeType.Aggregate, "PlantObject.PlantObjectBase.SupplierInfo");
#pragma warning restore CS0618 // Type or member is obsolete
         column.ContainedRecordMeta = Weltador.Application.PlantDesignManagement.SupplierInfoBase.Schema;
         // Both names are SupplierId, the text column at offset 109.
         column.ReferenceMirrorColumns.Add("SupplierId", "SupplierId");
#pragma warning disable CS0618 // Type or member is obsolete
         column = schemaAttrLocal.Add("EquipmentObjCategory", ElredorAttributeType.Aggregate, "PlantObject.PlantObjectBase.EquipmentObjCategory");
#pragma warning restore CS0618 // Type or member is obsolete
         column.ContainedRecordMeta = Weltador.Application.PlantDesignManagement.EquipmentObjCategoryBase.Schema;
         // Both names are CategoryId, the text column at offset 106.
         column.ReferenceMirrorColumns.Add("CategoryId", "CategoryId");
#pragma warning disable CS0618 // Type or member is obsolete
         column = schemaAttrLocal.Add("PartSerialCatalog", ElredorAttributeType.Aggregate, "PlantObject.PlantObjectBase.PartSerialCatalog");
#pragma warning restore CS0618 // Type or member is obsolete
         // PartSerialCatalog takes its layout from PlantSerialPartEquipLov. Its first pair matches
         // the one on PartCatalog; the second adds SerialNo, so it is linked by two columns.
         column.ContainedRecordMeta = Weltador.Application.PlantDesignManagement.PlantSerialPartEquipLov.Schema;
         column.ReferenceMirrorColumns.Add("PartNo", "SerialPartNo");
         column.ReferenceMirrorColumns.Add("SerialNo", "SerialNo");
      }

      #endregion

      #region Attributes
      
      //---------------------------------------------------------------------------
      //--------------------    Attributes   --------------------------------------
      //---------------------------------------------------------------------------

      public ElredorNumberAttribute PltSq
      {
         // Each property indexes the view with attributeOffset plus its own fixed position, then
         // casts the element. If the element at that position is not of the cast type, the cast
         // throws InvalidCastException. PltSq is at position 0, the first of the three primary-key
         // columns.
         get { return (ElredorNumberAttribute)this[attributeOffset]; }
      }
   
      public ElredorNumberAttribute ObjectSq
      {
         // Position 1, the second key column.
         get { return (ElredorNumberAttribute)this[attributeOffset + 1]; }
      }
   
      public ElredorTextAttribute ObjectRevision
      {
         // Position 2, the last key column and the only text one.
         get { return (ElredorTextAttribute)this[attributeOffset + 2]; }
      }
   
      public ElredorTextAttribute KeyRef
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 3]; }
      }
   
      public ElredorTextAttribute PlantName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 4]; }
      }
   
      /// <summary>
      /// Keya is at position 5, one less than the 6 it passes to Add.
      /// </summary>
      public ElredorTextAttribute Keya
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 5]; }
      }
   
      /// <summary>
      /// Keya01 to Keya10 take positions 6 to 15 in order.
      /// </summary>
      public ElredorTextAttribute Keya01
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 6]; }
      }
   
      public ElredorTextAttribute Keya02
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 7]; }
      }
   
      public ElredorTextAttribute Keya03
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 8]; }
      }
   
      public ElredorTextAttribute Keya04
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 9]; }
      }
   
      public ElredorTextAttribute Keya05
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 10]; }
      }
   
      public ElredorTextAttribute Keya06
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 11]; }
      }
   
      public ElredorTextAttribute Keya07
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 12]; }
      }
   
      public ElredorTextAttribute Keya08
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 13]; }
      }
   
      public ElredorTextAttribute Keya09
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 14]; }
      }
   
      public ElredorTextAttribute Keya10
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 15]; }
      }
   
      public ElredorTextAttribute ClassName
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 16]; }
      }
   
      public ElredorTextAttribute Denom1
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 17]; }
      }
   
      /// <summary>
      /// The cast is to the enumeration class set as EnumerationType for Objstate, not to a generic
      /// text or number attribute.
      /// </summary>
      public PlantObjectDesignStatesEnumerationAttribute Objstate
      {
         get { return (PlantObjectDesignStatesEnumerationAttribute)this[attributeOffset + 18]; }
      }
   
      public ElredorTextAttribute State
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 19]; }
      }
   
      /// <summary>
      /// Casts to SerialOperationalStatusEnumerationAttribute, the type set on this column in
      /// FillSchema.
      /// </summary>
      public SerialOperationalStatusEnumerationAttribute OperationalStatus
      {
         get { return (SerialOperationalStatusEnumerationAttribute)this[attributeOffset + 20]; }
      }
   
      /// <summary>
      /// The Function group starts at 21. Its six properties run 21 to 26 in the same order as
      /// their Add calls.
      /// </summary>
      public ElredorTextAttribute FunctionKeya
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 21]; }
      }
   
      public ElredorTextAttribute FunctionKeyb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 22]; }
      }
   
      public ElredorNumberAttribute FunctionSortOrder
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 23]; }
      }
   
      public ElredorNumberAttribute FunctionPltSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 24]; }
      }
   
      public ElredorNumberAttribute FunctionObjectSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 25]; }
      }
   
      public ElredorTextAttribute FunctionObjectRevision
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 26]; }
      }
   
      /// <summary>
      /// The Location group starts at 27.
      /// </summary>
      public ElredorTextAttribute LocationKeya
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 27]; }
      }
   
      public ElredorTextAttribute LocationKeyb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 28]; }
      }
   
      public ElredorNumberAttribute LocationSortOrder
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 29]; }
      }
   
      public ElredorNumberAttribute LocationPltSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 30]; }
      }
   
      public ElredorNumberAttribute LocationObjectSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 31]; }
      }
   
      public ElredorTextAttribute LocationObjectRevision
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 32]; }
      }
   
      /// <summary>
      /// The From group starts at 33.
      /// </summary>
      public ElredorTextAttribute FromKeya
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 33]; }
      }
   
      public ElredorTextAttribute FromKeyb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 34]; }
      }
   
      public ElredorNumberAttribute FromSortOrder
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 35]; }
      }
   
      public ElredorNumberAttribute FromPltSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 36]; }
      }
   
      public ElredorNumberAttribute FromObjectSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 37]; }
      }
   
      public ElredorTextAttribute FromObjectRevision
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 38]; }
      }
   
      /// <summary>
      /// The To group starts at 39.
      /// </summary>
      public ElredorTextAttribute ToKeya
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 39]; }
      }
   
      public ElredorTextAttribute ToKeyb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 40]; }
      }
   
      public ElredorNumberAttribute ToSortOrder
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 41]; }
      }
   
      public ElredorNumberAttribute ToPltSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 42]; }
      }
   
      public ElredorNumberAttribute ToObjectSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 43]; }
      }
   
      public ElredorTextAttribute ToObjectRevision
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 44]; }
      }
   
      /// <summary>
      /// The Process group starts at 45.
      /// </summary>
      public ElredorTextAttribute ProcessKeya
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 45]; }
      }
   
      public ElredorTextAttribute ProcessKeyb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 46]; }
      }
   
      public ElredorNumberAttribute ProcessSortOrder
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 47]; }
      }
   
      public ElredorNumberAttribute ProcessPltSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 48]; }
      }
   
      public ElredorNumberAttribute ProcessObjectSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 49]; }
      }
   
      public ElredorTextAttribute ProcessObjectRevision
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 50]; }
      }
   
      /// <summary>
      /// The Loop group starts at 51 and ends at 56.
      /// </summary>
      public ElredorTextAttribute LoopKeya
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 51]; }
      }
   
      public ElredorTextAttribute LoopKeyb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 52]; }
      }
   
      public ElredorNumberAttribute LoopSortOrder
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 53]; }
      }
   
      public ElredorNumberAttribute LoopPltSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 54]; }
      }
   
      public ElredorNumberAttribute LoopObjectSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 55]; }
      }
   
      public ElredorTextAttribute LoopObjectRevision
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 56]; }
      }
   
      /// <summary>
      /// The Pipe group has only five properties, 57 to 61, because it has no SortOrder column.
      /// </summary>
      public ElredorTextAttribute PipeKeya
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 57]; }
      }
   
      public ElredorTextAttribute PipeKeyb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 58]; }
      }
   
      public ElredorNumberAttribute PipePltSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 59]; }
      }
   
      public ElredorNumberAttribute PipeObjectSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 60]; }
      }
   
      public ElredorTextAttribute PipeObjectRevision
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 61]; }
      }
   
      /// <summary>
      /// The Article group runs 62 to 66. ArticleSq, ArticleVersion and ArtstdSq at 64 to 66 feed
      /// the DesignPart mirror.
      /// </summary>
      public ElredorTextAttribute ArticleKeya
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 62]; }
      }
   
      public ElredorTextAttribute ArticleKeyb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 63]; }
      }
   
      public ElredorNumberAttribute ArticleSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 64]; }
      }
   
      public ElredorNumberAttribute ArticleVersion
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 65]; }
      }
   
      public ElredorNumberAttribute ArtstdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 66]; }
      }
   
      /// <summary>
      /// The Keyb columns run 67 to 77.
      /// </summary>
      public ElredorTextAttribute Keyb
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 67]; }
      }
   
      public ElredorTextAttribute Keyb01
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 68]; }
      }
   
      public ElredorTextAttribute Keyb02
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 69]; }
      }
   
      public ElredorTextAttribute Keyb03
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 70]; }
      }
   
      public ElredorTextAttribute Keyb04
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 71]; }
      }
   
      public ElredorTextAttribute Keyb05
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 72]; }
      }
   
      public ElredorTextAttribute Keyb06
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 73]; }
      }
   
      public ElredorTextAttribute Keyb07
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 74]; }
      }
   
      public ElredorTextAttribute Keyb08
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 75]; }
      }
   
      public ElredorTextAttribute Keyb09
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 76]; }
      }
   
      public ElredorTextAttribute Keyb10
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 77]; }
      }
   
      /// <summary>
      /// Denom2 and Denom3 are at 78 and 79.
      /// </summary>
      public ElredorTextAttribute Denom2
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 78]; }
      }
   
      public ElredorTextAttribute Denom3
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 79]; }
      }
   
      public ElredorTextAttribute ToRemark
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 80]; }
      }
   
      public ElredorTextAttribute FromRemark
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 81]; }
      }
   
      public ElredorTextAttribute Protection
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 82]; }
      }
   
      public ElredorNumberAttribute StdSq
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 83]; }
      }
   
      public ElredorTextAttribute ShortDescription
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 84]; }
      }
   
      public ElredorTextAttribute LongDescription
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 85]; }
      }
   
      public ElredorTextAttribute Remark1
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 86]; }
      }
   
      public ElredorTextAttribute Remark2
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 87]; }
      }
   
      public ElredorTextAttribute LocationRemark
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 88]; }
      }
   
      /// <summary>
      /// The coordinate properties at 89 to 91 return text attributes because their columns were
      /// added as Text.
      /// </summary>
      public ElredorTextAttribute LocationX
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 89]; }
      }
   
      public ElredorTextAttribute LocationY
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 90]; }
      }
   
      public ElredorTextAttribute LocationZ
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 91]; }
      }
   
      /// <summary>
      /// Site is at position 92, the local side of the UserSites mirror.
      /// </summary>
      public ElredorTextAttribute Site
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 92]; }
      }
   
      public ElredorTextAttribute UpdateTerminalFromPart
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 93]; }
      }
   
      public ElredorTextAttribute UpdateCoreFromPart
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 94]; }
      }
   
      public ElredorTextAttribute UpdateNozzleFromPart
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 95]; }
      }
   
      /// <summary>
      /// QuotationStatus and PurchaseStatus at 96 and 97 return number attributes.
      /// </summary>
      public ElredorNumberAttribute QuotationStatus
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 96]; }
      }
   
      public ElredorNumberAttribute PurchaseStatus
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 97]; }
      }
   
      public ElredorTextAttribute UpdateChannelFromPart
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 98]; }
      }
   
      public ElredorTextAttribute ProcessDataChanged
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 99]; }
      }
   
      public ElredorTextAttribute Code1
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 100]; }
      }
   
      public ElredorTextAttribute Code2
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 101]; }
      }
   
      public ElredorTextAttribute Code3
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 102]; }
      }
   
      public ElredorTextAttribute Code4
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 103]; }
      }
   
      public ElredorTextAttribute CostCenter
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 104]; }
      }
   
      /// <summary>
      /// GroupId at 105 through SupplierId at 109 are the local names used by five of the aggregate
      /// mirrors.
      /// </summary>
      public ElredorTextAttribute GroupId
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 105]; }
      }
   
      public ElredorTextAttribute CategoryId
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 106]; }
      }
   
      public ElredorTextAttribute Criticality
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 107]; }
      }
   
      public ElredorTextAttribute ManufacturerId
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 108]; }
      }
   
      public ElredorTextAttribute SupplierId
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 109]; }
      }
   
      /// <summary>
      /// The TimeStamp properties are at 110, 111 and 113; PurchPrice at 112 is a Number.
      /// </summary>
      public ElredorTimeStampAttribute ManufacturedDate
      {
         get { return (ElredorTimeStampAttribute)this[attributeOffset + 110]; }
      }
   
      public ElredorTimeStampAttribute PurchDate
      {
         get { return (ElredorTimeStampAttribute)this[attributeOffset + 111]; }
      }
   
      public ElredorNumberAttribute PurchPrice
      {
         get { return (ElredorNumberAttribute)this[attributeOffset + 112]; }
      }
   
      public ElredorTimeStampAttribute InstallationDate
      {
         get { return (ElredorTimeStampAttribute)this[attributeOffset + 113]; }
      }
   
      public ElredorTextAttribute SerialObjectId
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 114]; }
      }
   
      /// <summary>
      /// SerialPartNo at 115 and SerialNo at 116 are the local columns mirrored by the two catalog
      /// aggregates.
      /// </summary>
      public ElredorTextAttribute SerialPartNo
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 115]; }
      }
   
      public ElredorTextAttribute SerialNo
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 116]; }
      }
   
      public ElredorTextAttribute Objevents
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 117]; }
      }
   
      public ElredorTextAttribute OperationalStatusClient
      {
         get { return (ElredorTextAttribute)this[attributeOffset + 118]; }
      }
   
      /// <summary>
      /// Entitystate at 119 is the last numbered column. Every property after it is an aggregate.
      /// </summary>
      public PlantObjectStateEnumerationAttribute Entitystate
      {
         get { return (PlantObjectStateEnumerationAttribute)this[attributeOffset + 119]; }
      }
   
      /// <summary>
      /// Aggregate properties cast to the AggregateAttribute type nested in the class whose Schema
      /// was set as ContainedRecordMeta. ManufacturerInfo is at 120.
      /// </summary>
      public ManufacturerInfoBase.AggregateAttribute ManufacturerInfo
      {
         get { return (ManufacturerInfoBase.AggregateAttribute)this[attributeOffset + 120]; }
      }
   
      public PartCatalogBase.AggregateAttribute PartCatalog
      {
         get { return (PartCatalogBase.AggregateAttribute)this[attributeOffset + 121]; }
      }
   
      /// <summary>
      /// The fully qualified name refers to the same EquipmentCriticalityBase.AggregateAttribute
      /// that the getter casts to, at position 122.
      /// </summary>
      public Weltador.Application.PlantDesignManagement.EquipmentCriticalityBase.AggregateAttribute EquipmentCriticality
      {
         get { return (EquipmentCriticalityBase.AggregateAttribute)this[attributeOffset + 122]; }
      }
   
      public Weltador.Application.PlantDesignManagement.EquipmentObjectGroupBase.AggregateAttribute EquipmentObjectGroup
      {
         get { return (EquipmentObjectGroupBase.AggregateAttribute)this[attributeOffset + 123]; }
      }
   
      /// <summary>
      /// DesignPart at 124 is the aggregate linked by three mirrored pairs.
      /// </summary>
      public PlantDesignPartBase.AggregateAttribute DesignPart
      {
         get { return (PlantDesignPartBase.AggregateAttribute)this[attributeOffset + 124]; }
      }
   
      public SiteBase.AggregateAttribute UserSites
      {
         get { return (SiteBase.AggregateAttribute)this[attributeOffset + 125]; }
      }
   
      public SupplierInfoBase.AggregateAttribute SupplierInfo
      {
         get { return (SupplierInfoBase.AggregateAttribute)this[attributeOffset + 126]; }
      }
   
      public Weltador.Application.PlantDesignManagement.EquipmentObjCategoryBase.AggregateAttribute EquipmentObjCategory
      {
         get { return (EquipmentObjCategoryBase.AggregateAttribute)this[attributeOffset + 127]; }
      }
   
      /// <summary>
      /// Position 128 is the last one, so this view has 129 columns of its own, numbered 0 to 128
      /// from attributeOffset.
      /// </summary>
      public PlantSerialPartEquipLov.AggregateAttribute PartSerialCatalog
      {
         get { return (PlantSerialPartEquipLov.AggregateAttribute)this[attributeOffset + 128]; }
      }
      #endregion

      #region Attribute types
      
      //---------------------------------------------------------------------------
      //-----------------------    Attribute types   ------------------------------
      //---------------------------------------------------------------------------
      public class AggregateAttribute : ElredorAggregateAttribute
      {
         /// <summary>
         /// Wraps one column whose value is a whole PlantObjectBase. It is the type registered as
         /// AggregateAttributeType in FillSchema.
         /// </summary>
         public AggregateAttribute(ElredorDataColumn column) : base(column)
         {
         }
   
         /// <summary>
         /// new hides the base Aggregate member, so code holding this type gets a PlantObjectBase
         /// without casting.
         /// </summary>
         new public PlantObjectBase Aggregate
         {
            // A null value passes through the cast as null; a value of another type throws
            // InvalidCastException.
            get { return (PlantObjectBase)GetValue(); }
            // Stores the value through the base SetValue with no check of its own.
            set { SetValue(value); }
         }
      }
      
      /// <summary>
      /// Wraps one column whose value is a PlantObjectBaseTable. It is the type registered as
      /// ArrayAttributeType in FillSchema.
      /// </summary>
      public class ArrayAttribute : ElredorArrayAttribute
      {
         /// <summary>
         /// Only passes the column to the base; all storage is in ElredorArrayAttribute.
         /// </summary>
         public ArrayAttribute(ElredorDataColumn column) : base(column)
         {
         }
   
         /// <summary>
         /// Read-only: there is no setter, so the table can be replaced only through the base
         /// class.
         /// </summary>
         new public PlantObjectBaseTable Table
         {
            // Casts the stored value to PlantObjectBaseTable, the TableType set in FillSchema. A
            // value of another type throws InvalidCastException.
            get { return (PlantObjectBaseTable)GetValue(); }
         }
      }
      #endregion
   }
}
