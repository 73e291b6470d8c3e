/*
 * Small pixel distances, 1 to 9 at 96 DPI, as scaled by ElredorDPIUtilities.Scale; as static
 * readonly fields they are computed once, when the class is first used, and stay fixed for the
 * process.
 */
namespace Weltador.Elredor.Core
{
    /// <summary>
    /// Small pixel distances (1 to 9 at 96 DPI) scaled to the screen DPI.
    /// </summary>
    public static class DPIValue
    {
        public static readonly int S1 = ElredorDPIUtilities.Scale(1);
        public static readonly int S2 = ElredorDPIUtilities.Scale(2);
        public static readonly int S3 = ElredorDPIUtilities.Scale(3);
        public static readonly int S4 = ElredorDPIUtilities.Scale(4);
        public static readonly int S5 = ElredorDPIUtilities.Scale(5);
        public static readonly int S6 = ElredorDPIUtilities.Scale(6);
        public static readonly int S7 = ElredorDPIUtilities.Scale(7);
        public static readonly int S8 = ElredorDPIUtilities.Scale(8);
        public static readonly int S9 = ElredorDPIUtilities.Scale(9);
    }
}
