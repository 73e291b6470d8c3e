using System.Windows.Forms;

namespace Weltador.Elredor.Explorer.Interfaces
{
    /// <summary>
    /// Flags a container sets to steer context lookup and control enumeration.
    /// </summary>
    public class ElredorContainerInfo
    {
        public bool IsContextAware { get; set; }

        public bool UseCustomControlCollection { set; get; }
    }

    public static class IElredorFrameworkControlContainerExtensions
    {
        /// <summary>
        /// A helper method for finding the context for the control container itself in its containers ascending chain.
        /// </summary>
        /// <param name="frameworkControlContainer">The container to find context for.</param>
        /// <returns>The context for IElredorFrameworkControl.</returns>
        public static string GetDefaultContainerContext(this IElredorFrameworkControlContainer frameworkControlContainer)
        {
            // Starts at the container itself; ancestors that are not an
            // IElredorFrameworkControlContainer are passed over.
            Control curr = frameworkControlContainer as Control; 
            while (curr != null && ! (curr is IElredorFrameworkControlContainer && (curr as IElredorFrameworkControlContainer).ContainerInfo.IsContextAware))
            {
                curr = curr.Parent;
            }

            // Passes null so the container returns its own context, not one for a child control.
            return curr == null ? null : (curr as IElredorFrameworkControlContainer).GetContext(null);
        }

    }
}
