/*
 * Turns byte counts into short readable sizes and puts two of them into a download progress line.
 * A static constructor pairs nine ascending thresholds with ten format strings, and FormatBytes
 * picks the pair for a count by binary search.
 */
using System;


namespace Weltador.Elredor.Diagnostics
{
    internal static class ProgressFormatter
    {
        const string UI_ProgressBytesIn100GB = "{0:f0} GB";
        const string UI_ProgressBytesIn100KB = "{0:f0} KB";
        const string UI_ProgressBytesIn100MB = "{0:f0} MB";
        const string UI_ProgressBytesIn10GB = "{0:f1} GB";
        const string UI_ProgressBytesIn10KB = "{0:f1} KB";
        const string UI_ProgressBytesIn10MB = "{0:f1} MB";
        const string UI_ProgressBytesIn1GB = "{0:f2} GB";
        const string UI_ProgressBytesIn1KB = "{0:f2} KB";
        const string UI_ProgressBytesIn1MB = "{0:f2} MB";
        const string UI_ProgressBytesInBytes = "{0} Bytes";

        static readonly long[] _bytesFormatRanges;
        static readonly string[] _bytesFormatStrings;

        static ProgressFormatter()
        {
            // Must stay sorted ascending for Array.BinarySearch; each entry is the lower bound of
            // the format one slot later in _bytesFormatStrings.
            _bytesFormatRanges = new[]
            {
                1024L,
                1024L * 10,
                1024L * 100,
                1024L * 1024,
                1024L * 1024 * 10,
                1024L * 1024 * 100,
                1024L * 1024 * 1024,
                1024L * 1024 * 1024 * 10,
                1024L * 1024 * 1024 * 100
            };
            _bytesFormatStrings = new[] 
            {
                UI_ProgressBytesInBytes,
                UI_ProgressBytesIn1KB,
                UI_ProgressBytesIn10KB,
                UI_ProgressBytesIn100KB,
                UI_ProgressBytesIn1MB,
                UI_ProgressBytesIn10MB,
                UI_ProgressBytesIn100MB,
                UI_ProgressBytesIn1GB,
                UI_ProgressBytesIn10GB,
                UI_ProgressBytesIn100GB
            };
        }

        public static string FormatBytes(long bytes)
        {
            // find the correct formating string
            var index = Array.BinarySearch(_bytesFormatRanges, bytes);
            // An exact hit moves to the next bucket, so 1024 gives index 1. On a miss, the
            // complement is the first larger threshold, so 1536 gives 1, and values below 1024,
            // negatives included, give 0.
            index = index >= 0 ? index + 1 : ~index;
            var format = _bytesFormatStrings[index];
            var args = index == 0
                ? (object)bytes
                : (float)bytes / _bytesFormatRanges[((index - 1)/3)*3];
            
            return string.Format(format, args);
        }

        public static string FormatProgressText(long completed, long total)
        {
            return string.Format(
                "Downloading: {0} of {1}", 
                FormatBytes(completed), 
                FormatBytes(total));
        }
    }
}
