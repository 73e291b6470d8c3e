namespace Weltador.Elredor
{
    /// <summary>
    /// Category of a trace event. ElredorTrace sets it from the kind of call (server or PL/SQL
    /// invoke, data row) or from the name of the calling assembly (framework or feature, RWC or
    /// application forms).
    /// </summary>
    public enum ElredorCategoryType
    {
        ServerInvoke,
        PLSQLServerInvoke,
        DataRow,
        RWCFrameworkMessage,
        RWCFeatureMessage,
        APFFrameworkMessage,
        APFFeatureMessage,
        Request,
        PageRequest,
        BufferRequest,
        CompoundRequest
    }
}
