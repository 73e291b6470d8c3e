using System.IO;
using System.Text;
using Weltador.Elredor.Buffer;

namespace Weltador.Elredor.Data
{
	/// <summary>Parser for simple lightweight arrays. Formats a native array
	/// as an array buffer, and parses it into another native array. The native
	/// array may not contain another array as its child.
	/// </summary>
	internal class ElredorSimpleArrayParser
	{
		/// <summary>
		/// Array source to format
		/// </summary>
		internal interface SourceArray
		{ // in Java maybe an array was a source, now we must wrap it
			/// <summary>
			/// Number of elements to write as COUNT. A null wrapped array reports 0.
			/// </summary>
			int GetSize();
			string FormatValue(int index);
			string GetArrayType();
		}

		/// <summary>
		/// Array destination for parsing
		/// </summary>
		internal interface DestinationArray
		{ // in Java you were sent to an array to parse into - the method setSize was typical setSize(Array o, int newSize), now setSize(int newSize) on native array.
			/// <summary>
			/// Allocates the destination for the count read from COUNT. The old contents are
			/// discarded.
			/// </summary>
			void setSize(int size);
			void parseValue(int index, string value);
		}

		/// <summary>Format an array Object into a Buffer conforming to the simple array IDML
		/// format. The array argument must be a primitive array.
		/// </summary>
		/// <param name="srcArray">argument to be formatted as a lightweight (simple) array.</param>
		/// <returns>the contents of the "written" buffer, i.e. the first 3 bytes left out.
		/// This is redundant bytes regarding the UTF-8 encoding, so be carefull with
		/// other  encodings.
		/// </returns>
		internal byte[] Format(SourceArray srcArray)
		{
			MemoryStream mem = new MemoryStream();
			StreamWriter writer = null;

			// use a UTF-8 encoding. No need to assume the next characters as preamble.
			// Another solution, not using the preamble, is to specify on the constructors a
			// size. Then no one else will assume bytes to add to the stream (because no extra
			// bytes can be added - it ends when the specified size is reached).
			writer = new StreamWriter(mem, System.Text.Encoding.UTF8);

			int size = srcArray.GetSize();

			// The layout is TAG, NAME TYPE VAL type, NAME COUNT VAL n, NAME VALUES TAG, then one
			// VAL with its text or one NULL per element, then two EOIs. parse ends the VALUES loop
			// at the first EOI and the outer loop at the second.
			writer.Write(ElredorBuffer.BeginBufferMarker);
			writer.Write(ElredorBuffer.NameMarker);
			writer.Write("TYPE");
			writer.Write(ElredorBuffer.ValueMarker);
			writer.Write(srcArray.GetArrayType());
			writer.Write(ElredorBuffer.NameMarker);
			writer.Write("COUNT");
			writer.Write(ElredorBuffer.ValueMarker);
			// Decimal text, which parse reads back with int.Parse to size the array before any
			// value arrives.
			writer.Write(size.ToString());
			writer.Write(ElredorBuffer.NameMarker);
			writer.Write("VALUES");
			writer.Write(ElredorBuffer.BeginBufferMarker);

			for (int i = 0; i < size; i++)
			{
				// Note: an empty string is different from a null string (=undefined).
				string strVal = srcArray.FormatValue(i);
				// Values that ElredorString.IsEmpty reports as empty become a null marker, so they
				// come back as null when parsed.
				if (!ElredorString.IsEmpty(strVal))
				{
					writer.Write(ElredorBuffer.ValueMarker);
					writer.Write(strVal);
				}
				else
				{
					writer.Write(ElredorBuffer.NullValueMarker);
				}
			}

			// double eo buffer
			writer.Write(ElredorBuffer.EndBufferMarker);
			writer.Write(ElredorBuffer.EndBufferMarker);

			// Ensure the complete write for ok
			try
			{
				// Pushes the characters still held by the writer into the stream. Without it,
				// ToArray would miss the tail of the buffer.
				writer.Flush();

				// This represents the preamble that may be sent.
				int enc = System.Text.Encoding.UTF8.GetPreamble().Length;

				// substitute the array with a solid one
				byte[] data = mem.ToArray();
				// Encoding.UTF8 makes the writer emit its 3-byte preamble first, and it is cut off
				// here. For example, 40 bytes written gives 37 returned.
				byte[] retData = new byte[data.Length - enc];
				System.Array.Copy(data, enc, retData, 0, retData.Length);

				return retData;
			}
			catch
			{
				// Any failure returns null, which the Set methods store as a null value.
				return null;
			}
		}

		/// <summary>Read the contents of an array buffer into the array object.
		/// The array argument must be a primitive array of one of the legal kinds for
		/// default attribute arrays in WELTADOR/Applications.
		/// </summary>
		internal void parse(byte[] data, DestinationArray destArray)
		{
			// get all accepted bytes. The preamble bytes for UTF8 are used for nothing.
			// The stream will be closed when the parser dies.
			MemoryStream mem = new MemoryStream(data);
			// No preamble is expected, because Format removed it.
			ElredorTokenReader parser = new ElredorTokenReader(mem, Encoding.UTF8);

			// Start of data
			parser.Advance();
			parser.MatchDelimiter(ElredorBuffer.BeginBufferMarker);

			while (parser.Delimiter != ElredorBuffer.EndBufferMarker)
			{
				string itemKey = null;
				if (parser.Delimiter == ElredorBuffer.NameMarker)
				{
					itemKey = parser.GetToken();
				}
				// type is not checked
				if (itemKey.Equals("TYPE"))
				{
					// The type is read only to move past it; it is not compared with the
					// destination.
					string typeVal = parser.GetToken();
				}
				if (itemKey.Equals("COUNT"))
				{
					string countVal = parser.GetToken();
					// COUNT has to come before VALUES, otherwise parseValue writes into an
					// unallocated array.
					destArray.setSize(int.Parse(countVal));
				}
				if (itemKey.Equals("VALUES"))
				{
					parser.MatchDelimiter(ElredorBuffer.BeginBufferMarker);
					int i = 0;
					while (parser.Delimiter != ElredorBuffer.EndBufferMarker)
					{
						if (parser.Delimiter == ElredorBuffer.ValueMarker)
						{
							// The index is not checked against COUNT, so a buffer with more values
							// than COUNT throws IndexOutOfRangeException.
							destArray.parseValue(i, parser.GetToken());
						}
						else if (parser.Delimiter == ElredorBuffer.NullValueMarker)
						{
							destArray.parseValue(i, null);
							// The token is still read for a null entry so the reader moves past
							// it.
							parser.GetToken();
						}
						else
						{
							// Only value and null markers may appear inside VALUES.
							throw new ElredorSystemException("Buffer parsing error");
						}
						i++;
					}
				}
			}
		}
	}
}
