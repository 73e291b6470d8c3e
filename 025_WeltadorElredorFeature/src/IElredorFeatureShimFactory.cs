/*
 * Declares a factory that works from a feature URL address. It yields an instance key and whether
 * the target is a Feature or a Dialog, gives a shim container, launches dialogs and enriches URLs
 * with base parameters.
 */
namespace Weltador.Elredor.Feature
{
    using System.Windows.Forms;
    using Weltador.Elredor.AccessProvider;

    public interface IElredorFeatureShimFactory
    {
        string GetInstanceKey(ElredorFeatureUrlAddress url);
        NavigationTargetType GetTargetType(ElredorFeatureUrlAddress url);
        ContainerControl GetShimInstance();
        void LaunchDialog(ElredorFeatureUrlAddress url, Control owner, ElredorConnection elredorConnection);
        void UrlEnrichWithBaseParameters(ElredorFeatureUrlAddress url);
    }
}
