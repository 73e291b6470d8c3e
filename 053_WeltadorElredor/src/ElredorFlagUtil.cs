namespace Weltador.Elredor
{
    /// <summary>
    /// Bit flag helpers for the int flag words of rows, attributes and settings.
    /// </summary>
    public static class ElredorFlagUtil
    {
        /// <summary>
        /// True when all bits of flag are set in value.
        /// </summary>
        public static bool ContainsFlag(int value, int flag)
        {
            return (value & flag) == flag;
        }

        public static void SetFlag(ref int value, int flag)
        {
            value |= flag;
        }

        public static void ClearFlag(ref int value, int flag)
        {
            value &= ~flag;
        }

        /// <summary>
        /// Returns value with the bits of flag set or cleared.
        /// </summary>
        public static int SetFlag(int value, int flag, bool set)
        {
            return set ? value | flag : value & ~flag;
        }

        /// <summary>
        /// The bits of value under mask, for example a state field of a flag word.
        /// </summary>
        public static int ReadIntFlag(int value, int mask)
        {
            return value & mask;
        }

        public static bool ReadBoolFlag(int value, int flag)
        {
            return ContainsFlag(value, flag);
        }
    }
}
