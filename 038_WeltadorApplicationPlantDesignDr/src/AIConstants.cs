using Weltador.Elredor.Data;

namespace Weltador.Application.PlantDesign.Driver
{
    /// <summary>
    /// Values the drivers share: the row states they test after a save, and the largest number of
    /// values put into one IN condition (the database accepts at most 1000 list values).
    /// </summary>
    internal static class AIConstants
    {
        internal const ElredorDataRowState ModifiedState = ElredorDataRowState.Modified;
        internal const ElredorDataRowState UnchangedState = ElredorDataRowState.Unchanged;
        internal const int MAXROWSINCONDITION = 1000;
    }
}
