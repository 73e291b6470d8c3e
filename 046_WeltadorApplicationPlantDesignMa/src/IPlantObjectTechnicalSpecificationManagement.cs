/*
 * Declares the contract for technical object specifications and their alphanumeric and numeric
 * value records: per-type queries, saves, modifications and bulk imports, plus a name lookup keyed
 * by a standard and a class name. Each query comes in two overloads, one returning a new table and
 * one writing rows into a destination the caller already owns.
 */
using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesignManagement
{
   public interface IPlantObjectTechnicalSpecificationManagement
   {
      /// <summary>
      /// Both inputs are ref, so an implementation may rewrite the caller's stdSq and className as
      /// well as return a string.
      /// </summary>
      string GetLuName( ref string stdSq, ref string className );

      TechnicalObjectSpecification GetTechnicalObjectSpecification( TechnicalObjectSpecification technicalObjectSpecification );

      /// <summary>
      /// Each import takes its rows and the log table by ref, so either caller variable may refer
      /// to a different table after the call; read both afterwards, not earlier copies.
      /// </summary>
      void ImportObjectTechnicalSpecs( ref TechnicalObjectSpecificationTable techSpecs, 
                                       ref LogTable logs );

      void ImportTechAttrAlphaVal( ref PlantTechnicalSpecAlphanumTable techSpecAlphanums, 
                                   ref LogTable logs );

      void ImportTechAttrNumVal( ref PlantTechnicalSpecNumericTable techSpecNumerics, 
                                 ref LogTable logs );

      void ModifyTechnicalSpecAlphanum( ref NewRecObjectView modifyRec );

      void ModifyTechnicalSpecNumeric( ref NewRecObjectView modifyRec );

      TechnicalObjectSpecification PopulateTechnicalObjectSpecification( TechnicalObjectSpecification technicalObjectSpecification );

      void PrepareTechnicalObjectSpecification( ref TechnicalObjectSpecification technicalObjectSpecification );

      TechnicalObjectSpecificationTable QueryTechnicalObjectSpecification( TechnicalObjectSpecification condition, ElredorQueryOptions options );

      void QueryTechnicalObjectSpecification( TechnicalObjectSpecification condition, ElredorQueryOptions options, TechnicalObjectSpecificationTable destination );

      TechnicalSpecAlphanumTable QueryTechnicalSpecAlphanum( TechnicalSpecAlphanum condition, ElredorQueryOptions options );

      void QueryTechnicalSpecAlphanum( TechnicalSpecAlphanum condition, ElredorQueryOptions options, TechnicalSpecAlphanumTable destination );

      TechnicalSpecNumericTable QueryTechnicalSpecNumeric( TechnicalSpecNumeric condition, ElredorQueryOptions options );

      void QueryTechnicalSpecNumeric( TechnicalSpecNumeric condition, ElredorQueryOptions options, TechnicalSpecNumericTable destination );

      void SaveTechnicalObjectSpecification( ref TechnicalObjectSpecification technicalObjectSpecification );

      void SaveTechnicalSpecAlphanum( ref TechnicalSpecAlphanum technicalSpecAlphanum );

      void SaveTechnicalSpecNumeric( ref TechnicalSpecNumeric technicalSpecNumeric );
   }
}
