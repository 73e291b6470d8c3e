using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Plug-in lifecycle. Initialize receives the explorer to register with, and Terminate must
	/// undo that registration.
	/// </summary>
	public interface IElredorExplorerPlugin
	{
		/// <summary>
		/// Initializes the specified activity context. The plugin typically uses the passed 
		/// parameters to register itself with the Explorer
		/// </summary>
		/// <param name="context">The activity context.</param>
		/// <param name="explorer">The explorer.</param>
		void Initialize(ElredorActivityContext context, IElredorExplorer explorer);
		/// <summary>
		/// Terminates this by unregistering its self with the explorer.
		/// </summary>
		void Terminate();
	}
}
