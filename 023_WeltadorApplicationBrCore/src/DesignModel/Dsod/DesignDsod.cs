/*
 * A Dsod definition identified by DsodId and TemplateId, holding its sets and structure requests;
 * both lists start empty.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.Dsod
{
    public class DesignDsod
    {
        public long DsodId { get; set; }
        public string SourceType { get; set; }
        public string TemplateId { get; set; }
        public List<DesignDsodSet> Sets { get; set; } = new List<DesignDsodSet>();
        public List<DesignDsodStructureRequest> StructureRequests { get; set; } = new List<DesignDsodStructureRequest>();
    }
}
