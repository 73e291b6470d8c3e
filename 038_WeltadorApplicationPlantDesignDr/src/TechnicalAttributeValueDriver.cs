/*
 * Converts the values of one technical specification between its Elredor alphanumeric and numeric
 * spec tables and TechnicalAttributeValue business object instances, and holds helpers for
 * building, finding and saving single spec records. Serialize flattens both tables into one
 * collection and marks each instance with a Type. Deserialize reads that Type back, builds two
 * fresh tables and puts them on the specification. ExistTechAttrAlphaValue and
 * ExistTechAttrNumericValue look up a stored record by spec number, technical class and attribute.
 * SaveTechAttrAlphaValue and SaveTechAttrNumericValue insert when found is false; otherwise they
 * modify through a view built from the record's ObjId and ObjVersion.
 */
using System;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.AccessProvider.PLSQL;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.CommonControls.Log;

namespace Weltador.Application.PlantDesign.Driver
{
   /// <summary>
   /// This class handles the data access for the Technical Attribute Value
   /// </summary>
   /// <remarks>
   /// Tables - PLANT_TECHNICAL_SPEC_ALPHANUM && PLANT_TECHNICAL_SPEC_NUMERIC
   /// </remarks>
   public class TechnicalAttributeValueDriver : DriverBase
   {
      #region --- Constructors ---

      private TechnicalAttributeDefinitionDriver techAttrDefDriver;
      public TechnicalAttributeValueDriver( ElredorConnection Connection )
         : base( Connection )
      {

      }

      #endregion

      #region --- Public methods ---

      #region -- Serialize and Deserialize methods --
      /// <summary>
      /// Returns alphanumeric, numeric and memo technical attribute values for a given technical object specification
      /// </summary>
      /// <param name="businessObjectManager">Instance of BusinessObjectManager</param>
      /// <param name="plantObjectTechnicalSpecification"> object specification as an input.</param>
      /// <returns></returns>

      internal BusinessObjectInstanceCollection Serialize( BusinessObjectManager businessObjectManager, TechnicalObjectSpecification plantObjectTechnicalSpecification )
      {
         // Alphanumeric and numeric rows both map to the TechnicalAttributeValue business
         // object; only the Type property tells them apart.
         AIBusinessObject aiBusObjTechSpec = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.TechnicalAttributeValue];

         // One collection receives both kinds of row, so the Type property set below is the only
         // thing Deserialize can use to split them apart again.
         BusinessObjectInstanceCollection instanceCollection = new BusinessObjectInstanceCollection();

         PlantTechnicalSpecAlphanumTable plantTechnicalSpecAlphanumTab = (PlantTechnicalSpecAlphanumTable)plantObjectTechnicalSpecification.SpecAlphanums.GetValue();
         PlantTechnicalSpecNumericTable plantTechnicalSpecNumericTab = (PlantTechnicalSpecNumericTable)plantObjectTechnicalSpecification.SpecNumerics.GetValue();

         techAttrDefDriver = new TechnicalAttributeDefinitionDriver( this.ElredorConnection );

         BusinessObjectInstance boInstance;
         // Alphanumeric rows are added before numeric ones, so the collection holds all
         // alphanumeric instances first; for example, 2 alphanumeric and 3 numeric rows give
         // indexes 0–1 alphanumeric and 2–4 numeric.
         foreach( PlantTechnicalSpecAlphanum planTechSpecAlpha in plantTechnicalSpecAlphanumTab.Rows )
         {
            boInstance = new BusinessObjectInstance( aiBusObjTechSpec );

            // Type is assigned after this initialization, so the Type value set below is the last
            // one written to the instance.
            InitializeColumnProperties( boInstance, planTechSpecAlpha );

            //... This to handle system defined master value
            boInstance.Properties["Type"].Value = ALPHANUMERIC;

            // Unlike TechnicalAttributeValueDefinitionDriver.Serialize, no Tag is set here, so the
            // instance keeps no reference back to its source row.
            instanceCollection.Add( boInstance );
         }

         foreach( PlantTechnicalSpecNumeric planTechSpecNum in plantTechnicalSpecNumericTab.Rows )
         {
            boInstance = new BusinessObjectInstance( aiBusObjTechSpec );

            InitializeColumnProperties( boInstance, planTechSpecNum );

            //...This to handle system defined master value
            boInstance.Properties["Type"].Value = NUMERIC;

            instanceCollection.Add( boInstance );
         }

         return instanceCollection;

      }

      /// <summary>
      /// Returns updated object.
      /// </summary>
      /// <param name="businessObjectManager">Instance of BusinessObjectManager</param>
      /// <param name="plantObjTechSpec">ObjectTechnicalSpecification</param>
      /// <param name="techSpecInstance">BusinessObjectInstance of type TechnicalAttributeValue</param>
      /// <returns>TechnicalObjectSpecification</returns>
      internal TechnicalObjectSpecification Deserialize( BusinessObjectManager businessObjectManager, TechnicalObjectSpecification plantObjTechSpec, BusinessObjectInstance techSpecInstance )
      {
         //...Get all instances under TechnicalAttributeValues bo
         BusinessObjectInstanceCollection techAttrValueInstances = (BusinessObjectInstanceCollection)techSpecInstance.Properties["TechnicalAttributeValues"].Value;

         // Fresh empty tables are built rather than edited in place, so any row of the
         // specification that is missing from the incoming collection is gone once the tables are
         // replaced below.
         PlantTechnicalSpecAlphanumTable plantTechnicalSpecAlphanumTab = new PlantTechnicalSpecAlphanumTable();
         PlantTechnicalSpecNumericTable plantTechnicalSpecNumericTab = new PlantTechnicalSpecNumericTable();

         PlantTechnicalSpecAlphanum planTechSpecAlpha;
         PlantTechnicalSpecNumeric planTechSpecNum;
         BusinessObjectInstance techAttrInstance;
         string bValue = "";

         // A null or empty child collection returns the specification untouched, so its existing
         // alphanumeric and numeric tables are kept rather than cleared.
         if( techAttrValueInstances == null || techAttrValueInstances.Count.Equals(0) )
         {
            return plantObjTechSpec;
         }

         for( int i = 0; i < techAttrValueInstances.Count; i++ )
         {
            techAttrInstance = techAttrValueInstances[i];
            // An instance with no Type is skipped and ends up in neither table.
            if(techAttrInstance.Properties["Type"].Value == null)
            {
               continue;
            }
            bValue = techAttrInstance.Properties["Type"].Value.ToString(); //Instance type 
            // Only an exact NUMERIC match goes to the numeric table. Any other non-null Type,
            // including an empty string, falls to the alphanumeric branch.
            if( !bValue.Equals( "" ) && bValue.Equals( NUMERIC ) )
            {
               //....Numeric
               planTechSpecNum = new PlantTechnicalSpecNumeric();
               // Attribute is set explicitly from the instance before InitializeEntity runs. The
               // instance's Attribute value must be non-null, because ToString is called on it.
               planTechSpecNum.Attribute.SetValue(techAttrInstance.Properties["Attribute"].Value.ToString());
               InitializeEntity(planTechSpecNum, techAttrInstance);
               plantTechnicalSpecNumericTab.Add(planTechSpecNum);
            }
            else
            {
               //... Alphanumeric       
               planTechSpecAlpha = new PlantTechnicalSpecAlphanum();
               // Same precondition as the numeric branch: a null Attribute value would throw on
               // ToString.
               planTechSpecAlpha.Attribute.SetValue(techAttrInstance.Properties["Attribute"].Value.ToString());
               InitializeEntity(planTechSpecAlpha, techAttrInstance);
               plantTechnicalSpecAlphanumTab.Add(planTechSpecAlpha);
            }
         }
         // Both fields are replaced together. After a non-empty deserialize, the specification
         // holds exactly the rows built in the loop, split by Type.
         plantObjTechSpec.SpecAlphanums.SetValue(plantTechnicalSpecAlphanumTab);
         plantObjTechSpec.SpecNumerics.SetValue(plantTechnicalSpecNumericTab);

         return plantObjTechSpec;
      }

      /// <summary>
      /// This method fills the Numeric Technical Specifications
      /// </summary>
      /// <param name="techSpecNo"></param>
      /// <param name="techClass"></param>
      /// <param name="attr"></param>
      /// <returns>TechnicalSpecNumeric</returns>
      internal TechnicalSpecNumeric PrepairNewNumericAttribute( double techSpecNo, string techClass, string attr )
      {
         // Only spec number, technical class and attribute are set. These are the same three
         // fields ExistTechAttrNumericValue filters on, and the caller fills the value fields.
         TechnicalSpecNumeric newNumAttr = new TechnicalSpecNumeric();

         newNumAttr.TechnicalSpecNo.SetValue( techSpecNo );
         newNumAttr.TechnicalClass.SetValue( techClass );
         newNumAttr.Attribute.SetValue( attr );
         return newNumAttr;
      }

      /// <summary>
      /// Fills the Alphanumeric Specifications
      /// </summary>
      /// <param name="techSpecNo"></param>
      /// <param name="techClass"></param>
      /// <param name="attr"></param>
      /// <returns>TechnicalSpecAlphanum</returns>
      internal TechnicalSpecAlphanum PrepairNewAlphaAttribute( double techSpecNo, string techClass, string attr )
      {
         // Mirrors PrepairNewNumericAttribute for the alphanumeric record. The three fields set
         // match the filter in ExistTechAttrAlphaValue.
         TechnicalSpecAlphanum newAlphaAttr = new TechnicalSpecAlphanum();

         newAlphaAttr.TechnicalSpecNo.SetValue( techSpecNo );
         newAlphaAttr.TechnicalClass.SetValue( techClass );
         newAlphaAttr.Attribute.SetValue( attr );
         return newAlphaAttr;
      }

      /// <summary>
      /// This is to set IsImported true.
      /// </summary>
      /// <param name="technicalSpecInstance"></param>
      internal void SetIsImported( BusinessObjectInstance technicalSpecInstance )
      {
         //...Get all instances under TechnicalAttributeValues
         BusinessObjectInstanceCollection techAttrValueInstances = (BusinessObjectInstanceCollection)technicalSpecInstance.Properties["TechnicalAttributeValues"].Value;

         // The TechnicalAttributeValues property must hold a collection, since a null value makes
         // this foreach throw. Every child is marked imported, whatever its Type.
         foreach(BusinessObjectInstance instnace in techAttrValueInstances)
         {
            instnace.ImportState = AIBusinessObjectImportState.IMPORTED;
         }
      }

      /// <summary>
      /// this method returns the total count of TechnicalSpecAlPhanum and TechnicalSpecNumerics
      /// </summary>
      /// <param name="plantObjectTechnicalSpecificationTable"></param>
      /// <returns></returns>
      internal long Count( TechnicalObjectSpecificationTable plantObjectTechnicalSpecificationTable )
      {
         long iCount = 0;

         // A null table gives a count of zero instead of throwing.
         if( plantObjectTechnicalSpecificationTable == null )
         {
            return iCount;
         }
         foreach( TechnicalObjectSpecification plantObjectTechnicalSpecification in plantObjectTechnicalSpecificationTable.Rows )
         {
            // Each specification adds its alphanumeric row count plus its numeric row count. For
            // example, specifications with 3+1 and 0+2 rows give 4 + 2 = 6.
            iCount = iCount + ((TechnicalSpecAlphanumTable)plantObjectTechnicalSpecification.SpecAlphanums.GetValue()).Count + ((TechnicalSpecNumericTable)plantObjectTechnicalSpecification.SpecNumerics.GetValue()).Count;
         }
         return iCount;
      }

      #endregion

      #endregion

      #region --- Private methods ---

      #region -- Serialize and Deserialize methods --

      /// <summary>
      /// To initialize the BusinessObjectInstance<br></br>
      /// Incase there is no mapping columns defined in both Alphanumeric and Numeric files
      /// </summary>
      /// <param name="table">elredor data table</param>
      /// <param name="instance">instance to be initialized</param>
      /// <param name="attributeName">attribute to look for</param>
      private void DeserializeTable( ElredorDataTable table, BusinessObjectInstance instance, string attributeName )
      {
         ElredorDataRow row = null;

         // The scan stops at the first row whose ATTRIBUTE text equals attributeName. row stays
         // null only when the table has no rows.
         for( int i = 0; i < table.Count; i++ )
         {
            row = table.Rows[i];
            if( ((ElredorTextAttribute)row["ATTRIBUTE"]).GetValue().Equals( attributeName ) )
            {
               break;
            }
         }

         // A non-null row has its column values applied to the instance through
         // InitializeDataRowColumnProperties.
         if( row != null )
         {
            InitializeDataRowColumnProperties( row, instance );
         }
      }
      #endregion

      #region -- Save TechAttrValue methods --
      /// <summary>
      /// Creates the new modified alphanumeric record
      /// </summary>
      /// <param name="saveRec"></param>
      /// <returns></returns>
      private NewRecObjectView GetModifyAlphanumRec( TechnicalSpecAlphanum saveRec )
      {
         // The view identifies the stored record by the ObjId and ObjVersion copied from saveRec,
         // so saveRec must carry the values of the record already in the database.
         NewRecObjectView modifyRec = new NewRecObjectView();

         modifyRec.ObjId_.SetValue( saveRec.ObjId.GetValue() );
         modifyRec.ObjVersion_.SetValue( saveRec.ObjVersion.GetValue() );
         ElredorAttributeString attributes = new ElredorAttributeString();
         // GetValue(0d) sends 0 when AttribNumber has no value, so an unset attribute number is
         // written as 0 rather than left out.
         attributes.Add( "ATTRIB_NUMBER", saveRec.AttribNumber.GetValue( 0d ) );
         // The changed columns travel as one attribute string built by ElredorAttributeString and
         // stored in Attr_.
         attributes.Add( "VALUE_TEXT", saveRec.ValueText.GetValue() );
         attributes.Add( "INFO", saveRec.Info.GetValue() );
         modifyRec.Attr_.SetValue( attributes.ToString() );
         modifyRec.Action_.SetValue( "DO" );

         return modifyRec;
      }
      /// <summary>
      /// Creates the new modified numeric record
      /// </summary>
      /// <param name="saveRec"></param>
      /// <returns></returns>
      private NewRecObjectView GetModifyNumericRec( TechnicalSpecNumeric saveRec )
      {
         // Same pattern as GetModifyAlphanumRec, but it carries the numeric value, limit and
         // alternate unit columns instead of VALUE_TEXT.
         NewRecObjectView modifyRec = new NewRecObjectView();

         modifyRec.ObjId_.SetValue( saveRec.ObjId.GetValue() );
         modifyRec.ObjVersion_.SetValue( saveRec.ObjVersion.GetValue() );
         ElredorAttributeString attributes = new ElredorAttributeString();
         attributes.Add( "ATTRIB_NUMBER", saveRec.AttribNumber.GetValue( 0d ) );
         // Each numeric column uses GetValue(0d), so any unset value, alternate value or limit is
         // written as 0.
         attributes.Add( "VALUE_NO", saveRec.ValueNo.GetValue( 0d ) );
         attributes.Add( "ALT_VALUE_NO", saveRec.AltValueNo.GetValue( 0d ) );
         attributes.Add( "LOWER_LIMIT", saveRec.LowerLimit.GetValue( 0d ) );
         attributes.Add( "UPPER_LIMIT", saveRec.UpperLimit.GetValue( 0d ) );
         attributes.Add( "ALT_UNIT", saveRec.AltUnit.GetValue() );
         attributes.Add( "INFO", saveRec.Info.GetValue() );
         modifyRec.Attr_.SetValue( attributes.ToString() );
         modifyRec.Action_.SetValue( "DO" );

         return modifyRec;
      }
      /// <summary>
      /// This method returns the TechnicalSpecAlphanum if exists<br></br>
      /// null otherwise
      /// </summary>
      /// <param name="plantObjectTechnicalSpecificationManagement"></param>
      /// <param name="techSpecNo"></param>
      /// <param name="techClass"></param>
      /// <param name="attr"></param>
      /// <returns></returns>
      private TechnicalSpecAlphanum ExistTechAttrAlphaValue( IPlantObjectTechnicalSpecificationManagement plantObjectTechnicalSpecificationManagement, double techSpecNo, string techClass, string attr )
      {
         // The filter sets only spec number, technical class and attribute, so the query matches
         // on those three fields.
         TechnicalSpecAlphanum filter = new TechnicalSpecAlphanum();

         filter.TechnicalSpecNo.SetValue( techSpecNo );
         filter.TechnicalClass.SetValue( techClass );
         filter.Attribute.SetValue( attr );
         TechnicalSpecAlphanumTable ResultTable = plantObjectTechnicalSpecificationManagement.QueryTechnicalSpecAlphanum( filter, new ElredorQueryOptions( -1, -1 ) );
         // When several rows match, only the first row returned is used. An empty result gives
         // null.
         if( ResultTable.Count > 0 )
         {
            return ResultTable[0];
         }
         return null;
      }
      /// <summary>
      /// This method returns the TechnicalSpecNumeric if exists<br></br>
      /// null otherwise
      /// </summary>
      /// <param name="plantObjectTechnicalSpecificationManagement"></param>
      /// <param name="techSpecNo"></param>
      /// <param name="techClass"></param>
      /// <param name="attr"></param>
      /// <returns></returns>
      private TechnicalSpecNumeric ExistTechAttrNumericValue( IPlantObjectTechnicalSpecificationManagement plantObjectTechnicalSpecificationManagement, double techSpecNo, string techClass, string attr )
      {
         // Numeric counterpart of ExistTechAttrAlphaValue, using the same three filter fields.
         TechnicalSpecNumeric filter = new TechnicalSpecNumeric();

         filter.TechnicalSpecNo.SetValue( techSpecNo );
         filter.TechnicalClass.SetValue( techClass );
         filter.Attribute.SetValue( attr );
         TechnicalSpecNumericTable ResultTable = plantObjectTechnicalSpecificationManagement.QueryTechnicalSpecNumeric( filter, new ElredorQueryOptions( -1, -1 ) );
         // The first matching row is returned, and null means no stored numeric value exists for
         // this key.
         if( ResultTable.Count > 0 )
         {
            return ResultTable[0];
         }
         return null;
      }
      /// <summary>
      /// This method saves the TechnicalSpecAlphanum record into db
      /// </summary>
      /// <param name="plantObjectTechnicalSpecificationManagement"></param>
      /// <param name="saveRec"></param>
      /// <param name="found"></param>
      /// <returns></returns>
      private bool SaveTechAttrAlphaValue( IPlantObjectTechnicalSpecificationManagement plantObjectTechnicalSpecificationManagement, TechnicalSpecAlphanum saveRec, bool found )
      {
         try
         {
            // With found false, the record is inserted as a new row through
            // SaveTechnicalSpecAlphanum.
            if( found == false )
            {
               plantObjectTechnicalSpecificationManagement.SaveTechnicalSpecAlphanum( ref saveRec );
            }
            else
            {
               // With found true, the record is modified rather than inserted, using the ObjId and
               // ObjVersion that saveRec must already hold.
               NewRecObjectView modifyRec = GetModifyAlphanumRec( saveRec );
               plantObjectTechnicalSpecificationManagement.ModifyTechnicalSpecAlphanum( ref modifyRec );
            }
         }
         catch( Exception e )
         {
            // Any exception from the save or modify is logged to file under the Serialization flow
            // and turned into false. Callers see the failure only through the return value.
            LogManager.Instance().LogError( LogFlow.Serialization, LogType.File, e );
            return false;
         }
         return true;
      }

      /// <summary>
      /// This method saves the TechnicalSpecNumeric record into db
      /// </summary>
      /// <param name="plantObjectTechnicalSpecificationManagement"></param>
      /// <param name="saveRec"></param>
      /// <param name="found"></param>
      /// <returns></returns>
      private bool SaveTechAttrNumericValue( IPlantObjectTechnicalSpecificationManagement plantObjectTechnicalSpecificationManagement, TechnicalSpecNumeric saveRec, bool found )
      {
         try
         {
            // As in SaveTechAttrAlphaValue, found false inserts and found true modifies through a
            // view built from saveRec.
            if( found == false )
            {
               plantObjectTechnicalSpecificationManagement.SaveTechnicalSpecNumeric( ref saveRec );
            }
            else
            {
               NewRecObjectView modifyRec = GetModifyNumericRec( saveRec );
               plantObjectTechnicalSpecificationManagement.ModifyTechnicalSpecNumeric( ref modifyRec );
            }
         }
         catch( Exception e )
         {
            // Failures are logged and reported as false instead of being rethrown.
            LogManager.Instance().LogError( LogFlow.Serialization, LogType.File, e );
            return false;
         }

         return true;
      }
      #endregion

      #endregion
   }
}
