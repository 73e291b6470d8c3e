/*
 * Represents one entry of an ElredorBuffer: optional name, type and status strings, plus a value
 * that is a string, null or a nested ElredorBuffer, and a separate no-value flag. A single object
 * field holds both kinds of value, and IsCompound checks its runtime type to decide which accessor
 * may read it. WriteBinary and WriteDebug emit the item's markers and recurse into a nested
 * buffer's writers. Marshal and ToString apply them to a single item, without the begin and end
 * markers a buffer adds.
 */
using System;
using System.IO;
using System.Text;

namespace Weltador.Elredor.Buffer
{

    /// <summary>
    /// A value type: copies taken from a buffer are independent, except that a nested ElredorBuffer
    /// is a shared reference.
    /// </summary>
    public struct ElredorItem
    {
        /// <summary>
        /// Printed by WriteDebug in place of the binary markers.
        /// </summary>
        private const char debugNameMarker = '$';
        private const char debugTypeMarker = ':';
        private const char debugStatusMarker = '/';
        private const char debugValueMarker = '=';
        private const char debugNullValueMarker = '\\';
        private const char debugNoValueMarker = '¤';
        private const int padSize = 3;

        /// <summary>
        /// Fields are internal so ElredorBuffer.Read can set type and status on a local copy before
        /// adding it.
        /// </summary>
        internal string name;
        internal string type;
        internal string status;
        /// <summary>
        /// Holds a string or an ElredorBuffer; null means a null value unless noValue is set.
        /// </summary>
        private object theValue;
        /// <summary>
        /// When writing, the flag takes precedence over a string value but not over a nested
        /// buffer.
        /// </summary>
        private bool noValue;

        public ElredorItem(string nameArgument)
        {
            name = nameArgument;
            type = null;
            status = null;
            theValue = null;
            noValue = false;
        }

        public ElredorItem(string nameArgument, string typeArgument)
        {
            name = nameArgument;
            type = typeArgument;
            status = null;
            theValue = null;
            noValue = false;
        }

        public ElredorItem(string nameArgument, string typeArgument, string statusArgument, string valueArgument)
        {
            name = nameArgument;
            type = typeArgument;
            status = statusArgument;
            theValue = valueArgument;
            noValue = false;
        }

        public ElredorItem(string nameArgument, string typeArgument, string statusArgument, ElredorBuffer valueArgument)
        {
            name = nameArgument;
            type = typeArgument;
            status = statusArgument;
            theValue = valueArgument;
            noValue = false;
        }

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

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }

        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        /// <summary>
        /// The getter throws for a nested buffer; assigning any string, even null, replaces
        /// whatever the item held, a buffer included.
        /// </summary>
        public string Value
        {
            get
            {
                if (IsCompound)
                {
                    throw new NotSupportedException("Can not get string value from item because the item is compound");
                }
                return (string)theValue;
            }
            set
            {
                theValue = value;
            }
        }

        /// <summary>
        /// The getter throws for a simple item; assigning null turns the item into a simple item
        /// with a null value.
        /// </summary>
        public ElredorBuffer BufferValue
        {
            get
            {
                if (!IsCompound)
                {
                    throw new NotSupportedException("Can not get buffer value from item because the item is simple (not compound)");
                }
                return (ElredorBuffer)theValue;
            }

            set
            {
                theValue = value;
            }
        }

        public bool NoValue
        {
            get
            {
                return noValue;
            }
            set
            {
                noValue = value;
            }
        }

        public bool IsCompound
        {
            get
            {
                return theValue is ElredorBuffer;
            }
        }

        public void Marshal(Stream stream, ElredorMarshalFormat format)
        {
            switch (format)
            {
                case ElredorMarshalFormat.Binary:
                    {
                        // UTF-8 encoding here matches the one used by ElredorBuffer.Marshal, so
                        // text written for a single item is encoded the same way.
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
        /// Writes each present name, type and status as a marker plus raw text, then exactly one
        /// value form, checked in this order: nested buffer, no-value, null, text. Plain text is
        /// written without a length, so it must not contain characters 0x0E–0x1C, which the reader
        /// treats as boundaries. LPT and LPA values carry a length prefix instead, matching
        /// ElredorBuffer.Read.
        /// </summary>
        internal void WriteBinary(ElredorBinaryWriter destination, int depth)
        {
            if (name != null)
            {
                destination.Write(ElredorBuffer.NameMarker);
                destination.Write(name);
            }
            if (type != null)
            {
                destination.Write(ElredorBuffer.TypeMarker);
                destination.Write(type);
            }
            if (status != null)
            {
                destination.Write(ElredorBuffer.StatusMarker);
                destination.Write(status);
            }

            if (IsCompound)
            {
                // A nested buffer writes its own head and begin markers, which is why Read treats
                // either one as the start of a nested buffer.
                BufferValue.WriteBinary(destination, ++depth);
            }
            else if (noValue)
            {
                destination.Write(ElredorBuffer.NoValueMarker);
            }
            else if (theValue == null)
            {
                destination.Write(ElredorBuffer.NullValueMarker);
            }
            else
            {
                destination.Write(ElredorBuffer.ValueMarker);
                if (type == "LPT" || type == "LPA")
                {
                    WriteLPTValue(destination, Value);
                } else {
                    destination.Write(Value);
                }
            }
        }

        /// <summary>
        /// Example at depth 1: an item with name a, type S and value x prints '   $a:S=x'.
        /// </summary>
        internal void WriteDebug(StreamWriter destination, int depth)
        {
            destination.Write(new string(' ', depth * padSize));
            if (name != null)
            {
                destination.Write(debugNameMarker);
                destination.Write(name);
            }
            if (type != null)
            {
                destination.Write(debugTypeMarker);
                destination.Write(type);
            }
            if (status != null)
            {
                destination.Write(debugStatusMarker);
                destination.Write(status);
            }

            if (IsCompound)
            {
                // A nested buffer starts on the next line and ends its own lines, so the method
                // returns before the final WriteLine.
                destination.WriteLine();
                BufferValue.WriteDebug(destination, ++depth);
                return;
            }
            else if (noValue)
            {
                destination.Write(debugNoValueMarker);
            }
            else if (theValue == null)
            {
                destination.Write(debugNullValueMarker);
            }
            else
            {
                destination.Write(debugValueMarker);
                destination.Write(Value);
            }
            destination.WriteLine();
        }

      /// <summary>
      /// Writes the EncodeLength prefix and then the UTF-8 bytes, both as byte arrays: 'héllo' is 6
      /// bytes, so the prefix is the single byte 0x06.
      /// </summary>
      internal static void WriteLPTValue(ElredorBinaryWriter writer, object value) 
      {
         byte[] buffer = System.Text.Encoding.UTF8.GetBytes((string)value);
         int bufLen = buffer.Length;
         writer.Write(ElredorLengthPrefixedTextUtil.EncodeLength(bufLen));
         writer.Write(buffer);
      }
    }
}
