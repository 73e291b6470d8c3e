/*
 * Event handler signature in the standard .NET pattern, taking a sender and
 * TranslationsAdditionalInfoRequestedEventArgs.
 */
using Weltador.Elredor.Data;

namespace Weltador.Elredor.Diagnostics
{
    public delegate void TranslationsAdditionalInfoRequestedEventHandler(object sender, TranslationsAdditionalInfoRequestedEventArgs e);
}
