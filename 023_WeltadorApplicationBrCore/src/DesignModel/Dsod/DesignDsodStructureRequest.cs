/*
 * Ties a structure request id to a Dsod id and a template id.
 */
using System;

namespace Weltador.Application.Br.Core.DesignModel.Dsod
{
    public class DesignDsodStructureRequest
    {
        public long DsodId { get; set; }
        public String TemplateId { get; set; }
        public long StructureRequestId { get; set; }
    }
}
