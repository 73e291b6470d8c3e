/*
 * Builds Dsrd and LovDsrd objects, each one from the name of an XML file.
 */
using Weltador.Application.Br.Core.DesignModel.DataStructures;

namespace Weltador.Application.Br.Core.Interfaces
{
    public interface IDsrdUtil
    {
        Dsrd CreateDsrd(string dsrdXmlFileName);

        LovDsrd CreateLovDsrd(string dsrdXmlFileName);
    }
}
