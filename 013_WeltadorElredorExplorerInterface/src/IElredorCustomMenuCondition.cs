using Weltador.Elredor.Data;

namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Interface definition for custom menu conditions. The object implementing this interface should provide a define 
	/// method to be called before this is returned to the framework. Method will be called with activity context as a 
	/// parameter.
	/// </summary>
	public interface IElredorCustomMenuCondition : IElredorClientCondition
    {
        /// <summary>
        /// The framework reads Enabled after the condition has been defined and before the menu
        /// command state is used.
        /// </summary>
        bool Enabled { get; set; }
    }
}
