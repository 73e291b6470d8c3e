namespace Weltador.Elredor.Explorer.Interfaces
{
	/// <summary>
	/// Interface for features that support customized client code. Classes that implement this interface
	/// expose the settings of the feature through FeatureSettings.
	/// </summary>
	public interface IElredorCustomizedFeature
	{
        /// <summary>
        /// Settings owned by this feature, as opposed to the explorer-wide FeatureSettings exposed
        /// by IElredorExplorerFeatureService.
        /// </summary>
        ElredorFeatureSettings FeatureSettings { get; }
	}
}
