/*
 * Declares a lone UnloadFeature event, hidden from the property browser and from editor listings.
 */
namespace Weltador.Elredor.Feature
{
    using System;
    using System.ComponentModel;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IElredorFeatureLifeTime
    {
        event EventHandler UnloadFeature;
    }
}
