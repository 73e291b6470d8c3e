/*
 * Writes the marker-delimited format: a BinaryWriter that drops every byte passed to Write(byte)
 * while a string is being written, so that a length prefix the base class emits that way does not
 * reach the stream.
 */
using System;
using System.IO;
using System.Text;

namespace Weltador.Elredor.Buffer
{
    public class ElredorBinaryWriter : BinaryWriter
    {
        bool ignoreStringLength;

        public ElredorBinaryWriter(Stream s, Encoding e) : base(s, e)
        {
        }

        public override void Write(byte value)
        {
            if (!ignoreStringLength)
            {
                base.Write(value);
            }
        }

        public override void Write(string value)
        {
            try
            {
                // Set before the base call so that Write(byte) discards any length bytes the base
                // write emits through it.
                ignoreStringLength = true;
                base.Write(value);
            }
            finally
            {
                ignoreStringLength = false;
            }
        }
    }
}
