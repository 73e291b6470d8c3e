/*
 * Handler signature used by the OutputChannelsStateChanged event on document collection
 * containers.
 */
namespace Weltador.Elredor.Feature
{
    public delegate void OutputChannelStateChangedHandler(
        object sender, OutputChannelStateChangedEventArgs e);
}
