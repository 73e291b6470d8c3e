/*
 * Defines the six states an analysis message can carry, from new or modified through warning,
 * ignore and info.
 */
using System.Windows.Forms;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Schema;
using Weltador.Application.PlantDesign.CommonControls;

namespace Weltador.Application.PlantDesign.Driver
{
    public enum AnalyzeMessageState
    {
        New, Modified, Deleted, Warning, Ignore, Info
    }
}
