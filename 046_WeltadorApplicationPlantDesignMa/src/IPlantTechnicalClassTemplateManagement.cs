/*
 * Declares the contract for technical class templates and their attribute records: template get,
 * populate, prepare, save and import, saves for alphanumeric, numeric and text attribute values,
 * and modify and prepare calls that work on a basic-data view record. Queries for templates and
 * attribute texts each come as a returning and a destination-filling overload.
 */
using Weltador.Elredor.Data;
using Weltador.Application.PlantDesignManagement;

namespace Weltador.Application.PlantDesignManagement
{
   public interface IPlantTechnicalClassTemplateManagement
   {
      PlantTechnicalClassTemplates GetTechnicalTemplates( PlantTechnicalClassTemplates plantTechnicalClassTemplates );

      /// <summary>
      /// Unlike the other imports declared here, this one also takes an array of attribute type
      /// strings, passed by value.
      /// </summary>
      void ImportTechnicalClassTemplates( ref PlantTechnicalClassTemplatesTable techTemplates, 
                                          ref LogTable logs, 
                                          string[] attribType );

      void ModifyTechnicalAttribAlphaNum( ref NewRecBasicDataView modifyRec );

      void ModifyTechnicalAttribNumeric( ref NewRecBasicDataView modifyRec );

      PlantTechnicalClassTemplates PopulateTechnicalTemplates( PlantTechnicalClassTemplates plantTechnicalClassTemplates );

      /// <summary>
      /// The only prepare call here that returns a value, a string, besides working on the record
      /// passed by ref.
      /// </summary>
      string PrepareTechnicalAttribNumeric( ref NewRecBasicDataView prepareRec );

      void PrepareTechnicalTemplates( ref PlantTechnicalClassTemplates plantTechnicalClassTemplates );

      TechnicalAttribTextTable QueryTechnicalAttribText( TechnicalAttribText condition, ElredorQueryOptions options );

      void QueryTechnicalAttribText( TechnicalAttribText condition, ElredorQueryOptions options, TechnicalAttribTextTable destination );

      PlantTechnicalClassTemplatesTable QueryTechnicalTemplates( PlantTechnicalClassTemplates condition, ElredorQueryOptions options );

      void QueryTechnicalTemplates( PlantTechnicalClassTemplates condition, ElredorQueryOptions options, PlantTechnicalClassTemplatesTable destination );

      void SaveTechnicalAttribAlphaNum( ref TechnicalAttribAlphanum technicalAttribAlphaNum );

      void SaveTechnicalAttribNumeric( ref TechnicalAttribNumeric technicalAttribNumeric );

      void SaveTechnicalAttributeValueDefinition( ref TechnicalAttribText technicalAttributeValueDefinition );

      void SaveTechnicalTemplates( ref PlantTechnicalClassTemplates plantTechnicalClassTemplates );
   }
}
