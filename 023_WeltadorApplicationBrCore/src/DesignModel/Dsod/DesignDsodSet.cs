/*
 * One set inside a Dsod, with its category, source type and ExecuteSql flag, plus lists of
 * groupings, criteria and display items. Each child repeats DsodId, SetId and TemplateId, and
 * nothing here checks that they match the set's own values.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.Dsod
{
    public class DesignDsodSet
    {
        public long DsodId { get; set; }
        public long SetId { get; set; }
        public string TemplateId { get; set; }
        public string DsodSetCategory { get; set; }
        public bool ExecuteSql { get; set; }
        public string SourceType { get; set; }

        public List<DesignDsodGrouping> Groupings { get; set; } = new List<DesignDsodGrouping>();
        public List<DesignDsodCriteria> Criterias { get; set; } = new List<DesignDsodCriteria>();
        public List<DesignDsodDisplayItem> DisplayItems { get; set; } = new List<DesignDsodDisplayItem>();
    }
}
