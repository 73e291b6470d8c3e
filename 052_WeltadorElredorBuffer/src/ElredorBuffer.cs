/*
 * Holds an ordered list of items and an optional header, and converts them to and from a byte
 * format in which control characters 0x0E–0x1C separate headers, names, types, statuses and
 * values. Each item carries a string value, a null or no-value mark, or a nested buffer. Marshal
 * writes either that binary form (UTF-8) or an indented UTF-16 debug text, recursing through
 * ElredorItem.WriteBinary and WriteDebug. Unmarshal accepts only the binary form. It empties the
 * buffer, moves an ElredorTokenReader onto the first delimiter and lets Read walk the items
 * recursively. The Save and Load helpers wrap these two calls for files, strings and byte arrays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Weltador.Elredor.Buffer
{
    public enum ElredorMarshalFormat { Binary, DebugOutput };
    public class ElredorBuffer
    {
        private const int defaultCapacity = 8;
        /// <summary>
        /// Each marker is written as a single byte and is one of the bytes
        /// ElredorTokenReader.Advance treats as a token boundary, so plain text values must not
        /// contain these characters; Advance skips 0x0F and 0x10 instead of reporting them.
        /// </summary>
        public const char ActionMarker = (char)0x1C;
        public const char BeginBufferMarker = (char)0x1B;
        public const char EndBufferMarker = (char)0x1A;
        public const char HeadMarker = (char)0x19;
        public const char NameMarker = (char)0x18;
        public const char TypeMarker = (char)0x17;
        public const char StatusMarker = (char)0x16;
        public const char ValueMarker = (char)0x15;
        public const char NullValueMarker = (char)0x14;
        public const char NoValueMarker = (char)0x13;
        public const char InvalidValueMarker = (char)0x12;
        public const char CountMarker = (char)0x11;
        public const char ChangedValueMarker = (char)0x10;
        public const char UnchangedValueMarker = (char)0x0F;
        public const char RowIdentityMarker = (char)0x0E;
        /// <summary>
        /// Debug-text markers written by WriteDebug; Unmarshal rejects the debug format.
        /// </summary>
        public const char DebugBeginBufferMarker = '(';
        public const char DebugEndBufferMarker = ')';
        public const char DebugHeadMarker = '!';
        /// <summary>
        /// Spaces of indentation per nesting level in the debug text: depth 2 gives 6 spaces.
        /// </summary>
        private const int padSize = 3;

        private string header;
        /// <summary>
        /// Kept in insertion order; names need not be unique and may be null.
        /// </summary>
        private List<ElredorItem> items;

        public ElredorBuffer() : this(defaultCapacity)
        {
        }

        /// <summary>
        /// The capacity only presizes the list; a negative value makes the List constructor throw.
        /// </summary>
        public ElredorBuffer(int capacity)
        {
            items = new List<ElredorItem>(capacity);
        }

        public ElredorBuffer(string headerArgument) : this(defaultCapacity)
        {
            header = headerArgument;
        }

        /// <summary>
        /// Renders the debug text into memory and decodes it with the same UTF-16 encoding it was
        /// written in.
        /// </summary>
        public override string ToString()
        {
            MemoryStream stream = new MemoryStream();
            // use debug format
            this.Marshal(stream, ElredorMarshalFormat.DebugOutput);
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream, Encoding.Unicode);
            string result = reader.ReadToEnd();
            stream.Close();
            return result;
        }

        /// <summary>
        /// Setting a capacity below Count makes the List setter throw.
        /// </summary>
        public int Capacity
        {
            get
            {
                return items.Capacity;
            }
            set
            {
                items.Capacity = value;
            }
        }

        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        public string Header
        {
            get
            {
                return header;
            }
            set
            {
                header = value;
            }
        }

        /// <summary>
        /// ElredorItem is a struct, so the getter returns a copy: changing its fields does not
        /// change the stored item unless the copy is assigned back through the setter.
        /// </summary>
        public ElredorItem this[int index]
        {
            get
            {
                return items[index];
            }
            set
            {
                items[index] = value;
            }
        }

        /// <summary>
        /// Uses the first item whose Name equals name (ordinal, case-sensitive); a missing name
        /// throws ArgumentOutOfRangeException, a null name throws ArgumentNullException, and items
        /// with a null Name never match.
        /// </summary>
        public ElredorItem this[string name]
        {
            get
            {
                return items[GetItemIndex(name)];
            }
            set
            {
                items[GetItemIndex(name)] = value;
            }
        }

        /// <summary>
        /// Replaces the list rather than clearing it, so Capacity returns to the default of 8.
        /// </summary>
        public void Reset()
        {
            items = new List<ElredorItem>(defaultCapacity);
            header = null;
        }

        /// <summary>
        /// Stores a copy of the struct; the returned value is another copy, so edits to it are not
        /// seen in the buffer.
        /// </summary>
        public ElredorItem Add(ElredorItem item)
        {
            items.Add(item);
            return item;
        }

        private int GetItemIndex(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            for (int index = 0; index < items.Count; index++)
            {
                if (name.Equals(items[index].Name))
                {
                    return index;
                }
            }
            throw new ArgumentOutOfRangeException("name", name, "Item with name '" + name + "' not found in buffer");
        }
        /// <summary>
        /// Same search as GetItemIndex, but a miss gives -1 instead of an exception; a null name
        /// still throws.
        /// </summary>
        private int FindItemIndex(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }
            for (int index = 0; index < items.Count; index++)
            {
                if (name.Equals(items[index].Name))
                {
                    return index;
                }
            }
            return -1;
        }
        public bool IsItemInBuffer(string name)
        {
            return FindItemIndex(name) >= 0;
        }
        /// <summary>
        /// On a miss the value is String.Empty and the result is false; on a hit the Value getter
        /// throws NotSupportedException if the item holds a nested buffer.
        /// </summary>
        public bool TryGetItemValue(string name, out string value)
        {
            int index = FindItemIndex(name);
            value = index >= 0 ? items[index].Value : String.Empty;
            return index >= 0;
        }
        /// <summary>
        /// On a miss the value is a fresh empty buffer; on a hit BufferValue throws
        /// NotSupportedException if the item is simple.
        /// </summary>
        public bool TryGetBufferValue(string name, out ElredorBuffer value)
        {
            int index = FindItemIndex(name);
            value = index >= 0 ? items[index].BufferValue : new ElredorBuffer();
            return index >= 0;
        }

        /// <summary>
        /// Both writers are flushed but not disposed, so the caller's stream stays open; a format
        /// value outside the two cases writes nothing.
        /// </summary>
        public void Marshal(Stream stream, ElredorMarshalFormat format)
        {
            switch (format)
            {
                case ElredorMarshalFormat.Binary:
                    {
                        ElredorBinaryWriter writer = new ElredorBinaryWriter(stream, Encoding.UTF8);
                        WriteBinary(writer, 0);
                        writer.Flush();
                    }
                    break;
                case ElredorMarshalFormat.DebugOutput:
                    {
                        StreamWriter writer = new StreamWriter(stream, Encoding.Unicode);
                        WriteDebug(writer, 0);
                        writer.Flush();
                    }
                    break;
            }
        }

        /// <summary>
        /// Replaces the current contents; an empty stream yields an empty buffer.
        /// </summary>
        public void Unmarshal(Stream stream, ElredorMarshalFormat format)
        {
            // Reset runs before the format check, so even a rejected call leaves the buffer empty.
            Reset ();                // resets to empty buffer
            if (format != ElredorMarshalFormat.Binary)
            {
                throw new SerializationException("Can not unmarshal buffer of specified format. Only binary format supported for unmarshal.");
            }

            ElredorTokenReader tr = new ElredorTokenReader(stream, Encoding.UTF8);

            bool bufferRead = false;

            // Check if empty buffer or really a problem with stream
            if (stream.CanSeek)
            {
                // PeekChar needs a seekable stream; -1 means there is nothing to read, otherwise
                // Advance lands on the first delimiter, a head or begin marker.
                if (tr.PeekChar() != -1) // there is a buffer that is non empty
                {
                    tr.Advance();
                    bufferRead = true;
                }
                // buffer was empty if PeekChar()==-1
            }
            else
            {
                // Without seeking, empty input shows up only when ReadByte inside Advance hits the
                // end of the stream and throws EndOfStreamException.
                try
                {
                    tr.Advance();
                    bufferRead = true;
                }
                catch (EndOfStreamException)
                {
                    // do nothing - empty buffer
                    // Note: stream is seekable for file and memory stream, but not IIS http output stream
                }
            }

            // Read consumes the items up to the outer end marker, and the check confirms that the
            // reader stopped on it.
            if (bufferRead)
            {
                Read(tr);
                tr.CheckDelimiter(ElredorBuffer.EndBufferMarker);
            }
        }

        /// <summary>
        /// FileMode.Create truncates an existing file.
        /// </summary>
        public void SaveFile(string path)
        {
            FileStream stream = new FileStream(path, FileMode.Create);
            Marshal(stream, ElredorMarshalFormat.Binary);
            stream.Close();
        }

        /// <summary>
        /// FileMode.Open throws if the file does not exist.
        /// </summary>
        public void LoadFile(string path)
        {
            FileStream stream = new FileStream(path, FileMode.Open);
            Unmarshal(stream, ElredorMarshalFormat.Binary);
            stream.Close();
        }

        /// <summary>
        /// Decodes the binary bytes as UTF-8. The markers and length-prefix bytes are all below
        /// 0x80, so LoadString's UTF-8 re-encoding restores the same bytes when the text values
        /// were valid UTF-8.
        /// </summary>
        public string SaveString()
        {
            MemoryStream stream = new MemoryStream();
            Marshal(stream, ElredorMarshalFormat.Binary);
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream, Encoding.UTF8);
            string result = reader.ReadToEnd();
            stream.Close();
            return result;
        }

        /// <summary>
        /// ToArray returns exactly the written bytes, without the stream's unused capacity.
        /// </summary>
        public byte[] SaveBytes()
        {
            MemoryStream stream = new MemoryStream();
            Marshal(stream, ElredorMarshalFormat.Binary);
            return stream.ToArray();
        }

        /// <summary>
        /// An empty array resets the buffer directly; a null array throws on data.Length.
        /// </summary>
        public void LoadBytes(byte[] data)
        {
            if (data.Length > 0)
            {
                MemoryStream stream = new MemoryStream();
                stream.Write(data, 0, data.Length);
                stream.Flush();
                // The position must be rewound after the write, or Unmarshal would peek at the end
                // of the stream and silently produce an empty buffer.
                stream.Position = 0;
                Unmarshal(stream, ElredorMarshalFormat.Binary);
                stream.Close();
            }
            else
            {
                Reset();
            }
        }

        /// <summary>
        /// Copies source from startIndex to the end: a length of 5 with startIndex 2 gives a 3-byte
        /// array holding source[2], source[3] and source[4]. A startIndex past the end makes the
        /// size negative, and the allocation throws.
        /// </summary>
        private static byte[] ArraySlice(byte[] source, int startIndex)
        {
            byte[] buffer = new byte[source.Length - startIndex];
            int position = 0;
            for (int i = startIndex; i < source.Length; i++)
            {
                buffer[position] = source[i];
                position++;
            }
            return buffer;
        }

        /// <summary>
        /// Inverse of SaveString: re-encodes the text as UTF-8 and unmarshals it.
        /// </summary>
        public void LoadString(string data)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream, Encoding.UTF8);
            writer.Write(data);
            writer.Flush();

            stream.Position = 0;
            Unmarshal(stream, ElredorMarshalFormat.Binary);
            stream.Close();
        }

        /// <summary>
        /// Expects the reader to be on this buffer's first delimiter (a head or begin marker) and
        /// returns with it on the matching end marker. Each item is optional Name, Type and Status
        /// tokens followed by a value marker, and GetToken returns the text after the current
        /// delimiter. Example: the bytes Name 'a' Type 'S' Value 'x' End give an item named a with
        /// type S and value x, and the loop then stops at End.
        /// </summary>
        internal void Read(ElredorTokenReader tr)
        {
            // The header text lies between the head marker and the begin marker.
            if (tr.Delimiter == ElredorBuffer.HeadMarker)
            {
                header = tr.GetToken();
            }
            // Moves past the begin marker onto the first item's delimiter, or onto End for an
            // empty buffer.
            tr.MatchDelimiter(ElredorBuffer.BeginBufferMarker);
            while (tr.Delimiter != ElredorBuffer.EndBufferMarker)
            {
                ElredorItem item;
                // Without a Name marker the item's name is null; a Name marker followed directly
                // by another marker also gives null, because the reader returns null for an empty
                // token.
                if (tr.Delimiter == ElredorBuffer.NameMarker)
                {
                    item = new ElredorItem(tr.GetToken());
                }
                else
                {
                    item = new ElredorItem();
                }
                if (tr.Delimiter == ElredorBuffer.TypeMarker)
                {
                    item.type = tr.GetToken();
                }
                if (tr.Delimiter == ElredorBuffer.StatusMarker)
                {
                    item.status = tr.GetToken();
                }
                switch (tr.Delimiter)
                {
                    // Null value: Value stays null, and Advance moves to the next delimiter,
                    // discarding any text after the marker.
                    case ElredorBuffer.NullValueMarker:
                        {
                            items.Add(item);
                            tr.Advance();
                            break;
                        }
                    // The value stays null but the flag makes WriteBinary emit the NoValue marker
                    // again.
                    case ElredorBuffer.NoValueMarker:
                        item.NoValue = true;
                        items.Add(item);
                        tr.Advance();
                        break;
                    case ElredorBuffer.ValueMarker:
                        // R.B64 values come in two shapes. A 0x21 byte right after the marker
                        // announces a 4-byte big-endian length and raw bytes, stored here as
                        // Base64 text; any other byte is put back and the value is read as an
                        // ordinary text token.
                        if (item.Type == "R.B64" ) 
                        {
                            byte marker = tr.ReadByte();
                            if (marker == 0x21)
                            {
                                byte byte4size = tr.ReadByte();
                                byte byte3size = tr.ReadByte();
                                byte byte2size = tr.ReadByte();
                                byte byte1size = tr.ReadByte();
                                // Example: the size bytes 00 00 01 00 give 256; a first size byte
                                // of 0x80 or more makes the sum negative, and that is rejected
                                // below.
                                int size = (byte4size << 24) + (byte3size << 16) + (byte2size << 8) + (byte1size);
                                if (size < 0)
                                {
                                    throw new SerializationException("Buffer parsing error, invalid binary value size " + size + ".");
                                }
                                item.Value = Convert.ToBase64String(tr.ReadBytes(size));
                                tr.Advance();
                            }
                            else
                            {
                                // The peeked byte is handed back through PushChar, so GetToken's
                                // Advance reads it as the first byte of the token.
                                tr.PushChar(marker);
                                item.Value = tr.GetToken();
                            }
                        }
                        else if ( item.Type == "LPA" || item.Type == "LPT") 
                        {
                            // LPA and LPT values are read by byte count, so they may contain
                            // marker bytes that would otherwise split a text token; Advance then
                            // moves to the delimiter after them.
                            int length = ElredorLengthPrefixedTextUtil.ReadAndDecodeLength(tr);
                            byte[] buffer = tr.ReadBytes(length);
                            item.Value = Encoding.UTF8.GetString(buffer);
                            tr.Advance();
                        } else {
                            item.Value = tr.GetToken();
                        }

                        items.Add(item);
                        break;
                    // This case and the following ones, except Count and the nested-buffer case,
                    // step past the marker and drop the item without adding it.
                    case ElredorBuffer.InvalidValueMarker:
                        tr.Advance();
                        break;
                    case ElredorBuffer.UnchangedValueMarker:
                    case ElredorBuffer.ChangedValueMarker:
                        tr.Advance();
                        break;
                    case ElredorBuffer.TypeMarker:
                        tr.Advance();
                        break;
                    case ElredorBuffer.ActionMarker:
                        tr.Advance();
                        break;
                    // The text after the Count marker becomes the item's value, and the item is
                    // kept.
                    case ElredorBuffer.CountMarker:
                        item.Value = tr.GetToken();
                        items.Add(item);
                        break;
                    case ElredorBuffer.RowIdentityMarker:
                        tr.Advance();
                        break;
                    case ElredorBuffer.HeadMarker:
                    case ElredorBuffer.BeginBufferMarker:
                        {
                            // Nested buffer, starting with its header when it has one: the item is
                            // added before its contents are read; since ElredorBuffer is a
                            // reference, the later Read still fills the added item's buffer.
                            ElredorBuffer value = new ElredorBuffer();
                            item.BufferValue = value;
                            items.Add(item);
                            value.Read(tr);
                            // After the nested Read the reader sits on the nested end marker;
                            // matching it moves on to the outer buffer's next item.
                            tr.MatchDelimiter(ElredorBuffer.EndBufferMarker);
                        }
                        break;
                }
            }
            tr.CheckDelimiter(ElredorBuffer.EndBufferMarker);
        }

        /// <summary>
        /// Writes '(' and an optional '!header' on one line, each item one level deeper, and ')' at
        /// this buffer's indentation. At depth 1 both brackets get 3 spaces and the items get 6.
        /// </summary>
        internal void WriteDebug(StreamWriter destination, int depth)
        {
            destination.Write(new string(' ', depth * padSize));
            destination.Write(ElredorBuffer.DebugBeginBufferMarker);
            if (header != null)
            {
                destination.Write(ElredorBuffer.DebugHeadMarker);
                destination.Write(header);
            }
            destination.WriteLine();
            for (int index = 0; index < items.Count; index++)
            {
                items[index].WriteDebug(destination, depth + 1);
            }
            destination.Write(new string(' ', depth * padSize));
            destination.Write(ElredorBuffer.DebugEndBufferMarker);
            destination.WriteLine();
        }

        /// <summary>
        /// Header is written before the Begin marker, matching Read, which reads the head token
        /// before the Begin marker.
        /// </summary>
        internal void WriteBinary(ElredorBinaryWriter destination, int depth)
        {
            if (header != null)
            {
                destination.Write(ElredorBuffer.HeadMarker);
                destination.Write(header);
            }
            destination.Write(ElredorBuffer.BeginBufferMarker);
            for (int index = 0; index < items.Count; index++)
            {
                items[index].WriteBinary(destination, depth + 1);
            }
            // Read's loop stops on this marker, so every buffer, nested or outer, closes with it.
            destination.Write(ElredorBuffer.EndBufferMarker);
        }
    }
}
