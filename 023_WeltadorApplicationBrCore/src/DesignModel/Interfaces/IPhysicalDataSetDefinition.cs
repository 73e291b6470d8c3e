/*
 * Exposes the generic data set definitions joined into a physical one.
 */
using System.Collections.Generic;

namespace Weltador.Application.Br.Core.DesignModel.Interfaces {

    public interface IPhysicalDataSetDefinition {
        List<IDataSetDefinitionGeneric> JoinedDataSets { get; }
    }
}
