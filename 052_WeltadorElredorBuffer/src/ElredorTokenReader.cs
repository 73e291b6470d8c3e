/*
 * Splits an Elredor binary stream into tokens. Advance reads bytes until a marker byte, stores
 * that marker as Delimiter, and stores the bytes before it, decoded with the given encoding, as
 * the token. Parsing code checks Delimiter, calls GetToken to take the text that follows it, and
 * uses MatchDelimiter or CheckDelimiter to require a marker. ReadByte, ReadBytes and one
 * pushed-back byte let callers read raw, length-counted data between markers.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Weltador.Elredor.Buffer
{
    public class ElredorTokenReader : BinaryReader
    {
        /// <summary>
        /// Only Advance consumes this byte; ReadByte and ReadBytes do not see it.
        /// </summary>
        private byte? pushedChar = null;
        private string token;
        private char delimiter;
        private Encoding encoding;

        public ElredorTokenReader(Stream s, Encoding e)
            : base(s, e)
        {
            this.encoding = e;
        }

        /// <summary>
        /// Returns the text between the current delimiter and the next one, and leaves Delimiter on
        /// that next one; the text is null when the two markers are adjacent.
        /// </summary>
        public string GetToken()
        {
            Advance();
            return token;
        }

        /// <summary>
        /// Consumes the expected marker; any text after it is read and discarded.
        /// </summary>
        public void MatchDelimiter(char delimiter)
        {
            if (this.delimiter == delimiter)
            {
                Advance();
            }
            else
            {
                throw new SerializationException("Buffer parsing error, expected delimiter code "
                    + (int)delimiter + " but found delimiter code " + (int)this.delimiter
                    + ".");
            }
        }

        /// <summary>
        /// Only checks; the reader does not move.
        /// </summary>
        public void CheckDelimiter(char delimiter)
        {
            if (this.delimiter != delimiter)
            {
                throw new SerializationException("Buffer parsing error, expected delimiter code "
                    + (int)delimiter + " but found delimiter code " + (int)this.delimiter
                    + ".");
            }
        }

        public char Delimiter
        {
            get
            {
                return delimiter;
            }
        }

        /// <summary>
        /// Stops at the first matching marker; if none comes, reading past the end throws
        /// EndOfStreamException.
        /// </summary>
        public void ForwardToDelimiter(char delimiter)
        {
            while (this.delimiter != delimiter)
            {
                Advance();
            }
        }

        /// <summary>
        /// Counts up to 81920 go straight to BinaryReader.ReadBytes; larger counts are copied chunk
        /// by chunk. Either way, a stream that ends early yields a shorter array rather than an
        /// exception.
        /// </summary>
        public override byte[] ReadBytes(int count)
        {
            const int chunkSize = 81920;
            if (count <= chunkSize)
            {
                return base.ReadBytes(count);
            }
            // read large values in chunks so memory grows with the data actually present
            using (MemoryStream result = new MemoryStream())
            {
                byte[] chunk = new byte[chunkSize];
                int remaining = count;
                while (remaining > 0)
                {
                    int read = BaseStream.Read(chunk, 0, Math.Min(chunkSize, remaining));
                    if (read == 0)
                    {
                        break;
                    }
                    result.Write(chunk, 0, read);
                    remaining -= read;
                }
                return result.ToArray();
            }
        }

        /// <summary>
        /// Holds at most one byte; a second push before Advance consumes the first throws.
        /// </summary>
        public void PushChar(byte c)
        {
            if (pushedChar != null)
            {
                throw new InvalidOperationException("Only one char can be pushed back in ElredorTokenReader");
            }
            pushedChar = c;
        }

        /// <summary>
        /// Bytes 0x0F and 0x10 are dropped wherever they occur, even inside a token.
        /// </summary>
        public void Advance()
        {
            MemoryStream bufferStream = null;
            while (true)
            {
                byte nextChar;
                if (pushedChar != null)
                {
                    nextChar = (byte)pushedChar;
                    pushedChar = null;
                }
                else
                {
                    // BinaryReader.ReadByte throws EndOfStreamException at the real end of the
                    // stream, which Unmarshal catches for non-seekable empty input.
                    nextChar = ReadByte();
                }
                switch (nextChar)
                {
                    case (byte)ElredorBuffer.UnchangedValueMarker:
                    case (byte)ElredorBuffer.ChangedValueMarker:
                        continue;
                    case (byte)ElredorBuffer.NameMarker:
                    case (byte)ElredorBuffer.TypeMarker:
                    case (byte)ElredorBuffer.StatusMarker:
                    case (byte)ElredorBuffer.ValueMarker:
                    case (byte)ElredorBuffer.CountMarker:
                    case (byte)ElredorBuffer.ActionMarker:
                    case (byte)ElredorBuffer.RowIdentityMarker:
                    case (byte)ElredorBuffer.HeadMarker:
                    case (byte)ElredorBuffer.BeginBufferMarker:
                    case (byte)ElredorBuffer.EndBufferMarker:
                    case (byte)ElredorBuffer.NullValueMarker:
                    case (byte)ElredorBuffer.NoValueMarker:
                    case (byte)ElredorBuffer.InvalidValueMarker:
                        // No bytes between the two markers gives a null token, not an empty
                        // string.
                        if (bufferStream == null)
                        {
                            token = null;
                        }
                        else
                        {
                            // GetBuffer can be longer than the data written, so only Length bytes
                            // are decoded.
                            token = encoding.GetString(bufferStream.GetBuffer(), 0, (int)bufferStream.Length);
                        }
                        delimiter = (char)nextChar;
                        return;
                    case 255:
                        // A 0xFF byte, which is not valid in UTF-8, is reported as a read past the
                        // end.
                        throw new EndOfStreamException("Buffer parsing error, read past end of stream");
                    default:
                        if (bufferStream == null)
                        {
                            bufferStream = new MemoryStream(64);
                        }
                        bufferStream.WriteByte(nextChar);
                        break;
                }
            }
        }
    }
}
