using System;
using Weltador.Application.PlantDesignManagement;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Elredor.AccessProvider;
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.CommonControls.Log;

namespace Weltador.Application.PlantDesign.Driver
{
   /// <summary>
   /// This class handles the data access for the Alphanumeric Attribute
   /// </summary>
   /// <remarks>
   /// Table - PLANT_TECHNICAL_CLASS_TEMPLATES
   /// </remarks>
   public class TechnicalAttributeValueDefinitionDriver : DriverBase
   {
      #region --- Constructors ---

      ServerInterface serverInterface;
      private IPlantTechnicalAttributeDefinitionManagement plantTechnicalAttributeValueDefinitionManagement;
      public TechnicalAttributeValueDefinitionDriver( ElredorConnection Connection )
         : base( Connection )
      {
         serverInterface = new ServerInterface( ActivityContext );
      }

      #endregion

      #region --- Public methods ---

      #region -- Serialize methods --

      /// <summary>
      /// Gets the values from TechnicalClassTemplates to  AIModel
      /// </summary>
      /// <param name="businessObjectManager">Instance of BusinessObjectManager</param>
      /// <param name="plantTechnicalClassTemplate">Instance of Plant Technical Alphanumeric Attributes</param>
      /// <returns> BusinessObjectInstanceCollection </returns>
      internal BusinessObjectInstanceCollection Serialize(BusinessObjectManager businessObjectManager, PlantTechnicalClassTemplates plantTechnicalClassTemplate)
      {
         // Every row becomes an instance of the TechnicalAttributeValueDefinition business object,
         // whatever the source row's own type.
         AIBusinessObject aiBoAttributeValue = businessObjectManager.Schema.BusinessObjects[AIBusinessObjectType.TechnicalAttributeValueDefinition];

         BusinessObjectInstanceCollection objCollection = new BusinessObjectInstanceCollection();
         PlantTechnicalAttributeValueDefinitionTable plantTechnicalAlphaNumTab = (PlantTechnicalAttributeValueDefinitionTable)plantTechnicalClassTemplate.TechnicalAttribTexts.GetValue();

         BusinessObjectInstance boInstance;
         foreach (PlantTechnicalAttributeValueDefinition planTechAlphaNum in plantTechnicalAlphaNumTab.Rows)
         {
            boInstance = new BusinessObjectInstance( aiBoAttributeValue );
            
            InitializeColumnProperties( boInstance, planTechAlphaNum );

            // The attribute is stored as the GUID of the matching TechnicalAttributeDefinition
            // instance, so definitions must already be serialized into the manager before this
            // runs.
            boInstance.Properties["Attribute"].Value = businessObjectManager.FindGUIDForObject( AIBusinessObjectType.TechnicalAttributeDefinition, "Attribute", planTechAlphaNum.Attribute.GetValue(), null );
            //... Link the BO with the ELREDOR table object
            boInstance.Tag = planTechAlphaNum;
            // Rows are added in table order; an empty table yields an empty collection, not null.
            objCollection.Add( boInstance );
         }
         return objCollection;
      }

      #endregion

      #region Count

      /// <summary>
      /// Count objects in the PLANT_TECHNICAL_ATTRIB_TEXT table
      /// </summary>
      /// <returns> The object count</returns>
      internal long Count()
      {
         // Counts TECHNICAL_ATTRIB_TEXT with no condition, so every row in the table is included.
         return CountExecute( "TECHNICAL_ATTRIB_TEXT", null );
      }

      /// <summary>
      /// Count objects in the PLANT_TECHNICAL_ATTRIB_TEXT table
      /// </summary>
      /// <param name="condition">Condition for count</param>
      /// <returns>The object count</returns>
      internal long Count( string condition )
      {
         // The condition is handed to CountExecute as given.
         return CountExecute( "TECHNICAL_ATTRIB_TEXT", condition );
      }

      #endregion

      #endregion
   }
}
