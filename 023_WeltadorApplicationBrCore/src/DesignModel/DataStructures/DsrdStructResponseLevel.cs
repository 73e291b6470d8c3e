/*
 * One level of a structure response; levels link to parents only through the ParentLevelId string.
 */
namespace Weltador.Application.Br.Core.DesignModel.DataStructures
{
    public class DsrdStructResponseLevel : DsrdBase
    {
        public long ResponseId { get; set; }
        public string LevelId { get; set; }
        public string LevelIdDescription { get; set; }
        public string ParentLevelId { get; set; }
    }
}
