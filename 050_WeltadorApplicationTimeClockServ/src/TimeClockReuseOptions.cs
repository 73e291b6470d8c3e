/*
 * Gives names to the string codes "1", "2" and "3" used as reuse options.
 */
namespace Weltador.Application.TimeClockServices
{
    public static class TimeClockReuseOptions
    {
        public static string ALWAYS = "1";
        public static string FOR_CORRECTION_ONLY = "2";
        public static string NEVER =  "3";
    }
}
