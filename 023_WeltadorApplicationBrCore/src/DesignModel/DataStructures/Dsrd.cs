/*
 * Holds a Dsrd record: a file path, template and Dsod ids, a min/max separator string, and five
 * lists of DsrdBase children covering parameter, CSV and global parameter values, structure
 * responses and result sets. The constructor creates every list, and ClearArrays empties them
 * recursively.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class Dsrd : DsrdBase
    {
        public string FilePath { get; set; }
        public string TemplateId { get; set; }
        public long DsodId { get; set; }
        public string MinMaxSeparator { get; set; }
        
        public List<DsrdParameterValue> ParameterValues { get; set; }
        public List<DsrdCsvValue> CsvValues { get; set; }
        public List<DsrdGpValue> GlobalParameterValues { get; set; }

        public List<DsrdStructResponse> XlrStructResponses { get; set; }
        public List<DsrdResultSet> ResultSets { get; set; }

        /// <summary>
        /// Every list starts empty rather than null, so callers can add to it at once and
        /// ClearArrays can loop over it without a null check.
        /// </summary>
        public Dsrd()
        {
            ParameterValues = new List<DsrdParameterValue>();
            CsvValues = new List<DsrdCsvValue>();
            GlobalParameterValues = new List<DsrdGpValue>();

            XlrStructResponses = new List<DsrdStructResponse>();
            ResultSets = new List<DsrdResultSet>();
        }

        /// <summary>
        /// Each child's ClearArrays runs before its list is cleared, so nested lists are emptied
        /// too: a result set first empties its items and rows, and each row empties its values,
        /// before ResultSets itself is cleared.
        /// </summary>
        public override void ClearArrays()
        {
            foreach (DsrdParameterValue p in ParameterValues)
            {
                p.ClearArrays();
            }
            ParameterValues.Clear();

            foreach (DsrdCsvValue csv in CsvValues)
            {
                csv.ClearArrays();
            }
            CsvValues.Clear();

            foreach (DsrdGpValue gp in GlobalParameterValues)
            {
                gp.ClearArrays();
            }
            GlobalParameterValues.Clear();

            foreach (DsrdStructResponse strucResponse in XlrStructResponses)
            {
                strucResponse.ClearArrays();
            }
            XlrStructResponses.Clear();

            foreach (DsrdResultSet rs in ResultSets)
            {
                rs.ClearArrays();
            }
            ResultSets.Clear();
        }
    }
}
