/*
 * Defines bit flags with distinct power-of-two values, so options combine with bitwise OR.
 */
using System;

namespace Weltador.Cloud.Uplink
{
    [Flags]
    public enum FtsOption
    {
        /// <summary>
        /// Zero means no option is set.
        /// </summary>
        None = 0,
        SendChunked = 1,
        UseDefaultCredentials = 2,
        KeepAlive = 4,
        Expect100Continue = 8,
        PreAuthenticate = 16,
        UnsafeAuthenticatedConnectionSharing = 32,
        SendHead = 64
    }
}
