namespace Weltador.Elredor
{
    /// <summary>
    /// Where a traced translation came from.
    /// </summary>
    public enum TranslationSource
    {
        Unknown
    }

    /// <summary>
    /// Kind of translation trace: a general term or a What's This text.
    /// </summary>
    public enum TranslationTraceType
    {
        General,
        WhatsThis
    }
}
