namespace Weltador.Application.Br.Core.Interfaces
{
    /// <summary>
    /// Marks a design object that an IDesignObjectFactory can create through CreateObject.
    /// </summary>
    public interface IReportDesignable
    {
    }
}
