/*
 * Lets a feature report whether it is the start page.
 */
using Weltador.Elredor.Feature;

namespace Weltador.Elredor.Feature
{
    public interface IElredorStartPage
    {
        bool IsStartPage { get; }
    }
}
