/*
 * Query for one archive entry, addressed by a path, that can be extended through Distribution to
 * reach that entry's distribution rows. The constructors only pass their arguments to the base
 * single-result query.
 */
namespace Weltador.Application.Br.Server.BrClientReportArchiveHandler
{
    /// <summary>
    /// Represents the single for XlrBaClientArchive.
    /// </summary>
    public class XlrBaClientArchiveSingle : global::Microsoft.OData.Client.DataServiceQuerySingle<XlrBaClientArchive>
    {
        /// <summary>
        /// Initialize a new XlrBaClientArchiveSingle object.
        /// </summary>
        public XlrBaClientArchiveSingle(global::Microsoft.OData.Client.DataServiceContext context, string path) : 
                base(context, path)
        {
        }
        /// <summary>
        /// Initialize a new XlrBaClientArchiveSingle object.
        /// </summary>
        public XlrBaClientArchiveSingle(global::Microsoft.OData.Client.DataServiceContext context, string path, bool isComposable) : 
                base(context, path, isComposable)
        {
        }
        /// <summary>
        /// Initialize a new XlrBaClientArchiveSingle object.
        /// </summary>
        public XlrBaClientArchiveSingle(global::Microsoft.OData.Client.DataServiceQuerySingle<XlrBaClientArchive> query) : 
                base(query)
        {
        }
        /// <summary>
        /// There are no comments for Properties.Distribution in the schema.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrBaClientArchiveDist> Distribution
        {
            get
            {
                // A single built with isComposable false rejects the navigation here, and the
                // check runs on every read even after the query is cached.
                if ((this.IsComposable == false))
                {
                    throw new System.NotSupportedException("The previous function is not composable.");
                }
                if ((this._Distribution == null))
                {
                    // GetPath appends the Distribution segment to this single's own path, so the
                    // new query addresses only the rows of this one entry. The result is cached,
                    // so later reads return the same query object.
                    this._Distribution = this.Context.CreateQuery<XlrBaClientArchiveDist>(GetPath("Distribution"));
                }
                return this._Distribution;
            }
        }
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrBaClientArchiveDist> _Distribution;
    }
}
