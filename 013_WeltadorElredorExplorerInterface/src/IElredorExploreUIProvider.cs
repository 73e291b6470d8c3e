/*
 * Supplies explorer UI over a virtual tree: activated with a root, label and key, then refreshed
 * per node.
 */
using Weltador.Elredor.AccessProvider.Activity;

namespace Weltador.Elredor.Explorer.Interfaces
{
    public interface IElredorExploreUIProvider
    {
        string ActivityHandler { get; }
        void Activate(ElredorVirtualTree root, string rootLabelName, string key);
        void Refresh(ElredorVirtualTreeItem node);
        string DefaultNavigationTargetUrl { get; }
    }
}
