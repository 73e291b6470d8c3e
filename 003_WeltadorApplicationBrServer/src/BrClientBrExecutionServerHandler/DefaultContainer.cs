#pragma warning disable 1591

namespace Weltador.Application.Br.Server.BrClientBrExecutionServerHandler
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.OData.Client;
    using Microsoft.OData.Edm;
    
    /// <summary>
    /// There are no comments for DefaultContainer in the schema.
    /// </summary>
    public class DefaultContainer : Microsoft.OData.Client.DataServiceContext
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrBresReportInfo> _Reference_XlrBresReportInfo;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrBresReportQueue> _Reference_XlrBresReportQueue;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrBresReportQueueMember> _Reference_XlrBresReportQueueMember;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrBaes> _XlrBaesSet;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrBresReportQueue> _XlrBresReportQueueSet;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrBresReportQueueMember> _XlrBresReportQueueMemberSet;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrBresReportInfo> _XlrBresReportInfoSet;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<XlrBresServerLog> _XlrBresServerLogSet;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private Microsoft.OData.Client.DataServiceQuery<ExcelReportArchive> _ExcelReportArchiveSet;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public DefaultContainer(System.Uri serviceRoot) : 
                base(serviceRoot, Microsoft.OData.Client.ODataProtocolVersion.V4)
        {
            this.ResolveName = new System.Func<System.Type, string>(this.ResolveNameFromType);
            this.ResolveType = new System.Func<string, System.Type>(this.ResolveTypeFromName);
            this.Format.LoadServiceModel = GeneratedEdmModel.GetInstance;
            this.Format.UseJson();
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected System.Type ResolveTypeFromName(string typeName)
        {
            System.Type resolvedType = this.DefaultResolveType(typeName, "WeltadorApp.BrClientBrExecutionServerHandler", "Weltador.Application.Br.Server.BrClientBrExecutionServerHandler");
            if ((resolvedType != null))
            {
                return resolvedType;
            }
            return null;
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        protected string ResolveNameFromType(System.Type clientType)
        {
            if (clientType.Namespace.Equals("Weltador.Application.Br.Server.BrClientBrExecutionServerHandler", System.StringComparison.Ordinal))
            {
                return ("WeltadorApp.BrClientBrExecutionServerHandler." + clientType.Name);
            }
            return clientType.FullName;
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrBresReportInfo> Reference_XlrBresReportInfo
        {
            get
            {
                if ((this._Reference_XlrBresReportInfo == null))
                {
                    this._Reference_XlrBresReportInfo = base.CreateQuery<XlrBresReportInfo>("Reference_XlrBresReportInfo");
                }
                return this._Reference_XlrBresReportInfo;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrBresReportQueue> Reference_XlrBresReportQueue
        {
            get
            {
                if ((this._Reference_XlrBresReportQueue == null))
                {
                    this._Reference_XlrBresReportQueue = base.CreateQuery<XlrBresReportQueue>("Reference_XlrBresReportQueue");
                }
                return this._Reference_XlrBresReportQueue;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrBresReportQueueMember> Reference_XlrBresReportQueueMember
        {
            get
            {
                if ((this._Reference_XlrBresReportQueueMember == null))
                {
                    this._Reference_XlrBresReportQueueMember = base.CreateQuery<XlrBresReportQueueMember>("Reference_XlrBresReportQueueMember");
                }
                return this._Reference_XlrBresReportQueueMember;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrBaes> XlrBaesSet
        {
            get
            {
                if ((this._XlrBaesSet == null))
                {
                    this._XlrBaesSet = base.CreateQuery<XlrBaes>("XlrBaesSet");
                }
                return this._XlrBaesSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrBresReportQueue> XlrBresReportQueueSet
        {
            get
            {
                if ((this._XlrBresReportQueueSet == null))
                {
                    this._XlrBresReportQueueSet = base.CreateQuery<XlrBresReportQueue>("XlrBresReportQueueSet");
                }
                return this._XlrBresReportQueueSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrBresReportQueueMember> XlrBresReportQueueMemberSet
        {
            get
            {
                if ((this._XlrBresReportQueueMemberSet == null))
                {
                    this._XlrBresReportQueueMemberSet = base.CreateQuery<XlrBresReportQueueMember>("XlrBresReportQueueMemberSet");
                }
                return this._XlrBresReportQueueMemberSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrBresReportInfo> XlrBresReportInfoSet
        {
            get
            {
                if ((this._XlrBresReportInfoSet == null))
                {
                    this._XlrBresReportInfoSet = base.CreateQuery<XlrBresReportInfo>("XlrBresReportInfoSet");
                }
                return this._XlrBresReportInfoSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<XlrBresServerLog> XlrBresServerLogSet
        {
            get
            {
                if ((this._XlrBresServerLogSet == null))
                {
                    this._XlrBresServerLogSet = base.CreateQuery<XlrBresServerLog>("XlrBresServerLogSet");
                }
                return this._XlrBresServerLogSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public Microsoft.OData.Client.DataServiceQuery<ExcelReportArchive> ExcelReportArchiveSet
        {
            get
            {
                if ((this._ExcelReportArchiveSet == null))
                {
                    this._ExcelReportArchiveSet = base.CreateQuery<ExcelReportArchive>("ExcelReportArchiveSet");
                }
                return this._ExcelReportArchiveSet;
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrBresReportInfo(XlrBresReportInfo xlrBresReportInfo)
        {
            base.AddObject("Reference_XlrBresReportInfo", xlrBresReportInfo);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrBresReportQueue(XlrBresReportQueue xlrBresReportQueue)
        {
            base.AddObject("Reference_XlrBresReportQueue", xlrBresReportQueue);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToReference_XlrBresReportQueueMember(XlrBresReportQueueMember xlrBresReportQueueMember)
        {
            base.AddObject("Reference_XlrBresReportQueueMember", xlrBresReportQueueMember);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrBaesSet(XlrBaes xlrBaes)
        {
            base.AddObject("XlrBaesSet", xlrBaes);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrBresReportQueueSet(XlrBresReportQueue xlrBresReportQueue)
        {
            base.AddObject("XlrBresReportQueueSet", xlrBresReportQueue);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrBresReportQueueMemberSet(XlrBresReportQueueMember xlrBresReportQueueMember)
        {
            base.AddObject("XlrBresReportQueueMemberSet", xlrBresReportQueueMember);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrBresReportInfoSet(XlrBresReportInfo xlrBresReportInfo)
        {
            base.AddObject("XlrBresReportInfoSet", xlrBresReportInfo);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToXlrBresServerLogSet(XlrBresServerLog xlrBresServerLog)
        {
            base.AddObject("XlrBresServerLogSet", xlrBresServerLog);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        public void AddToExcelReportArchiveSet(ExcelReportArchive excelReportArchive)
        {
            base.AddObject("ExcelReportArchiveSet", excelReportArchive);
        }
        public Microsoft.OData.Client.DataServiceActionQuerySingle<string> InitializeRenderingQueue(string MachineName)
        {
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<string>(this, BaseUri.OriginalString.Trim('/') + "/InitializeRenderingQueue", new Microsoft.OData.Client.BodyOperationParameter("MachineName", MachineName));
        }
        public Microsoft.OData.Client.DataServiceActionQuerySingle<string> GetReportToRender(string MachineName, string ServiceName)
        {
            return new Microsoft.OData.Client.DataServiceActionQuerySingle<string>(this, BaseUri.OriginalString.Trim('/') + "/GetReportToRender", new Microsoft.OData.Client.BodyOperationParameter("MachineName", MachineName), new Microsoft.OData.Client.BodyOperationParameter("ServiceName", ServiceName));
        }
        public Microsoft.OData.Client.DataServiceActionQuery SetReportStatusToReadyForRendering(string ReportId, Nullable<decimal> ResultKey)
        {
            return new Microsoft.OData.Client.DataServiceActionQuery(this, BaseUri.OriginalString.Trim('/') + "/SetReportStatusToReadyForRendering", new Microsoft.OData.Client.BodyOperationParameter("ReportId", ReportId), new Microsoft.OData.Client.BodyOperationParameter("ResultKey", ResultKey));
        }
        public Microsoft.OData.Client.DataServiceActionQuery SaveRenderedReport(string ReportId, Nullable<decimal> ResultKey, string ReportFileObjkey, string PdfReportFileObjkey)
        {
            return new Microsoft.OData.Client.DataServiceActionQuery(this, BaseUri.OriginalString.Trim('/') + "/SaveRenderedReport", new Microsoft.OData.Client.BodyOperationParameter("ReportId", ReportId), new Microsoft.OData.Client.BodyOperationParameter("ResultKey", ResultKey), new Microsoft.OData.Client.BodyOperationParameter("ReportFileObjkey", ReportFileObjkey), new Microsoft.OData.Client.BodyOperationParameter("PdfReportFileObjkey", PdfReportFileObjkey));
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
        private abstract class GeneratedEdmModel
        {
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private const string Edmx = @"<edmx:Edmx Version=""4.0"" xmlns:edmx=""http://docs.oasis-open.org/odata/ns/edmx"">
  <edmx:DataServices>
    <Schema xmlns=""http://docs.oasis-open.org/odata/ns/edm"" Namespace=""WeltadorApp.BrClientBrExecutionServerHandler"">
      <EnumType Name=""XlrBaesRenderingStatus"" IsFlags=""false"" UnderlyingType=""Edm.Int32"">
        <Member Name=""RenderingInProgress"" Value=""0"" />
        <Member Name=""ReadyForRendering"" Value=""1"" />
        <Member Name=""RenderingCompleted"" Value=""2"" />
        <Member Name=""Error"" Value=""3"" />
      </EnumType>
      <EnumType Name=""BresMessageType"" IsFlags=""false"" UnderlyingType=""Edm.Int32"">
        <Member Name=""Error"" Value=""0"" />
        <Member Name=""Warning"" Value=""1"" />
        <Member Name=""Information"" Value=""2"" />
        <Member Name=""FailureAudit"" Value=""3"" />
      </EnumType>
      <EntityType Name=""XlrBaes"">
        <Key>
          <PropertyRef Name=""MachineName"" />
        </Key>
        <Property Name=""luname"" Type=""Edm.String"" MaxLength=""80"" />
        <Property Name=""keyref"" Type=""Edm.String"" MaxLength=""4000"" />
        <Property Name=""Objgrants"" Type=""Edm.String"" MaxLength=""2000"" />
        <Property Name=""MachineName"" Type=""Edm.String"" MaxLength=""100"" />
        <Property Name=""LastAccessed"" Type=""Edm.DateTimeOffset"" />
        <Property Name=""PollingInterval"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
        <Property Name=""MaxExcelApplications"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
        <Property Name=""WorkingFolder"" Type=""Edm.String"" MaxLength=""260"" />
        <Property Name=""ErrorReportsFolder"" Type=""Edm.String"" MaxLength=""260"" />
        <Property Name=""ExecutedReportsFolder"" Type=""Edm.String"" MaxLength=""260"" />
        <Property Name=""DistributionFolder"" Type=""Edm.String"" MaxLength=""260"" />
        <Property Name=""SaveErrorReports"" Type=""Edm.Boolean"" />
        <Property Name=""SaveExecutedReports"" Type=""Edm.Boolean"" />
        <Property Name=""DistributeReports"" Type=""Edm.Boolean"" />
        <Property Name=""MaxReportExecutionLifeTime"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
        <Property Name=""LogEnabled"" Type=""Edm.Boolean"" />
        <Property Name=""Active"" Type=""Edm.Boolean"" />
        <Property Name=""CreatedBy"" Type=""Edm.String"" MaxLength=""100"" />
        <Property Name=""CreatedDate"" Type=""Edm.DateTimeOffset"" />
      </EntityType>
      <EntityType Name=""XlrBresServerLog"">
        <Key>
          <PropertyRef Name=""MachineName"" />
          <PropertyRef Name=""RowNumber"" />
        </Key>
        <Property Name=""luname"" Type=""Edm.String"" MaxLength=""80"" />
        <Property Name=""keyref"" Type=""Edm.String"" MaxLength=""4000"" />
        <Property Name=""Objgrants"" Type=""Edm.String"" MaxLength=""2000"" />
        <Property Name=""MachineName"" Type=""Edm.String"" MaxLength=""100"" />
        <Property Name=""RowNumber"" Type=""Edm.Decimal"" Precision=""130"" Scale=""0"" />
        <Property Name=""LogMessage"" Type=""Edm.String"" MaxLength=""4000"" />
        <Property Name=""MessageType"" Type=""WeltadorApp.BrClientBrExecutionServerHandler.BresMessageType"" />
        <Property Name=""LoggedDateTime"" Type=""Edm.DateTimeOffset"" />
        <Property Name=""RowNumberDisplay"" Type=""Edm.Decimal"" Precision=""130"" Scale=""0"" />
      </EntityType>
      <EntityType Name=""ExcelReportArchive"">
        <Key>
          <PropertyRef Name=""ReportId"" />
          <PropertyRef Name=""ResultKey"" />
        </Key>
        <Property Name=""luname"" Type=""Edm.String"" MaxLength=""80"" />
        <Property Name=""keyref"" Type=""Edm.String"" MaxLength=""4000"" />
        <Property Name=""Objgrants"" Type=""Edm.String"" MaxLength=""2000"" />
        <Property Name=""ReportId"" Type=""Edm.String"" MaxLength=""30"" />
        <Property Name=""ResultKey"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
        <Property Name=""ReportResultId"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
        <Property Name=""StoredAsPdf"" Type=""Edm.Boolean"" />
        <Property Name=""ReportFile"" Type=""Edm.Stream"" />
        <Property Name=""PdfReportFile"" Type=""Edm.Stream"" />
        <Property Name=""CreatedBy"" Type=""Edm.String"" MaxLength=""100"" />
        <Property Name=""CreatedDate"" Type=""Edm.Date"" />
        <Property Name=""ReportFileObjKey"" Type=""Edm.String"" />
        <Property Name=""PdfReportFileObjKey"" Type=""Edm.String"" />
      </EntityType>
      <EntityType Name=""XlrReportRenderingInfo"">
        <Key>
          <PropertyRef Name=""ReportId"" />
          <PropertyRef Name=""ResultKey"" />
        </Key>
        <Property Name=""luname"" Type=""Edm.String"" MaxLength=""80"" />
        <Property Name=""keyref"" Type=""Edm.String"" MaxLength=""4000"" />
        <Property Name=""Objgrants"" Type=""Edm.String"" MaxLength=""2000"" />
        <Property Name=""ReportId"" Type=""Edm.String"" MaxLength=""30"" />
        <Property Name=""ResultKey"" Type=""Edm.Decimal"" Precision=""130"" Scale=""0"" />
        <Property Name=""MachineName"" Type=""Edm.String"" MaxLength=""100"" />
        <Property Name=""ServiceName"" Type=""Edm.String"" MaxLength=""100"" />
        <Property Name=""ReportResultId"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
        <Property Name=""RenderingStatus"" Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBaesRenderingStatus"" />
        <Property Name=""PostRenderHelperAttr"" Type=""Edm.String"" MaxLength=""2000"" />
        <Property Name=""ExecutionCompletedDate"" Type=""Edm.DateTimeOffset"" />
        <Property Name=""PublishedTemplateId"" Type=""Edm.String"" MaxLength=""100"" />
        <Property Name=""ModifiedBy"" Type=""Edm.String"" MaxLength=""100"" />
        <Property Name=""ModifiedDate"" Type=""Edm.DateTimeOffset"" />
        <Property Name=""CreatedBy"" Type=""Edm.String"" MaxLength=""100"" />
        <Property Name=""CreatedDate"" Type=""Edm.DateTimeOffset"" />
      </EntityType>
      <EntityType Name=""XlrBresReportInfo"">
        <Key>
          <PropertyRef Name=""ReportId"" />
          <PropertyRef Name=""ResultKey"" />
        </Key>
        <Property Name=""luname"" Type=""Edm.String"" MaxLength=""80"" />
        <Property Name=""keyref"" Type=""Edm.String"" MaxLength=""4000"" />
        <Property Name=""ReportId"" Type=""Edm.String"" />
        <Property Name=""ResultKey"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
        <Property Name=""TemplateId"" Type=""Edm.String"" />
        <Property Name=""TemplateFile"" Type=""Edm.Stream"" />
        <Property Name=""FileName"" Type=""Edm.String"" />
        <Property Name=""CompressResult"" Type=""Edm.Boolean"" />
        <Property Name=""CompressedReportData"" Type=""Edm.Stream"" />
        <Property Name=""ShowWithPdf"" Type=""Edm.Boolean"" />
      </EntityType>
      <EntityType Name=""XlrBresReportQueue"">
        <Key>
          <PropertyRef Name=""Objkey"" />
        </Key>
        <Property Name=""luname"" Type=""Edm.String"" MaxLength=""80"" />
        <Property Name=""keyref"" Type=""Edm.String"" MaxLength=""4000"" />
        <Property Name=""Objkey"" Type=""Edm.String"" MaxLength=""50"" />
        <Property Name=""ParentObjkey"" Type=""Edm.String"" MaxLength=""50"" />
        <Property Name=""Objmodified"" Type=""Edm.Date"" />
        <Property Name=""ObjCreatedBy"" Type=""Edm.String"" MaxLength=""50"" />
        <NavigationProperty Name=""ReportQueueMembers"" Type=""Collection(WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportQueueMember)"">
          <ReferentialConstraint Property=""Objkey"" ReferencedProperty=""ParentObjkey"" />
        </NavigationProperty>
      </EntityType>
      <EntityType Name=""XlrBresReportQueueMember"">
        <Key>
          <PropertyRef Name=""Objkey"" />
        </Key>
        <Property Name=""luname"" Type=""Edm.String"" MaxLength=""80"" />
        <Property Name=""keyref"" Type=""Edm.String"" MaxLength=""4000"" />
        <Property Name=""Objkey"" Type=""Edm.String"" MaxLength=""50"" />
        <Property Name=""ParentObjkey"" Type=""Edm.String"" MaxLength=""50"" />
        <Property Name=""Objmodified"" Type=""Edm.Date"" />
        <Property Name=""ObjCreatedBy"" Type=""Edm.String"" MaxLength=""50"" />
        <Property Name=""ReportId"" Type=""Edm.String"" />
        <Property Name=""ResultKey"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
      </EntityType>
      <ComplexType Name=""XlrBaesCopyValues"">
        <Property Name=""ModifiedSource"" Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBaes"" />
      </ComplexType>
      <ComplexType Name=""XlrBresServerLogCopyValues"">
        <Property Name=""ModifiedSource"" Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresServerLog"" />
      </ComplexType>
      <ComplexType Name=""StreamInfoRec"">
        <Property Name=""FileName"" Type=""Edm.String"" />
        <Property Name=""MimeType"" Type=""Edm.String"" />
      </ComplexType>
      <ComplexType Name=""EntityDec"">
        <Property Name=""ETag"" Type=""Edm.String"" />
        <Property Name=""Info"" Type=""Edm.String"" />
        <Property Name=""Attr"" Type=""Edm.String"" />
      </ComplexType>
      <ComplexType Name=""ConfigEntityDec"">
        <Property Name=""ETag"" Type=""Edm.String"" />
        <Property Name=""Info"" Type=""Edm.String"" />
        <Property Name=""Attr"" Type=""Edm.String"" />
      </ComplexType>
      <Action Name=""InitializeRenderingQueue"" IsBound=""false"">
        <Parameter Name=""MachineName"" Type=""Edm.String"" />
        <ReturnType Type=""Edm.String"" />
      </Action>
      <Action Name=""GetReportToRender"" IsBound=""false"">
        <Parameter Name=""MachineName"" Type=""Edm.String"" />
        <Parameter Name=""ServiceName"" Type=""Edm.String"" />
        <ReturnType Type=""Edm.String"" />
      </Action>
      <Action Name=""SetReportStatusToReadyForRendering"" IsBound=""false"">
        <Parameter Name=""ReportId"" Type=""Edm.String"" />
        <Parameter Name=""ResultKey"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
      </Action>
      <Action Name=""SaveRenderedReport"" IsBound=""false"">
        <Parameter Name=""ReportId"" Type=""Edm.String"" />
        <Parameter Name=""ResultKey"" Type=""Edm.Decimal"" Precision=""130"" Scale=""130"" />
        <Parameter Name=""ReportFileObjkey"" Type=""Edm.String"" />
        <Parameter Name=""PdfReportFileObjkey"" Type=""Edm.String"" />
      </Action>
      <Function Name=""XlrBaes_DefaultCopy"" IsBound=""true"">
        <Parameter Name=""XlrBaes"" Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBaes"" Nullable=""false"" />
        <Parameter Name=""CopyValues"" Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBaesCopyValues"" />
        <ReturnType Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBaes"" />
      </Function>
      <Function Name=""XlrBresServerLog_DefaultCopy"" IsBound=""true"">
        <Parameter Name=""XlrBresServerLog"" Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresServerLog"" Nullable=""false"" />
        <Parameter Name=""CopyValues"" Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresServerLogCopyValues"" />
        <ReturnType Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresServerLog"" />
      </Function>
      <Function Name=""XlrBresServerLog_DefaultCopy"" IsBound=""true"">
        <Parameter Name=""XlrBresServerLog"" Type=""Collection(WeltadorApp.BrClientBrExecutionServerHandler.XlrBresServerLog)"" Nullable=""false"" />
        <Parameter Name=""CopyValues"" Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresServerLogCopyValues"" />
        <ReturnType Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresServerLog"" />
      </Function>
      <Function Name=""XlrBresServerLog_Default"" IsBound=""true"">
        <Parameter Name=""XlrBresServerLog"" Type=""Collection(WeltadorApp.BrClientBrExecutionServerHandler.XlrBresServerLog)"" Nullable=""false"" />
        <ReturnType Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresServerLog"" />
      </Function>
      <Function Name=""XlrBresReportQueue_Default"" IsBound=""true"">
        <Parameter Name=""XlrBresReportQueue"" Type=""Collection(WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportQueue)"" Nullable=""false"" />
        <ReturnType Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportQueue"" />
      </Function>
      <Function Name=""XlrBresReportQueueMember_Default"" IsBound=""true"">
        <Parameter Name=""XlrBresReportQueueMember"" Type=""Collection(WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportQueueMember)"" Nullable=""false"" />
        <ReturnType Type=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportQueueMember"" />
      </Function>
      <EntityContainer Name=""DefaultContainer"">
        <EntitySet Name=""Reference_XlrBresReportInfo"" EntityType=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportInfo"" />
        <EntitySet Name=""Reference_XlrBresReportQueue"" EntityType=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportQueue"">
          <NavigationPropertyBinding Path=""ReportQueueMembers"" Target=""Reference_XlrBresReportQueueMember"" />
        </EntitySet>
        <EntitySet Name=""Reference_XlrBresReportQueueMember"" EntityType=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportQueueMember"" />
        <EntitySet Name=""XlrBaesSet"" EntityType=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBaes"" />
        <EntitySet Name=""XlrBresReportQueueSet"" EntityType=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportQueue"">
          <NavigationPropertyBinding Path=""ReportQueueMembers"" Target=""Reference_XlrBresReportQueueMember"" />
        </EntitySet>
        <EntitySet Name=""XlrBresReportQueueMemberSet"" EntityType=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportQueueMember"" />
        <EntitySet Name=""XlrBresReportInfoSet"" EntityType=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresReportInfo"" />
        <EntitySet Name=""XlrBresServerLogSet"" EntityType=""WeltadorApp.BrClientBrExecutionServerHandler.XlrBresServerLog"" />
        <EntitySet Name=""ExcelReportArchiveSet"" EntityType=""WeltadorApp.BrClientBrExecutionServerHandler.ExcelReportArchive"" />
        <ActionImport Name=""InitializeRenderingQueue"" Action=""WeltadorApp.BrClientBrExecutionServerHandler.InitializeRenderingQueue"" />
        <ActionImport Name=""GetReportToRender"" Action=""WeltadorApp.BrClientBrExecutionServerHandler.GetReportToRender"" />
        <ActionImport Name=""SetReportStatusToReadyForRendering"" Action=""WeltadorApp.BrClientBrExecutionServerHandler.SetReportStatusToReadyForRendering"" />
        <ActionImport Name=""SaveRenderedReport"" Action=""WeltadorApp.BrClientBrExecutionServerHandler.SaveRenderedReport"" />
      </EntityContainer>
    </Schema>
  </edmx:DataServices>
</edmx:Edmx>";
            
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static Microsoft.OData.Edm.IEdmModel ParsedModel = LoadModelFromString();
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            public static Microsoft.OData.Edm.IEdmModel GetInstance()
            {
                return ParsedModel;
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static Microsoft.OData.Edm.IEdmModel LoadModelFromString()
            {
                System.Xml.XmlReader reader = CreateXmlReader(Edmx);
                try
                {
                    System.Collections.Generic.IEnumerable<Microsoft.OData.Edm.Validation.EdmError> errors;
                    Microsoft.OData.Edm.IEdmModel model;
                    if ((Microsoft.OData.Edm.Csdl.CsdlReader.TryParse(reader, false, out model, out errors) == false))
                    {
                        System.Text.StringBuilder errorsBuilder = new System.Text.StringBuilder();
                        foreach (Microsoft.OData.Edm.Validation.EdmError error in errors)
                        {
                            errorsBuilder.Append(error.ErrorMessage);
                            errorsBuilder.Append("; ");
                        }
                        throw new System.InvalidOperationException(errorsBuilder.ToString());
                    }
                    return model;
                }
                finally
                {
                    ((System.IDisposable)(reader)).Dispose();
                }
            }
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.OData.Client.Design.T4", "2.7.0")]
            private static System.Xml.XmlReader CreateXmlReader(string edmxToParse)
            {
                return System.Xml.XmlReader.Create(new System.IO.StringReader(edmxToParse));
            }
        }
    }
}
#pragma warning restore 1591
