/*
 * Pairs a CsvName with its string CsvValue, with no child lists.
 */
namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdCsvValue : DsrdBase
    {
        public string CsvName { get; set; }
        public string CsvValue { get; set; }
    }
}
