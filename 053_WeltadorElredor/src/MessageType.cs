namespace Weltador.Elredor
{
    /// <summary>
    /// Format of a message text read by ElredorMessage.
    /// </summary>
    internal enum MessageType
    {
        Unknown,
        Packed,
        PackedComment
    }
}
