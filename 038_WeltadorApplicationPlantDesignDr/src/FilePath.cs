/*
 * Names the three file locations the driver distinguishes: the export path, the import path and
 * the log path.
 */
using System.Windows.Forms;
using Weltador.Application.PlantDesign.Instance;
using Weltador.Application.PlantDesign.Instance.Serialization;
using Weltador.Application.PlantDesign.CommonControls;
using Weltador.Application.PlantDesign.Exceptions;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// File Path
    /// </summary>
    public enum FilePath
    {
        ExportPath,
        ImportPath,
        LogPath
    };
}
