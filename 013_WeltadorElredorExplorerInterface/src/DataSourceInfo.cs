/*
 * Read-only description of a data source: logical unit, view, package, default where and order-by
 * clauses, database host and SID, and the name of the attachment logical unit. The empty-string
 * initializers are always overwritten by the constructor, so a null argument gives a null property
 * rather than an empty string.
 */
using System;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public class DataSourceInfo
    {
        private string logicalUnit = String.Empty;
        private string view = String.Empty;
        private string package = String.Empty;
        private string defaultWhere = String.Empty;
        private string defaultOrderBy = String.Empty;
        private string dbHost = String.Empty;
        private string dbSid = String.Empty;
        private string attachmentLu = String.Empty;
        
        /// <summary>
        /// Arguments map by position: lu to LogicalUnit, defWhere to DefaultWhere, defOrder to
        /// DefaultOrderBy, host to DbHost, sid to DbSid, attachmentLu to AttachmentLuName. All
        /// eight are strings, so swapped arguments still compile and only show up as wrong values.
        /// </summary>
        public DataSourceInfo(
            string lu, string view, string package, string defWhere, string defOrder, string host, string sid, string attachmentLu)
        {
            this.logicalUnit = lu;
            this.view = view;
            this.package = package;
            this.defaultWhere = defWhere;
            this.defaultOrderBy = defOrder;
            this.dbHost = host;
            this.dbSid = sid;
            this.attachmentLu = attachmentLu;
        }

        public string LogicalUnit
        {
            get { return this.logicalUnit; }
        }

        public string View
        {
            get { return this.view; }
        }

        public string Package
        {
            get { return this.package; }
        }

        public string DefaultWhere
        {
            get { return this.defaultWhere; }
        }

        public string DefaultOrderBy
        {
            get { return this.defaultOrderBy; }
        }

        public string DbHost
        {
            get { return this.dbHost; }
        }

        public string DbSid
        {
            get { return this.dbSid; }
        }

        public string AttachmentLuName
        {
            get { return this.attachmentLu; }
        }
    }
}
