/*
 * One result set of a Dsrd, identified by result set, template, Dsod and set ids, holding its item
 * descriptions, its rows, and row-count and timing figures. ClearArrays empties the items and then
 * the rows, and each row empties its values first.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdResultSet : DsrdBase
    {
        public long ResultSetId { get; set; }
        public string TemplateId { get; set; }
        public long DsodId { get; set; }
        public long SetId { get; set; }
        public bool MinMaxUsed { get; set; }
        public string ResultCategory { get; set; }
        public string UsedSourceType { get; set; }

        public List<DsrdResultItem> ResultItems { get; set; }
        public List<DsrdResultRow> ResultRows { get; set; }

        /// <summary>
        /// TooManyRows and NumberOfRows are only stored here; nothing in this type sets them or
        /// checks them against the size of ResultRows.
        /// </summary>
        public bool TooManyRows { get; set; }
        public long NumberOfRows { get; set; }
        public long ExecutionTime { get; set; }
        public double ExeTimePrecise { get; set; }

        public DsrdResultSet()
        {
            ResultItems = new List<DsrdResultItem>();
            ResultRows = new List<DsrdResultRow>();
        }

        public override void ClearArrays()
        {
            foreach (DsrdResultItem p in ResultItems)
            {
                p.ClearArrays();
            }
            ResultItems.Clear();

            foreach (DsrdResultRow r in ResultRows)
            {
                r.ClearArrays();
            }
            ResultRows.Clear();
        }
    }
}
