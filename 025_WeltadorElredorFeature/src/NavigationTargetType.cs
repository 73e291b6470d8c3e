/*
 * Values returned by GetTargetType for a URL: Feature or Dialog.
 */
namespace Weltador.Elredor.Feature
{
    public enum NavigationTargetType
    {
        Feature,
        Dialog
    };
}
