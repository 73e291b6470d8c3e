namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// This struct keeps track of the templates stored in the database inside the table named elredor_explorer_template_tab
    /// </summary>
    public struct ElredorTemplate
    {
        private string templateId;
        private string templateName;

        /// <summary>
        /// Name of the template
        /// </summary>
        public string TemplateName
        {
            get { return this.templateName; }
            set { this.templateName = value; }
        }

        /// <summary>
        /// Id of the template
        /// </summary>
        public string TemplateId
        {
            get { return this.templateId; }
            set { this.templateId = value; }
        }
    }
}
