/*
 * A template with description, visibility, ordering and output flags and its list of Dsods; the
 * parent template is referred to by its ParentTemplateId string, not by an object.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.Dsod
{
    public class DesignDsodTemplate
    {
        public string Description { get; set; }
        public bool SystemDefined { get; set; }
        public bool PossibleToOrder { get; set; }
        public bool VisibleInClient { get; set; }
        public string ParentTemplateId { get; set; }
        public string TemplateId { get; set; }
        public bool CompressResult { get; set; }
        public bool ShowWithPdf { get; set; }

        public List<DesignDsod> Dsods { get; set; } = new List<DesignDsod>();
    }
}
