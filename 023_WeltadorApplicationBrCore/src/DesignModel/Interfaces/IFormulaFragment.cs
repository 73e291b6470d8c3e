/*
 * A formula piece with its field name and a settable MetaDataItem.
 */
using Weltador.Application.Br.Core.DesignModel.MetaDataModel;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces
{
    public interface IFormulaFragment
    {
        string FieldName { get; }
        MetaDataItem Item { get; set; }
    }
}
