namespace Weltador.Application.Br.Server.BrClientReportDesignHandler {
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.OData.Client;

    /// <summary>
    /// There are no comments for DefaultContainer in the schema.
    /// </summary>
    public partial class DefaultContainer : global::Microsoft.OData.Client.DataServiceContext
    {
        /// <summary>
        /// There are no comments for Reference_XlrFactMapZoomInItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInItem> _Reference_XlrFactMapZoomInItem;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDrillDownItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownItem> _Reference_XlrFactMapDrillDownItem;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimItemFunctionalParam in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam> _Reference_XlrFactMapDimItemFunctionalParam;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimItemFunctionalParamArgs in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs> _Reference_XlrFactMapDimItemFunctionalParamArgs;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItem> _Reference_XlrFactMapDimItem;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimSource in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource> _Reference_XlrFactMapDimSource;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapZoomInUrl in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrl> _Reference_XlrFactMapZoomInUrl;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDrillDownUrl in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrl> _Reference_XlrFactMapDrillDownUrl;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapZoomInUrlItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem> _Reference_XlrFactMapZoomInUrlItem;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDrillDownUrlItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem> _Reference_XlrFactMapDrillDownUrlItem;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItem> _Reference_XlrFactMapItem;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDim in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDim> _Reference_XlrFactMapDim;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDetailDimItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDetailDimItem> _Reference_XlrFactMapDetailDimItem;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSource in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSource> _Reference_XlrFactMapSource;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSourceHintItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceHintItem> _Reference_XlrFactMapSourceHintItem;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSourceIndex in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIndex> _Reference_XlrFactMapSourceIndex;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSourceIxItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIxItem> _Reference_XlrFactMapSourceIxItem;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimSourceIxItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem> _Reference_XlrFactMapDimSourceIxItem;
        /// <summary>
        /// There are no comments for XlrSourceNavigatorSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrSourceNavigator> _XlrSourceNavigatorSet;
        /// <summary>
        /// There are no comments for XlrFactMapSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMap> _XlrFactMapSet;
        /// <summary>
        /// There are no comments for XlrFactMapItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItem> _XlrFactMapItemSet;
        /// <summary>
        /// There are no comments for XlrFactMapDimSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDim> _XlrFactMapDimSet;
        /// <summary>
        /// There are no comments for XlrFactMapDimItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItem> _XlrFactMapDimItemSet;
        /// <summary>
        /// There are no comments for XlrFactMapDetailDimItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDetailDimItem> _XlrFactMapDetailDimItemSet;
        /// <summary>
        /// There are no comments for XlrFactMapZoomInItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInItem> _XlrFactMapZoomInItemSet;
        /// <summary>
        /// There are no comments for XlrFactMapDrillDownItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownItem> _XlrFactMapDrillDownItemSet;
        /// <summary>
        /// There are no comments for XlrFactMapSourceSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSource> _XlrFactMapSourceSet;
        /// <summary>
        /// There are no comments for XlrFactMapSourceHintItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceHintItem> _XlrFactMapSourceHintItemSet;
        /// <summary>
        /// There are no comments for XlrFactMapSourceIndexSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIndex> _XlrFactMapSourceIndexSet;
        /// <summary>
        /// There are no comments for XlrFactMapSourceIxItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIxItem> _XlrFactMapSourceIxItemSet;
        /// <summary>
        /// There are no comments for XlrFactMapDimItemFunctionalParamSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam> _XlrFactMapDimItemFunctionalParamSet;
        /// <summary>
        /// There are no comments for XlrFactMapDimItemFunctionalParamArgsSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs> _XlrFactMapDimItemFunctionalParamArgsSet;
        /// <summary>
        /// There are no comments for XlrFactMapZoomInUrlSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrl> _XlrFactMapZoomInUrlSet;
        /// <summary>
        /// There are no comments for XlrFactMapZoomInUrlItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem> _XlrFactMapZoomInUrlItemSet;
        /// <summary>
        /// There are no comments for XlrFactMapDrillDownUrlSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrl> _XlrFactMapDrillDownUrlSet;
        /// <summary>
        /// There are no comments for XlrFactMapDrillDownUrlItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem> _XlrFactMapDrillDownUrlItemSet;
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource> _XlrFactMapDimSourceSet;
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceHintItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem> _XlrFactMapDimSourceHintItemSet;
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceIndexSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIndex> _XlrFactMapDimSourceIndexSet;
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceIxItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem> _XlrFactMapDimSourceIxItemSet;
        /// <summary>
        /// There are no comments for Reference_XlrFactMapZoomInItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInItem> Reference_XlrFactMapZoomInItem
        {
            get
            {
                if ((this._Reference_XlrFactMapZoomInItem == null))
                {
                    this._Reference_XlrFactMapZoomInItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInItem>("Reference_XlrFactMapZoomInItem");
                }
                return this._Reference_XlrFactMapZoomInItem;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDrillDownItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownItem> Reference_XlrFactMapDrillDownItem
        {
            get
            {
                if ((this._Reference_XlrFactMapDrillDownItem == null))
                {
                    this._Reference_XlrFactMapDrillDownItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownItem>("Reference_XlrFactMapDrillDownItem");
                }
                return this._Reference_XlrFactMapDrillDownItem;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimItemFunctionalParam in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam> Reference_XlrFactMapDimItemFunctionalParam
        {
            get
            {
                if ((this._Reference_XlrFactMapDimItemFunctionalParam == null))
                {
                    this._Reference_XlrFactMapDimItemFunctionalParam = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>("Reference_XlrFactMapDimItemFunctionalParam");
                }
                return this._Reference_XlrFactMapDimItemFunctionalParam;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimItemFunctionalParamArgs in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs> Reference_XlrFactMapDimItemFunctionalParamArgs
        {
            get
            {
                if ((this._Reference_XlrFactMapDimItemFunctionalParamArgs == null))
                {
                    this._Reference_XlrFactMapDimItemFunctionalParamArgs = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>("Reference_XlrFactMapDimItemFunctionalParamArgs");
                }
                return this._Reference_XlrFactMapDimItemFunctionalParamArgs;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItem> Reference_XlrFactMapDimItem
        {
            get
            {
                if ((this._Reference_XlrFactMapDimItem == null))
                {
                    this._Reference_XlrFactMapDimItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItem>("Reference_XlrFactMapDimItem");
                }
                return this._Reference_XlrFactMapDimItem;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimSource in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource> Reference_XlrFactMapDimSource
        {
            get
            {
                if ((this._Reference_XlrFactMapDimSource == null))
                {
                    this._Reference_XlrFactMapDimSource = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource>("Reference_XlrFactMapDimSource");
                }
                return this._Reference_XlrFactMapDimSource;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapZoomInUrl in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrl> Reference_XlrFactMapZoomInUrl
        {
            get
            {
                if ((this._Reference_XlrFactMapZoomInUrl == null))
                {
                    this._Reference_XlrFactMapZoomInUrl = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrl>("Reference_XlrFactMapZoomInUrl");
                }
                return this._Reference_XlrFactMapZoomInUrl;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDrillDownUrl in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrl> Reference_XlrFactMapDrillDownUrl
        {
            get
            {
                if ((this._Reference_XlrFactMapDrillDownUrl == null))
                {
                    this._Reference_XlrFactMapDrillDownUrl = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrl>("Reference_XlrFactMapDrillDownUrl");
                }
                return this._Reference_XlrFactMapDrillDownUrl;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapZoomInUrlItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem> Reference_XlrFactMapZoomInUrlItem
        {
            get
            {
                if ((this._Reference_XlrFactMapZoomInUrlItem == null))
                {
                    this._Reference_XlrFactMapZoomInUrlItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>("Reference_XlrFactMapZoomInUrlItem");
                }
                return this._Reference_XlrFactMapZoomInUrlItem;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDrillDownUrlItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem> Reference_XlrFactMapDrillDownUrlItem
        {
            get
            {
                if ((this._Reference_XlrFactMapDrillDownUrlItem == null))
                {
                    this._Reference_XlrFactMapDrillDownUrlItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>("Reference_XlrFactMapDrillDownUrlItem");
                }
                return this._Reference_XlrFactMapDrillDownUrlItem;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItem> Reference_XlrFactMapItem
        {
            get
            {
                if ((this._Reference_XlrFactMapItem == null))
                {
                    this._Reference_XlrFactMapItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItem>("Reference_XlrFactMapItem");
                }
                return this._Reference_XlrFactMapItem;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDim in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDim> Reference_XlrFactMapDim
        {
            get
            {
                if ((this._Reference_XlrFactMapDim == null))
                {
                    this._Reference_XlrFactMapDim = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDim>("Reference_XlrFactMapDim");
                }
                return this._Reference_XlrFactMapDim;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDetailDimItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDetailDimItem> Reference_XlrFactMapDetailDimItem
        {
            get
            {
                if ((this._Reference_XlrFactMapDetailDimItem == null))
                {
                    this._Reference_XlrFactMapDetailDimItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDetailDimItem>("Reference_XlrFactMapDetailDimItem");
                }
                return this._Reference_XlrFactMapDetailDimItem;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSource in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSource> Reference_XlrFactMapSource
        {
            get
            {
                if ((this._Reference_XlrFactMapSource == null))
                {
                    this._Reference_XlrFactMapSource = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSource>("Reference_XlrFactMapSource");
                }
                return this._Reference_XlrFactMapSource;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSourceHintItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceHintItem> Reference_XlrFactMapSourceHintItem
        {
            get
            {
                if ((this._Reference_XlrFactMapSourceHintItem == null))
                {
                    this._Reference_XlrFactMapSourceHintItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceHintItem>("Reference_XlrFactMapSourceHintItem");
                }
                return this._Reference_XlrFactMapSourceHintItem;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSourceIndex in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIndex> Reference_XlrFactMapSourceIndex
        {
            get
            {
                if ((this._Reference_XlrFactMapSourceIndex == null))
                {
                    this._Reference_XlrFactMapSourceIndex = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIndex>("Reference_XlrFactMapSourceIndex");
                }
                return this._Reference_XlrFactMapSourceIndex;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSourceIxItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIxItem> Reference_XlrFactMapSourceIxItem
        {
            get
            {
                if ((this._Reference_XlrFactMapSourceIxItem == null))
                {
                    this._Reference_XlrFactMapSourceIxItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIxItem>("Reference_XlrFactMapSourceIxItem");
                }
                return this._Reference_XlrFactMapSourceIxItem;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimSourceIxItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem> Reference_XlrFactMapDimSourceIxItem
        {
            get
            {
                if ((this._Reference_XlrFactMapDimSourceIxItem == null))
                {
                    this._Reference_XlrFactMapDimSourceIxItem = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>("Reference_XlrFactMapDimSourceIxItem");
                }
                return this._Reference_XlrFactMapDimSourceIxItem;
            }
        }
        /// <summary>
        /// There are no comments for XlrSourceNavigatorSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrSourceNavigator> XlrSourceNavigatorSet
        {
            get
            {
                if ((this._XlrSourceNavigatorSet == null))
                {
                    this._XlrSourceNavigatorSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrSourceNavigator>("XlrSourceNavigatorSet");
                }
                return this._XlrSourceNavigatorSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMap> XlrFactMapSet
        {
            get
            {
                if ((this._XlrFactMapSet == null))
                {
                    this._XlrFactMapSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMap>("XlrFactMapSet");
                }
                return this._XlrFactMapSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItem> XlrFactMapItemSet
        {
            get
            {
                if ((this._XlrFactMapItemSet == null))
                {
                    this._XlrFactMapItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItem>("XlrFactMapItemSet");
                }
                return this._XlrFactMapItemSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDim> XlrFactMapDimSet
        {
            get
            {
                if ((this._XlrFactMapDimSet == null))
                {
                    this._XlrFactMapDimSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDim>("XlrFactMapDimSet");
                }
                return this._XlrFactMapDimSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItem> XlrFactMapDimItemSet
        {
            get
            {
                if ((this._XlrFactMapDimItemSet == null))
                {
                    this._XlrFactMapDimItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItem>("XlrFactMapDimItemSet");
                }
                return this._XlrFactMapDimItemSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDetailDimItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDetailDimItem> XlrFactMapDetailDimItemSet
        {
            get
            {
                if ((this._XlrFactMapDetailDimItemSet == null))
                {
                    this._XlrFactMapDetailDimItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDetailDimItem>("XlrFactMapDetailDimItemSet");
                }
                return this._XlrFactMapDetailDimItemSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapZoomInItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInItem> XlrFactMapZoomInItemSet
        {
            get
            {
                if ((this._XlrFactMapZoomInItemSet == null))
                {
                    this._XlrFactMapZoomInItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInItem>("XlrFactMapZoomInItemSet");
                }
                return this._XlrFactMapZoomInItemSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDrillDownItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownItem> XlrFactMapDrillDownItemSet
        {
            get
            {
                if ((this._XlrFactMapDrillDownItemSet == null))
                {
                    this._XlrFactMapDrillDownItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownItem>("XlrFactMapDrillDownItemSet");
                }
                return this._XlrFactMapDrillDownItemSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapSourceSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSource> XlrFactMapSourceSet
        {
            get
            {
                if ((this._XlrFactMapSourceSet == null))
                {
                    this._XlrFactMapSourceSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSource>("XlrFactMapSourceSet");
                }
                return this._XlrFactMapSourceSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapSourceHintItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceHintItem> XlrFactMapSourceHintItemSet
        {
            get
            {
                if ((this._XlrFactMapSourceHintItemSet == null))
                {
                    this._XlrFactMapSourceHintItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceHintItem>("XlrFactMapSourceHintItemSet");
                }
                return this._XlrFactMapSourceHintItemSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapSourceIndexSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIndex> XlrFactMapSourceIndexSet
        {
            get
            {
                if ((this._XlrFactMapSourceIndexSet == null))
                {
                    this._XlrFactMapSourceIndexSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIndex>("XlrFactMapSourceIndexSet");
                }
                return this._XlrFactMapSourceIndexSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapSourceIxItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIxItem> XlrFactMapSourceIxItemSet
        {
            get
            {
                if ((this._XlrFactMapSourceIxItemSet == null))
                {
                    this._XlrFactMapSourceIxItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIxItem>("XlrFactMapSourceIxItemSet");
                }
                return this._XlrFactMapSourceIxItemSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimItemFunctionalParamSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam> XlrFactMapDimItemFunctionalParamSet
        {
            get
            {
                if ((this._XlrFactMapDimItemFunctionalParamSet == null))
                {
                    this._XlrFactMapDimItemFunctionalParamSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam>("XlrFactMapDimItemFunctionalParamSet");
                }
                return this._XlrFactMapDimItemFunctionalParamSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimItemFunctionalParamArgsSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs> XlrFactMapDimItemFunctionalParamArgsSet
        {
            get
            {
                if ((this._XlrFactMapDimItemFunctionalParamArgsSet == null))
                {
                    this._XlrFactMapDimItemFunctionalParamArgsSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs>("XlrFactMapDimItemFunctionalParamArgsSet");
                }
                return this._XlrFactMapDimItemFunctionalParamArgsSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapZoomInUrlSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrl> XlrFactMapZoomInUrlSet
        {
            get
            {
                if ((this._XlrFactMapZoomInUrlSet == null))
                {
                    this._XlrFactMapZoomInUrlSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrl>("XlrFactMapZoomInUrlSet");
                }
                return this._XlrFactMapZoomInUrlSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapZoomInUrlItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem> XlrFactMapZoomInUrlItemSet
        {
            get
            {
                if ((this._XlrFactMapZoomInUrlItemSet == null))
                {
                    this._XlrFactMapZoomInUrlItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem>("XlrFactMapZoomInUrlItemSet");
                }
                return this._XlrFactMapZoomInUrlItemSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDrillDownUrlSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrl> XlrFactMapDrillDownUrlSet
        {
            get
            {
                if ((this._XlrFactMapDrillDownUrlSet == null))
                {
                    this._XlrFactMapDrillDownUrlSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrl>("XlrFactMapDrillDownUrlSet");
                }
                return this._XlrFactMapDrillDownUrlSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDrillDownUrlItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem> XlrFactMapDrillDownUrlItemSet
        {
            get
            {
                if ((this._XlrFactMapDrillDownUrlItemSet == null))
                {
                    this._XlrFactMapDrillDownUrlItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem>("XlrFactMapDrillDownUrlItemSet");
                }
                return this._XlrFactMapDrillDownUrlItemSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource> XlrFactMapDimSourceSet
        {
            get
            {
                if ((this._XlrFactMapDimSourceSet == null))
                {
                    this._XlrFactMapDimSourceSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource>("XlrFactMapDimSourceSet");
                }
                return this._XlrFactMapDimSourceSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceHintItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem> XlrFactMapDimSourceHintItemSet
        {
            get
            {
                if ((this._XlrFactMapDimSourceHintItemSet == null))
                {
                    this._XlrFactMapDimSourceHintItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem>("XlrFactMapDimSourceHintItemSet");
                }
                return this._XlrFactMapDimSourceHintItemSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceIndexSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIndex> XlrFactMapDimSourceIndexSet
        {
            get
            {
                if ((this._XlrFactMapDimSourceIndexSet == null))
                {
                    this._XlrFactMapDimSourceIndexSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIndex>("XlrFactMapDimSourceIndexSet");
                }
                return this._XlrFactMapDimSourceIndexSet;
            }
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceIxItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public global::Microsoft.OData.Client.DataServiceQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem> XlrFactMapDimSourceIxItemSet
        {
            get
            {
                if ((this._XlrFactMapDimSourceIxItemSet == null))
                {
                    this._XlrFactMapDimSourceIxItemSet = base.CreateQuery<global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem>("XlrFactMapDimSourceIxItemSet");
                }
                return this._XlrFactMapDimSourceIxItemSet;
            }
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapZoomInItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapZoomInItem(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInItem xlrFactMapZoomInItem)
        {
            base.AddObject("Reference_XlrFactMapZoomInItem", xlrFactMapZoomInItem);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDrillDownItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapDrillDownItem(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownItem xlrFactMapDrillDownItem)
        {
            base.AddObject("Reference_XlrFactMapDrillDownItem", xlrFactMapDrillDownItem);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimItemFunctionalParam in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapDimItemFunctionalParam(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam xlrFactMapDimItemFunctionalParam)
        {
            base.AddObject("Reference_XlrFactMapDimItemFunctionalParam", xlrFactMapDimItemFunctionalParam);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimItemFunctionalParamArgs in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapDimItemFunctionalParamArgs(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs xlrFactMapDimItemFunctionalParamArgs)
        {
            base.AddObject("Reference_XlrFactMapDimItemFunctionalParamArgs", xlrFactMapDimItemFunctionalParamArgs);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapDimItem(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItem xlrFactMapDimItem)
        {
            base.AddObject("Reference_XlrFactMapDimItem", xlrFactMapDimItem);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimSource in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapDimSource(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource xlrFactMapDimSource)
        {
            base.AddObject("Reference_XlrFactMapDimSource", xlrFactMapDimSource);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapZoomInUrl in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapZoomInUrl(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrl xlrFactMapZoomInUrl)
        {
            base.AddObject("Reference_XlrFactMapZoomInUrl", xlrFactMapZoomInUrl);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDrillDownUrl in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapDrillDownUrl(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrl xlrFactMapDrillDownUrl)
        {
            base.AddObject("Reference_XlrFactMapDrillDownUrl", xlrFactMapDrillDownUrl);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapZoomInUrlItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapZoomInUrlItem(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem xlrFactMapZoomInUrlItem)
        {
            base.AddObject("Reference_XlrFactMapZoomInUrlItem", xlrFactMapZoomInUrlItem);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDrillDownUrlItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapDrillDownUrlItem(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem xlrFactMapDrillDownUrlItem)
        {
            base.AddObject("Reference_XlrFactMapDrillDownUrlItem", xlrFactMapDrillDownUrlItem);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapItem(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItem xlrFactMapItem)
        {
            base.AddObject("Reference_XlrFactMapItem", xlrFactMapItem);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDim in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapDim(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDim xlrFactMapDim)
        {
            base.AddObject("Reference_XlrFactMapDim", xlrFactMapDim);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDetailDimItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapDetailDimItem(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDetailDimItem xlrFactMapDetailDimItem)
        {
            base.AddObject("Reference_XlrFactMapDetailDimItem", xlrFactMapDetailDimItem);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSource in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapSource(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSource xlrFactMapSource)
        {
            base.AddObject("Reference_XlrFactMapSource", xlrFactMapSource);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSourceHintItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapSourceHintItem(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceHintItem xlrFactMapSourceHintItem)
        {
            base.AddObject("Reference_XlrFactMapSourceHintItem", xlrFactMapSourceHintItem);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSourceIndex in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapSourceIndex(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIndex xlrFactMapSourceIndex)
        {
            base.AddObject("Reference_XlrFactMapSourceIndex", xlrFactMapSourceIndex);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapSourceIxItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapSourceIxItem(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIxItem xlrFactMapSourceIxItem)
        {
            base.AddObject("Reference_XlrFactMapSourceIxItem", xlrFactMapSourceIxItem);
        }
        /// <summary>
        /// There are no comments for Reference_XlrFactMapDimSourceIxItem in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrFactMapDimSourceIxItem(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem xlrFactMapDimSourceIxItem)
        {
            base.AddObject("Reference_XlrFactMapDimSourceIxItem", xlrFactMapDimSourceIxItem);
        }
        /// <summary>
        /// There are no comments for XlrSourceNavigatorSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrSourceNavigatorSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrSourceNavigator xlrSourceNavigator)
        {
            base.AddObject("XlrSourceNavigatorSet", xlrSourceNavigator);
        }
        /// <summary>
        /// There are no comments for XlrFactMapSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMap xlrFactMap)
        {
            base.AddObject("XlrFactMapSet", xlrFactMap);
        }
        /// <summary>
        /// There are no comments for XlrFactMapItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapItem xlrFactMapItem)
        {
            base.AddObject("XlrFactMapItemSet", xlrFactMapItem);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDimSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDim xlrFactMapDim)
        {
            base.AddObject("XlrFactMapDimSet", xlrFactMapDim);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDimItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItem xlrFactMapDimItem)
        {
            base.AddObject("XlrFactMapDimItemSet", xlrFactMapDimItem);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDetailDimItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDetailDimItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDetailDimItem xlrFactMapDetailDimItem)
        {
            base.AddObject("XlrFactMapDetailDimItemSet", xlrFactMapDetailDimItem);
        }
        /// <summary>
        /// There are no comments for XlrFactMapZoomInItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapZoomInItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInItem xlrFactMapZoomInItem)
        {
            base.AddObject("XlrFactMapZoomInItemSet", xlrFactMapZoomInItem);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDrillDownItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDrillDownItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownItem xlrFactMapDrillDownItem)
        {
            base.AddObject("XlrFactMapDrillDownItemSet", xlrFactMapDrillDownItem);
        }
        /// <summary>
        /// There are no comments for XlrFactMapSourceSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapSourceSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSource xlrFactMapSource)
        {
            base.AddObject("XlrFactMapSourceSet", xlrFactMapSource);
        }
        /// <summary>
        /// There are no comments for XlrFactMapSourceHintItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapSourceHintItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceHintItem xlrFactMapSourceHintItem)
        {
            base.AddObject("XlrFactMapSourceHintItemSet", xlrFactMapSourceHintItem);
        }
        /// <summary>
        /// There are no comments for XlrFactMapSourceIndexSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapSourceIndexSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIndex xlrFactMapSourceIndex)
        {
            base.AddObject("XlrFactMapSourceIndexSet", xlrFactMapSourceIndex);
        }
        /// <summary>
        /// There are no comments for XlrFactMapSourceIxItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapSourceIxItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapSourceIxItem xlrFactMapSourceIxItem)
        {
            base.AddObject("XlrFactMapSourceIxItemSet", xlrFactMapSourceIxItem);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimItemFunctionalParamSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDimItemFunctionalParamSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam xlrFactMapDimItemFunctionalParam)
        {
            base.AddObject("XlrFactMapDimItemFunctionalParamSet", xlrFactMapDimItemFunctionalParam);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimItemFunctionalParamArgsSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDimItemFunctionalParamArgsSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs xlrFactMapDimItemFunctionalParamArgs)
        {
            base.AddObject("XlrFactMapDimItemFunctionalParamArgsSet", xlrFactMapDimItemFunctionalParamArgs);
        }
        /// <summary>
        /// There are no comments for XlrFactMapZoomInUrlSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapZoomInUrlSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrl xlrFactMapZoomInUrl)
        {
            base.AddObject("XlrFactMapZoomInUrlSet", xlrFactMapZoomInUrl);
        }
        /// <summary>
        /// There are no comments for XlrFactMapZoomInUrlItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapZoomInUrlItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem xlrFactMapZoomInUrlItem)
        {
            base.AddObject("XlrFactMapZoomInUrlItemSet", xlrFactMapZoomInUrlItem);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDrillDownUrlSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDrillDownUrlSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrl xlrFactMapDrillDownUrl)
        {
            base.AddObject("XlrFactMapDrillDownUrlSet", xlrFactMapDrillDownUrl);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDrillDownUrlItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDrillDownUrlItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem xlrFactMapDrillDownUrlItem)
        {
            base.AddObject("XlrFactMapDrillDownUrlItemSet", xlrFactMapDrillDownUrlItem);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDimSourceSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSource xlrFactMapDimSource)
        {
            base.AddObject("XlrFactMapDimSourceSet", xlrFactMapDimSource);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceHintItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDimSourceHintItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem xlrFactMapDimSourceHintItem)
        {
            base.AddObject("XlrFactMapDimSourceHintItemSet", xlrFactMapDimSourceHintItem);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceIndexSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDimSourceIndexSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIndex xlrFactMapDimSourceIndex)
        {
            base.AddObject("XlrFactMapDimSourceIndexSet", xlrFactMapDimSourceIndex);
        }
        /// <summary>
        /// There are no comments for XlrFactMapDimSourceIxItemSet in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrFactMapDimSourceIxItemSet(global::Weltador.Application.Br.Server.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem xlrFactMapDimSourceIxItem)
        {
            base.AddObject("XlrFactMapDimSourceIxItemSet", xlrFactMapDimSourceIxItem);
        }
        
        /// <summary>
        /// There are no comments for GeneratedEdmModel in the schema.
        /// </summary>
        [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private abstract class GeneratedEdmModel
        {
            [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private const string Edmx = "<edmx:Edmx Version=\"4.0\" xmlns:edmx=\"http://docs.oasis-open.org/odata/ns/edmx\">" +
"  <edmx:DataServices>" +
"    <Schema xmlns=\"http://docs.oasis-open.org/odata/ns/edm\" Namespace=\"WeltadorApp.BrClientReportDesignHandler\">" +
"      <EnumType Name=\"XlrWriteBackAggrLevel\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">" +
"        <Member Name=\"Aggregated\" Value=\"0\" />" +
"        <Member Name=\"Transaction\" Value=\"1\" />" +
"        <Member Name=\"All\" Value=\"2\" />" +
"      </EnumType>" +
"      <EnumType Name=\"XlrWriteBackCategory\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">" +
"        <Member Name=\"AdvancedWriteBack\" Value=\"0\" />" +
"        <Member Name=\"GeneralWriteBack\" Value=\"1\" />" +
"      </EnumType>" +
"      <EnumType Name=\"XlrPerformanceIndicator\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">" +
"        <Member Name=\"Good\" Value=\"0\" />" +
"        <Member Name=\"Normal\" Value=\"1\" />" +
"        <Member Name=\"Bad\" Value=\"2\" />" +
"      </EnumType>" +
"      <EnumType Name=\"XlrItemHintType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">" +
"        <Member Name=\"DerivedColumn\" Value=\"0\" />" +
"        <Member Name=\"IndexColumn\" Value=\"1\" />" +
"      </EnumType>" +
"      <EnumType Name=\"XlrSourceType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">" +
"        <Member Name=\"OnLine\" Value=\"0\" />" +
"        <Member Name=\"DataMart\" Value=\"1\" />" +
"      </EnumType>" +
"      <EnumType Name=\"XlrWriteBackType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">" +
"        <Member Name=\"NoWriteBack\" Value=\"0\" />" +
"        <Member Name=\"Mandatory\" Value=\"1\" />" +
"        <Member Name=\"Optional\" Value=\"2\" />" +
"        <Member Name=\"KeyItem\" Value=\"3\" />" +
"      </EnumType>" +
"      <EnumType Name=\"XlrExtendedDataType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">" +
"        <Member Name=\"Text\" Value=\"0\" />" +
"        <Member Name=\"Integer\" Value=\"1\" />" +
"        <Member Name=\"Number\" Value=\"2\" />" +
"        <Member Name=\"Date\" Value=\"3\" />" +
"        <Member Name=\"Datetime\" Value=\"4\" />" +
"        <Member Name=\"Time\" Value=\"5\" />" +
"        <Member Name=\"Currency\" Value=\"6\" />" +
"      </EnumType>" +
"      <EnumType Name=\"XlrUrlClientType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">" +
"        <Member Name=\"Iee\" Value=\"0\" />" +
"        <Member Name=\"Aurena\" Value=\"1\" />" +
"      </EnumType>" +
"      <EnumType Name=\"XlrEnabledSourceType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">" +
"        <Member Name=\"OnLine\" Value=\"0\" />" +
"        <Member Name=\"DataMart\" Value=\"1\" />" +
"        <Member Name=\"All\" Value=\"2\" />" +
"        <Member Name=\"NotDefined\" Value=\"3\" />" +
"      </EnumType>" +
"      <EnumType Name=\"XlrViewHandlingType\" IsFlags=\"false\" UnderlyingType=\"Edm.Int32\">" +
"        <Member Name=\"Standard\" Value=\"0\" />" +
"        <Member Name=\"UseOptional\" Value=\"1\" />" +
"      </EnumType>" +
"      <EntityType Name=\"XlrSourceNavigator\">" +
"        <Key>" +
"          <PropertyRef Name=\"Id\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"Id\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"IsFolder\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"ParentId\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"CreatedBy\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"CreatedDate\" Type=\"Edm.DateTimeOffset\" />" +
"        <Property Name=\"ProgText\" Type=\"Edm.String\" MaxLength=\"200\" />" +
"        <Property Name=\"Name\" Type=\"Edm.String\" MaxLength=\"200\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMap\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"SupportsUrlNavigation\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"DrillDownSource\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"EnabledSourceType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrEnabledSourceType\" />" +
"        <Property Name=\"WriteBackSupported\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"DrillDownTargetFact\" Type=\"Edm.String\" />" +
"        <Property Name=\"ZoomInSupported\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"DrillDownSupported\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"UserDefinedName\" Type=\"Edm.String\" />" +
"        <Property Name=\"NameProgText\" Type=\"Edm.String\" />" +
"        <Property Name=\"WriteBackSupportStoreFile\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"SupportModifiedWriteback\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"WriteBackCategory\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrWriteBackCategory\" />" +
"        <Property Name=\"SupportedWbAggrLevel\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrWriteBackAggrLevel\" />" +
"        <Property Name=\"DefaultSourceType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceType\" />" +
"        <NavigationProperty Name=\"Items\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"        </NavigationProperty>" +
"        <NavigationProperty Name=\"Dimensions\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"        </NavigationProperty>" +
"        <NavigationProperty Name=\"MapSources\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSource)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"        </NavigationProperty>" +
"        <NavigationProperty Name=\"ZoomInItems\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInItem)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"        </NavigationProperty>" +
"        <NavigationProperty Name=\"DrillDownItems\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownItem)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"        </NavigationProperty>" +
"        <NavigationProperty Name=\"ZoomInUrls\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrl)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"        </NavigationProperty>" +
"        <NavigationProperty Name=\"DrillDownUrls\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrl)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapZoomInUrl\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"UrlNo\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"UrlNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"UrlString\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"UrlLink\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"UrlText\" Type=\"Edm.String\" MaxLength=\"200\" />" +
"        <Property Name=\"ClientType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrUrlClientType\" />" +
"        <NavigationProperty Name=\"ZoomInUrlItems\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem)\">" +
"          <ReferentialConstraint Property=\"UrlNo\" ReferencedProperty=\"UrlNo\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDrillDownUrl\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"UrlNo\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"UrlNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"UrlString\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"UrlLink\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"UrlText\" Type=\"Edm.String\" MaxLength=\"200\" />" +
"        <Property Name=\"ClientType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrUrlClientType\" />" +
"        <NavigationProperty Name=\"DrillDownUrlItems\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapZoomInUrlItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"UrlNo\" />" +
"          <PropertyRef Name=\"ItemNo\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"UrlNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"ItemNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"FactItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"DimensionItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"QueryColumnName\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"QueryName\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDrillDownUrlItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"UrlNo\" />" +
"          <PropertyRef Name=\"ItemNo\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"UrlNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"ItemNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"FactItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"DimensionItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"QueryColumnName\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"QueryName\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactItemId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"DataType\" Type=\"Edm.String\" MaxLength=\"20\" />" +
"        <Property Name=\"TranslatedDisplayFolder\" Type=\"Edm.String\" MaxLength=\"200\" />" +
"        <Property Name=\"IsFact\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"DisplayInClient\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"WriteBackIdentity\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"WriteBackType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrWriteBackType\" />" +
"        <Property Name=\"ZoomInDisplayItem\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"DrillDownDisplayItem\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"SupportsZoomIn\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"SupportsDrillDown\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"DrillDownSourceItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"DisplayOrder\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"WbDisplayOrder\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"DrillDownDisplayOrder\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"ZoomInDisplayOrder\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"DisplayFolder\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"WbValGenInServer\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"UserDefinedName\" Type=\"Edm.String\" />" +
"        <Property Name=\"NameProgText\" Type=\"Edm.String\" />" +
"        <Property Name=\"DisplayFolderProgText\" Type=\"Edm.String\" />" +
"        <NavigationProperty Name=\"ParamFunctions\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"Id\" />" +
"          <ReferentialConstraint Property=\"FactItemId\" ReferencedProperty=\"ItemId\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDim\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"DimensionId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"DimensionId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"HasZoomInDetails\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"HasDrillDownDetails\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"DisplayOrder\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"ValidRelation\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"UserDefinedName\" Type=\"Edm.String\" />" +
"        <Property Name=\"NameProgText\" Type=\"Edm.String\" />" +
"        <Property Name=\"InheritedFromDimensionId\" Type=\"Edm.String\" />" +
"        <NavigationProperty Name=\"Items\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimItem)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"        </NavigationProperty>" +
"        <NavigationProperty Name=\"DetailDimItems\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItem)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"          <ReferentialConstraint Property=\"DimensionId\" ReferencedProperty=\"DimensionId\" />" +
"        </NavigationProperty>" +
"        <NavigationProperty Name=\"MapSources\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSource)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"          <ReferentialConstraint Property=\"DimensionId\" ReferencedProperty=\"DimensionId\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDetailDimItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"DimensionId\" />" +
"          <PropertyRef Name=\"DimensionItemId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"DimensionId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"DimensionItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"ZoomInDisplayItem\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"DrillDownDisplayItem\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"ZoomInDisplayOrder\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"        <Property Name=\"DrillDownDisplayOrder\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"0\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapSource\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"SourceType\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"SourceType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceType\" />" +
"        <Property Name=\"DefaultSourceType\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"JoinIndicator\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrPerformanceIndicator\" />" +
"        <NavigationProperty Name=\"HintItems\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItem)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"          <ReferentialConstraint Property=\"SourceType\" ReferencedProperty=\"SourceType\" />" +
"        </NavigationProperty>" +
"        <NavigationProperty Name=\"Indexes\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndex)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"          <ReferentialConstraint Property=\"SourceType\" ReferencedProperty=\"SourceType\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapSourceHintItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"SourceType\" />" +
"          <PropertyRef Name=\"FactItemId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"SourceType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceType\" />" +
"        <Property Name=\"FactItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"ItemHintIndicator\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrPerformanceIndicator\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapSourceIndex\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"SourceType\" />" +
"          <PropertyRef Name=\"IndexName\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"SourceType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceType\" />" +
"        <Property Name=\"IndexName\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <NavigationProperty Name=\"Items\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItem)\">" +
"          <ReferentialConstraint Property=\"FactId\" ReferencedProperty=\"FactId\" />" +
"          <ReferentialConstraint Property=\"SourceType\" ReferencedProperty=\"SourceType\" />" +
"          <ReferentialConstraint Property=\"IndexName\" ReferencedProperty=\"IndexName\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapSourceIxItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"SourceType\" />" +
"          <PropertyRef Name=\"IndexName\" />" +
"          <PropertyRef Name=\"FactItemId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"SourceType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceType\" />" +
"        <Property Name=\"IndexName\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"FactItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"ColumnPosition\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />" +
"        <Property Name=\"VisibleInClient\" Type=\"Edm.Boolean\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDimSourceHintItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"DimensionId\" />" +
"          <PropertyRef Name=\"SourceType\" />" +
"          <PropertyRef Name=\"DimensionItemId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"DimensionId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"SourceType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceType\" />" +
"        <Property Name=\"DimensionItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"ItemHintIndicator\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrPerformanceIndicator\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDimSourceIndex\">" +
"        <Key>" +
"          <PropertyRef Name=\"DimensionId\" />" +
"          <PropertyRef Name=\"SourceType\" />" +
"          <PropertyRef Name=\"IndexName\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"DimensionId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"SourceType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceType\" />" +
"        <Property Name=\"IndexName\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <NavigationProperty Name=\"Items\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem)\">" +
"          <ReferentialConstraint Property=\"DimensionId\" ReferencedProperty=\"DimensionId\" />" +
"          <ReferentialConstraint Property=\"SourceType\" ReferencedProperty=\"SourceType\" />" +
"          <ReferentialConstraint Property=\"IndexName\" ReferencedProperty=\"IndexName\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDimSourceIxItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"DimensionId\" />" +
"          <PropertyRef Name=\"SourceType\" />" +
"          <PropertyRef Name=\"IndexName\" />" +
"          <PropertyRef Name=\"DimensionItemId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Objgrants\" Type=\"Edm.String\" MaxLength=\"2000\" />" +
"        <Property Name=\"DimensionId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"SourceType\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceType\" />" +
"        <Property Name=\"IndexName\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"DimensionItemId\" Type=\"Edm.String\" MaxLength=\"100\" />" +
"        <Property Name=\"ColumnPosition\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />" +
"        <Property Name=\"VisibleInClient\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"ItemId\" Type=\"Edm.String\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapZoomInItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"ItemId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" />" +
"        <Property Name=\"ItemId\" Type=\"Edm.String\" />" +
"        <Property Name=\"FactItemId\" Type=\"Edm.String\" />" +
"        <Property Name=\"DimensionItemId\" Type=\"Edm.String\" />" +
"        <Property Name=\"DisplayOrder\" Type=\"Edm.String\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDrillDownItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"ItemId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" />" +
"        <Property Name=\"ItemId\" Type=\"Edm.String\" />" +
"        <Property Name=\"FactItemId\" Type=\"Edm.String\" />" +
"        <Property Name=\"DimensionItemId\" Type=\"Edm.String\" />" +
"        <Property Name=\"DisplayOrder\" Type=\"Edm.String\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDimItemFunctionalParam\">" +
"        <Key>" +
"          <PropertyRef Name=\"Id\" />" +
"          <PropertyRef Name=\"ItemId\" />" +
"          <PropertyRef Name=\"FunctionId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Id\" Type=\"Edm.String\" />" +
"        <Property Name=\"ItemId\" Type=\"Edm.String\" />" +
"        <Property Name=\"FunctionId\" Type=\"Edm.String\" />" +
"        <Property Name=\"DataType\" Type=\"Edm.String\" />" +
"        <Property Name=\"FunctionType\" Type=\"Edm.String\" />" +
"        <Property Name=\"Description\" Type=\"Edm.String\" />" +
"        <Property Name=\"HelpText\" Type=\"Edm.String\" />" +
"        <Property Name=\"ApiToCall\" Type=\"Edm.String\" />" +
"        <Property Name=\"Module\" Type=\"Edm.String\" />" +
"        <Property Name=\"Syntax\" Type=\"Edm.String\" />" +
"        <NavigationProperty Name=\"Args\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs)\">" +
"          <ReferentialConstraint Property=\"Id\" ReferencedProperty=\"Id\" />" +
"          <ReferentialConstraint Property=\"ItemId\" ReferencedProperty=\"ItemId\" />" +
"          <ReferentialConstraint Property=\"FunctionId\" ReferencedProperty=\"FunctionId\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDimItemFunctionalParamArgs\">" +
"        <Key>" +
"          <PropertyRef Name=\"Id\" />" +
"          <PropertyRef Name=\"ItemId\" />" +
"          <PropertyRef Name=\"FunctionId\" />" +
"          <PropertyRef Name=\"ArgNo\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"Id\" Type=\"Edm.String\" />" +
"        <Property Name=\"ItemId\" Type=\"Edm.String\" />" +
"        <Property Name=\"FunctionId\" Type=\"Edm.String\" />" +
"        <Property Name=\"ArgNo\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />" +
"        <Property Name=\"ArgDataType\" Type=\"Edm.String\" />" +
"        <Property Name=\"ArgName\" Type=\"Edm.String\" />" +
"        <Property Name=\"ArgHelpText\" Type=\"Edm.String\" />" +
"        <Property Name=\"Mandatory\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"DefaultValue\" Type=\"Edm.String\" />" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDimItem\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"DimensionItemId\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" />" +
"        <Property Name=\"DimensionItemId\" Type=\"Edm.String\" />" +
"        <Property Name=\"DimensionId\" Type=\"Edm.String\" />" +
"        <Property Name=\"AddOnDimensionId\" Type=\"Edm.String\" />" +
"        <Property Name=\"InstallationName\" Type=\"Edm.String\" />" +
"        <Property Name=\"Module\" Type=\"Edm.String\" />" +
"        <Property Name=\"ColumnName\" Type=\"Edm.String\" />" +
"        <Property Name=\"DataType\" Type=\"Edm.String\" />" +
"        <Property Name=\"DisplayOrder\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />" +
"        <Property Name=\"DisplayFolder\" Type=\"Edm.String\" />" +
"        <Property Name=\"CodeKey\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"UserDefinedName\" Type=\"Edm.String\" />" +
"        <Property Name=\"TranslatedDisplayFolder\" Type=\"Edm.String\" />" +
"        <Property Name=\"NameProgText\" Type=\"Edm.String\" />" +
"        <Property Name=\"DisplayFolderProgText\" Type=\"Edm.String\" />" +
"        <Property Name=\"StructureItemType\" Type=\"Edm.String\" />" +
"        <Property Name=\"ConnectedStructureItemId\" Type=\"Edm.String\" />" +
"        <Property Name=\"WriteBackType\" Type=\"Edm.String\" />" +
"        <Property Name=\"WriteBackIdentity\" Type=\"Edm.String\" />" +
"        <Property Name=\"WbDisplayOrder\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />" +
"        <Property Name=\"WriteBackSelectable\" Type=\"Edm.Boolean\" />" +
"        <Property Name=\"WbValGenInServer\" Type=\"Edm.Boolean\" />" +
"        <NavigationProperty Name=\"ParamFunctions\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam)\">" +
"          <ReferentialConstraint Property=\"DimensionId\" ReferencedProperty=\"Id\" />" +
"          <ReferentialConstraint Property=\"DimensionItemId\" ReferencedProperty=\"ItemId\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <EntityType Name=\"XlrFactMapDimSource\">" +
"        <Key>" +
"          <PropertyRef Name=\"FactId\" />" +
"          <PropertyRef Name=\"DimensionId\" />" +
"          <PropertyRef Name=\"SourceType\" />" +
"        </Key>" +
"        <Property Name=\"luname\" Type=\"Edm.String\" MaxLength=\"80\" />" +
"        <Property Name=\"keyref\" Type=\"Edm.String\" MaxLength=\"4000\" />" +
"        <Property Name=\"FactId\" Type=\"Edm.String\" />" +
"        <Property Name=\"DimensionId\" Type=\"Edm.String\" />" +
"        <Property Name=\"SourceType\" Type=\"Edm.String\" />" +
"        <Property Name=\"DefaultSourceType\" Type=\"Edm.Decimal\" Precision=\"130\" Scale=\"130\" />" +
"        <Property Name=\"JoinIndicator\" Type=\"Edm.String\" />" +
"        <NavigationProperty Name=\"HintItems\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem)\">" +
"          <ReferentialConstraint Property=\"DimensionId\" ReferencedProperty=\"DimensionId\" />" +
"          <ReferentialConstraint Property=\"SourceType\" ReferencedProperty=\"SourceType\" />" +
"        </NavigationProperty>" +
"        <NavigationProperty Name=\"Indexes\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndex)\">" +
"          <ReferentialConstraint Property=\"DimensionId\" ReferencedProperty=\"DimensionId\" />" +
"          <ReferentialConstraint Property=\"SourceType\" ReferencedProperty=\"SourceType\" />" +
"        </NavigationProperty>" +
"      </EntityType>" +
"      <ComplexType Name=\"XlrSourceNavigatorCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceNavigator\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMap\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapZoomInUrlCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrl\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapDrillDownUrlCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrl\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapZoomInUrlItemCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapDrillDownUrlItemCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapItemCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapDimCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapDetailDimItemCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItem\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapSourceCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSource\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapSourceHintItemCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItem\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapSourceIndexCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndex\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapSourceIxItemCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItem\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapDimSourceHintItemCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapDimSourceIndexCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndex\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"XlrFactMapDimSourceIxItemCopyValues\">" +
"        <Property Name=\"ModifiedSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"StreamInfoRec\">" +
"        <Property Name=\"FileName\" Type=\"Edm.String\" />" +
"        <Property Name=\"MimeType\" Type=\"Edm.String\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"EntityDec\">" +
"        <Property Name=\"ETag\" Type=\"Edm.String\" />" +
"        <Property Name=\"Info\" Type=\"Edm.String\" />" +
"        <Property Name=\"Attr\" Type=\"Edm.String\" />" +
"      </ComplexType>" +
"      <ComplexType Name=\"ConfigEntityDec\">" +
"        <Property Name=\"ETag\" Type=\"Edm.String\" />" +
"        <Property Name=\"Info\" Type=\"Edm.String\" />" +
"        <Property Name=\"Attr\" Type=\"Edm.String\" />" +
"      </ComplexType>" +
"      <Function Name=\"XlrSourceNavigator_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrSourceNavigator\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceNavigator\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceNavigatorCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceNavigator\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMap_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMap\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMap\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMap\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMap_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMap\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMap)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMap\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMap_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMap\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMap)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMap\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapZoomInUrl_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapZoomInUrl\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrl\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrl\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapZoomInUrl_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapZoomInUrl\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrl)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrl\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapZoomInUrl_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapZoomInUrl\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrl)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrl\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDrillDownUrl_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDrillDownUrl\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrl\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrl\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDrillDownUrl_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDrillDownUrl\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrl)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrl\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDrillDownUrl_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDrillDownUrl\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrl)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrl\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapZoomInUrlItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapZoomInUrlItem\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapZoomInUrlItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapZoomInUrlItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapZoomInUrlItem_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapZoomInUrlItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDrillDownUrlItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDrillDownUrlItem\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDrillDownUrlItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDrillDownUrlItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDrillDownUrlItem_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDrillDownUrlItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapItem\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapItem_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDim_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDim\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDim_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDim\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDim_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDim\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDetailDimItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDetailDimItem\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItem\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDetailDimItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDetailDimItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItem)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDetailDimItem_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDetailDimItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItem)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSource_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSource\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSource\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSource\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSource_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSource\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSource)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSource\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSource_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSource\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSource)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSource\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSourceHintItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSourceHintItem\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItem\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSourceHintItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSourceHintItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItem)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSourceHintItem_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSourceHintItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItem)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSourceIndex_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSourceIndex\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndex\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndexCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndex\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSourceIndex_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSourceIndex\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndex)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndexCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndex\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSourceIndex_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSourceIndex\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndex)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndex\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSourceIxItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSourceIxItem\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItem\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSourceIxItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSourceIxItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItem)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapSourceIxItem_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapSourceIxItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItem)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDimSourceHintItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDimSourceHintItem\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDimSourceHintItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDimSourceHintItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDimSourceHintItem_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDimSourceHintItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDimSourceIndex_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDimSourceIndex\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndex\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndexCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndex\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDimSourceIndex_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDimSourceIndex\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndex)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndexCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndex\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDimSourceIndex_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDimSourceIndex\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndex)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndex\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDimSourceIxItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDimSourceIxItem\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDimSourceIxItem_DefaultCopy\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDimSourceIxItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem)\" Nullable=\"false\" />" +
"        <Parameter Name=\"CopyValues\" Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItemCopyValues\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem\" />" +
"      </Function>" +
"      <Function Name=\"XlrFactMapDimSourceIxItem_Default\" IsBound=\"true\">" +
"        <Parameter Name=\"XlrFactMapDimSourceIxItem\" Type=\"Collection(WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem)\" Nullable=\"false\" />" +
"        <ReturnType Type=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem\" />" +
"      </Function>" +
"      <EntityContainer Name=\"DefaultContainer\">" +
"        <EntitySet Name=\"Reference_XlrFactMapZoomInItem\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInItem\" />" +
"        <EntitySet Name=\"Reference_XlrFactMapDrillDownItem\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownItem\" />" +
"        <EntitySet Name=\"Reference_XlrFactMapDimItemFunctionalParam\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam\">" +
"          <NavigationPropertyBinding Path=\"Args\" Target=\"Reference_XlrFactMapDimItemFunctionalParamArgs\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"Reference_XlrFactMapDimItemFunctionalParamArgs\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs\" />" +
"        <EntitySet Name=\"Reference_XlrFactMapDimItem\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimItem\">" +
"          <NavigationPropertyBinding Path=\"ParamFunctions\" Target=\"Reference_XlrFactMapDimItemFunctionalParam\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"Reference_XlrFactMapDimSource\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSource\">" +
"          <NavigationPropertyBinding Path=\"HintItems\" Target=\"XlrFactMapDimSourceHintItemSet\" />" +
"          <NavigationPropertyBinding Path=\"Indexes\" Target=\"XlrFactMapDimSourceIndexSet\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"Reference_XlrFactMapZoomInUrl\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrl\">" +
"          <NavigationPropertyBinding Path=\"ZoomInUrlItems\" Target=\"Reference_XlrFactMapZoomInUrlItem\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"Reference_XlrFactMapDrillDownUrl\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrl\">" +
"          <NavigationPropertyBinding Path=\"DrillDownUrlItems\" Target=\"Reference_XlrFactMapDrillDownUrlItem\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"Reference_XlrFactMapZoomInUrlItem\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem\" />" +
"        <EntitySet Name=\"Reference_XlrFactMapDrillDownUrlItem\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem\" />" +
"        <EntitySet Name=\"Reference_XlrFactMapItem\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem\">" +
"          <NavigationPropertyBinding Path=\"ParamFunctions\" Target=\"Reference_XlrFactMapDimItemFunctionalParam\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"Reference_XlrFactMapDim\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim\">" +
"          <NavigationPropertyBinding Path=\"Items\" Target=\"Reference_XlrFactMapDimItem\" />" +
"          <NavigationPropertyBinding Path=\"DetailDimItems\" Target=\"Reference_XlrFactMapDetailDimItem\" />" +
"          <NavigationPropertyBinding Path=\"MapSources\" Target=\"Reference_XlrFactMapDimSource\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"Reference_XlrFactMapDetailDimItem\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItem\" />" +
"        <EntitySet Name=\"Reference_XlrFactMapSource\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSource\">" +
"          <NavigationPropertyBinding Path=\"HintItems\" Target=\"Reference_XlrFactMapSourceHintItem\" />" +
"          <NavigationPropertyBinding Path=\"Indexes\" Target=\"Reference_XlrFactMapSourceIndex\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"Reference_XlrFactMapSourceHintItem\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItem\" />" +
"        <EntitySet Name=\"Reference_XlrFactMapSourceIndex\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndex\">" +
"          <NavigationPropertyBinding Path=\"Items\" Target=\"Reference_XlrFactMapSourceIxItem\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"Reference_XlrFactMapSourceIxItem\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItem\" />" +
"        <EntitySet Name=\"Reference_XlrFactMapDimSourceIxItem\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem\" />" +
"        <EntitySet Name=\"XlrSourceNavigatorSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrSourceNavigator\" />" +
"        <EntitySet Name=\"XlrFactMapSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMap\">" +
"          <NavigationPropertyBinding Path=\"Items\" Target=\"Reference_XlrFactMapItem\" />" +
"          <NavigationPropertyBinding Path=\"Dimensions\" Target=\"Reference_XlrFactMapDim\" />" +
"          <NavigationPropertyBinding Path=\"MapSources\" Target=\"Reference_XlrFactMapSource\" />" +
"          <NavigationPropertyBinding Path=\"ZoomInItems\" Target=\"Reference_XlrFactMapZoomInItem\" />" +
"          <NavigationPropertyBinding Path=\"DrillDownItems\" Target=\"Reference_XlrFactMapDrillDownItem\" />" +
"          <NavigationPropertyBinding Path=\"ZoomInUrls\" Target=\"Reference_XlrFactMapZoomInUrl\" />" +
"          <NavigationPropertyBinding Path=\"DrillDownUrls\" Target=\"Reference_XlrFactMapDrillDownUrl\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapItem\">" +
"          <NavigationPropertyBinding Path=\"ParamFunctions\" Target=\"Reference_XlrFactMapDimItemFunctionalParam\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapDimSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDim\">" +
"          <NavigationPropertyBinding Path=\"Items\" Target=\"Reference_XlrFactMapDimItem\" />" +
"          <NavigationPropertyBinding Path=\"DetailDimItems\" Target=\"Reference_XlrFactMapDetailDimItem\" />" +
"          <NavigationPropertyBinding Path=\"MapSources\" Target=\"Reference_XlrFactMapDimSource\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapDimItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimItem\">" +
"          <NavigationPropertyBinding Path=\"ParamFunctions\" Target=\"Reference_XlrFactMapDimItemFunctionalParam\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapDetailDimItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDetailDimItem\" />" +
"        <EntitySet Name=\"XlrFactMapZoomInItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInItem\" />" +
"        <EntitySet Name=\"XlrFactMapDrillDownItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownItem\" />" +
"        <EntitySet Name=\"XlrFactMapSourceSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSource\">" +
"          <NavigationPropertyBinding Path=\"HintItems\" Target=\"Reference_XlrFactMapSourceHintItem\" />" +
"          <NavigationPropertyBinding Path=\"Indexes\" Target=\"Reference_XlrFactMapSourceIndex\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapSourceHintItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceHintItem\" />" +
"        <EntitySet Name=\"XlrFactMapSourceIndexSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIndex\">" +
"          <NavigationPropertyBinding Path=\"Items\" Target=\"Reference_XlrFactMapSourceIxItem\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapSourceIxItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapSourceIxItem\" />" +
"        <EntitySet Name=\"XlrFactMapDimItemFunctionalParamSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParam\">" +
"          <NavigationPropertyBinding Path=\"Args\" Target=\"Reference_XlrFactMapDimItemFunctionalParamArgs\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapDimItemFunctionalParamArgsSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimItemFunctionalParamArgs\" />" +
"        <EntitySet Name=\"XlrFactMapZoomInUrlSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrl\">" +
"          <NavigationPropertyBinding Path=\"ZoomInUrlItems\" Target=\"Reference_XlrFactMapZoomInUrlItem\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapZoomInUrlItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapZoomInUrlItem\" />" +
"        <EntitySet Name=\"XlrFactMapDrillDownUrlSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrl\">" +
"          <NavigationPropertyBinding Path=\"DrillDownUrlItems\" Target=\"Reference_XlrFactMapDrillDownUrlItem\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapDrillDownUrlItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDrillDownUrlItem\" />" +
"        <EntitySet Name=\"XlrFactMapDimSourceSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSource\">" +
"          <NavigationPropertyBinding Path=\"HintItems\" Target=\"XlrFactMapDimSourceHintItemSet\" />" +
"          <NavigationPropertyBinding Path=\"Indexes\" Target=\"XlrFactMapDimSourceIndexSet\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapDimSourceHintItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceHintItem\" />" +
"        <EntitySet Name=\"XlrFactMapDimSourceIndexSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIndex\">" +
"          <NavigationPropertyBinding Path=\"Items\" Target=\"Reference_XlrFactMapDimSourceIxItem\" />" +
"        </EntitySet>" +
"        <EntitySet Name=\"XlrFactMapDimSourceIxItemSet\" EntityType=\"WeltadorApp.BrClientReportDesignHandler.XlrFactMapDimSourceIxItem\" />" +
"      </EntityContainer>" +
"    </Schema>" +
"  </edmx:DataServices>" +
"</edmx:Edmx>";
            
            [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::Microsoft.OData.Edm.IEdmModel ParsedModel = LoadModelFromString();

            [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            public static global::Microsoft.OData.Edm.IEdmModel GetInstance() {
                return ParsedModel;
            }

            [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::Microsoft.OData.Edm.IEdmModel LoadModelFromString() {
                global::System.Xml.XmlReader reader = CreateXmlReader(Edmx);
                try {
                    System.Collections.Generic.IEnumerable<global::Microsoft.OData.Edm.Validation.EdmError> edmErrors;
                    global::Microsoft.OData.Edm.IEdmModel edmModel;
                    if (!global::Microsoft.OData.Edm.Csdl.CsdlReader.TryParse(reader, false, out edmModel, out edmErrors)) {
                        global::System.Text.StringBuilder errors = new global::System.Text.StringBuilder();
                        foreach (global::Microsoft.OData.Edm.Validation.EdmError error in edmErrors) {
                            errors.Append(error.ErrorMessage);
                            errors.Append("; ");
                        }
                        throw new global::System.InvalidOperationException(errors.ToString());
                    }
                    return edmModel;
                }
                finally {
                    ((global::System.IDisposable) (reader)).Dispose();
                }
            }

            [GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static global::System.Xml.XmlReader CreateXmlReader(string edmxToParse) {
                return global::System.Xml.XmlReader.Create(new global::System.IO.StringReader(edmxToParse));
            }
        }
        
    }
}
