/*
 * One result row: a row id and a list of DsrdResultValue entries, each an item number and a string
 * value.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdResultRow : DsrdBase
    {
        public long RowId { get; set; }
        public List<DsrdResultValue> ResultValues { get; set; }

        public DsrdResultRow()
        {
            ResultValues = new List<DsrdResultValue>();
        }

        /// <summary>
        /// DsrdResultValue keeps the inherited no-op, so in effect this only empties ResultValues.
        /// </summary>
        public override void ClearArrays()
        {
            foreach (DsrdResultValue r in ResultValues)
            {
                r.ClearArrays();
            }
            ResultValues.Clear();
        }
    }
}
