/*
 * IConstructorArgs that bundles a request id with a structure item's id, description and value.
 * The constructor only assigns these four properties, which all remain settable afterwards.
 */
namespace Weltador.Application.Br.Core.Interfaces.ConstructorArgs
{
    public class AnalyticalStructureConstructorArgs: IConstructorArgs
    {
        public AnalyticalStructureConstructorArgs(int requestId, string structureItemId, string structureItemDesc, string structureItemValue)
        {
            RequestId = requestId;
            StructureItemId = structureItemId;
            StructureItemDesc = structureItemDesc;
            StructureItemValue = structureItemValue;
        }
        public string StructureItemValue { get; set; }

        public string StructureItemDesc { get; set; }

        public int RequestId { get; set; }

        public string StructureItemId { get; set; }
    }
}
