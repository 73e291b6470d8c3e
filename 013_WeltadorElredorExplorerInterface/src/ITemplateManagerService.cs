using System.Collections.Generic;
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
   /// <summary>
   /// Used by the templates plugin form communcation with the <see cref="IElredorExplorerManager"/> 
   /// to retrieve and save templates.
   /// </summary>
   public interface ITemplateManagerService
   {
      /// <summary>
      /// Returns a ElredorDataRow object with the searched template
      /// </summary>
      /// <param name="templateId">templateID </param>
      /// <param name="row">Meta data of the row.</param>
      /// <returns>ElredorDataRow object with the searched template</returns>
      ElredorDataRow GetTemplate(string templateId, ElredorDataRow row);

      /// <summary>
      /// Returns a list of ElredorTemplate objects with templates that are used inside refered same Entity and Datasource
      /// </summary>
      /// <param name="entity">Entity </param>
      /// <param name="dataSourceName">DataSourceName</param>
      /// <returns>List of templates</returns>
      List<ElredorTemplate> GetTemplates(string entity, string dataSourceName);

      /// <summary>
      /// Handles the New menu item of Explorer Manager when the a default
      /// template is set.
      /// </summary>
      /// <returns>Returns true when a default template exists, otherwise false.</returns>
      bool NewFromDefaultTemplate();

      /// <summary>
      /// Saves the template by ElredorTemplate object converts it to ElredorDataRow.
      /// </summary>
      /// <param name="explorer">Explorer.</param>
      /// <param name="dataTable">The <see cref="ElredorDataTable"/> containing the template.</param>
      /// <param name="entity">Name of the entity.</param>
      /// <param name="defaultTitle">Title to display.</param>
      /// <param name="featureName">Name of the feature.</param>
      void SaveTemplate(IElredorExplorer explorer, ElredorDataTable dataTable, string entity,
         string defaultTitle, string featureName);

      /// <summary>
      /// Applies the specified Template ID for current entity.
      /// </summary>
      /// <param name="templateId">The Id of the template.</param>
      void ApplyTemplate(string templateId);

      /// <summary>
      /// Sets the specified record as a default to <see cref="Templates<T>"/> for current entity.
      /// </summary>
      /// <param name="entity">Entity</param>
      /// <param name="dataSourceName">DataSourceName</param>
      void SetDefaultTemplate(string entity = null, string dataSourceName = null);

      /// <summary>
      /// Retrieves the default template for the specified entity.
      /// </summary>
      /// <param name="templateTitle">Title to retrun.</param>
      /// <param name="templateId">Id to return.</param>
      /// <returns>Returns true when a default template was found, otherwise false.</returns>
      bool GetDefaultTemplate(ref string templateTitle, ref string templateId, string name = null, string entity = null);

      /// <summary>
      /// Adds the standard template context menu items to the specified collection.
      /// </summary>
      /// <param name="items">Collection of items to add to.</param>
      void AddStandardTemplateMenuItems(System.Windows.Forms.ToolStripItemCollection items);
   }
}
