/*
 * Declares one activation-complete callback, hidden from editor IntelliSense listings.
 */
namespace Weltador.Elredor.Feature
{
    using System.ComponentModel;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IElredorFeatureInternal
    {
        void ActivationComplete();
    }
}
