namespace Weltador.Application.Br.Core.Interfaces
{
    /// <summary>
    /// Common base of the serializers that SerializerFactory builds (IReportSerializer, IStringSerializer).
    /// </summary>
    public interface ISerializer
    {
    }
}
