namespace Weltador.Elredor
{
    /// <summary>
    /// One entity name passed to ElredorTranslation.GetEntityTranslations; the handler fills in
    /// its translation.
    /// </summary>
    public class EntityTranslateItem
    {
        public string Entity { get; set; }

        public string Translation { get; set; }
    }
}
