/*
 * Holds a list of LovParentItem entries that starts empty, so it is never null after construction.
 */
using System.Collections.Generic;
using Weltador.Application.Br.Core.DesignModel.DesignElements;

namespace Weltador.Application.Br.Core.DesignModel
{
    public class LovProperty
    {
        public List<LovParentItem> LovParentItems { get; set; } = new List<LovParentItem>();

    }
}
