using System.Collections.Generic;
using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Interface implemented by containers of framework controls. It provides the container
    /// information, the context of a contained control and the custom framework controls
    /// held by the container.
    /// </summary>
	public interface IElredorFrameworkControlContainer
	{
        /// <summary>
        /// GetContext resolves the context string for one contained control.
        /// </summary>
        ElredorContainerInfo ContainerInfo { get; }
        string GetContext(Control control);
        /// <summary>
        /// Returns only the custom framework controls held by this container.
        /// </summary>
        List<IElredorFrameworkControl> GetCustomFrameworkControls();
    }
}
