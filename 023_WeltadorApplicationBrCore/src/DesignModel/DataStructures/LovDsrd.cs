/*
 * Wraps a Dsrd with FilePath, LovMaxLimit and MoreRecordsThanMaxExist; the constructor creates an
 * empty inner Dsrd, and ClearArrays only clears that one.
 */
namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class LovDsrd : DsrdBase
    {
        public string FilePath { get; set; }
        public bool MoreRecordsThanMaxExist { get; set; }
        public double LovMaxLimit { get; set; }
        public Dsrd Dsrd { get; set; }

        public LovDsrd()
        {
            Dsrd = new Dsrd();
        }

        public override void ClearArrays()
        {
            Dsrd.ClearArrays();
        }
    }
}
