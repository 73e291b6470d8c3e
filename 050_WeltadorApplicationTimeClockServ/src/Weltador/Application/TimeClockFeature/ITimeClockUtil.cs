namespace Weltador.Application.TimeClockFeature
{
    /// <summary>
    /// Server interface contract of the TimeClockUtil activities; ServerInterface implements it.
    /// </summary>
    public interface ITimeClockUtil
    {
    }
}
