/*
 * Declares the handler signature for a cancel-style event that receives an ElredorCancelEventArgs.
 * It also declares a designer-hidden interface that hands out five page commands (new, populate,
 * search, save and delete) as read-only ElredorCommand values.
 */
using Weltador.Elredor.Data;
using Weltador.Elredor.Feature.Properties;
using Weltador.Elredor.Windows.Forms;
using System.ComponentModel;

namespace Weltador.Elredor.Feature
{
    /// <summary>
    /// Signature used by IElredorDataFeature.ValidateBeforeSaveFailed.
    /// </summary>
    public delegate void ElredorCancelEventHandler(object sender, ElredorCancelEventArgs e);

    /// <summary>
    /// Provide access to common page commands.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IElredorCommonPageCommands
    {
        ElredorCommand NewCommand { get; }
        ElredorCommand PopulateCommand { get; }
        ElredorCommand SearchCommand { get; }
        ElredorCommand SaveCommand { get; }
        ElredorCommand DeleteCommand { get; }
    }
}
