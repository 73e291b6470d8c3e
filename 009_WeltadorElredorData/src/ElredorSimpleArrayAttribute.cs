using System;

namespace Weltador.Elredor.Data
{
	/// <summary>The value of a ElredorSimpleArrayAttribute is a string encoded array.
	/// Use one of the (double|long|String|boolean)Array()|)set(Double|Long|String|Boolean)Array()
	/// methods to parse the array contents.
	/// </summary>
	public class ElredorSimpleArrayAttribute : ElredorBinaryAttribute
	{
		/// <summary>The constructor.</summary>
		public ElredorSimpleArrayAttribute()
		{
		}

		/// <summary>The constructor.</summary>
		/// <param name="stringArray">array of strings</param>
		public ElredorSimpleArrayAttribute(string[] stringArray)
		{
			// A null array leaves the value null, the same as SetStringArray(null).
			this.SetStringArray(stringArray);
		}

		/// <summary>The constructor.</summary>
		/// <param name="doubleArray">array of doubles</param>
		public ElredorSimpleArrayAttribute(double[] doubleArray)
		{
			this.SetDoubleArray(doubleArray);
		}

		/// <summary>The constructor.</summary>
		/// <param name="longArray">array of long integers</param>
		public ElredorSimpleArrayAttribute(long[] longArray)
		{
			SetLongArray(longArray);
		}

		/// <summary>The constructor.</summary>
		/// <param name="dateArray">array of dates</param>
		public ElredorSimpleArrayAttribute(DateTime[] dateArray)
		{
			this.SetDateArray(dateArray);
		}

		/// <summary>The constructor.</summary>
		/// <param name="booleanArray">array of booleans</param>
		public ElredorSimpleArrayAttribute(bool[] booleanArray)
		{
			this.SetBooleanArray(booleanArray);
		}

		/// <summary>The constructor.</summary>
		/// <param name="binaryArray">array of byte arrays (binary valued elements)</param>
		public ElredorSimpleArrayAttribute(byte[][] binaryArray)
		{
			this.SetBinaryArray(binaryArray);
		}

		/// <summary>
		/// Marks the value as an encoded simple array rather than plain binary.
		/// </summary>
		public override ElredorAttributeType GetAttributeType()
		{
			return ElredorAttributeType.SimpleArray;
		}

		/// <returns>the array attribute parser</returns>
		private ElredorSimpleArrayParser GetParser()
		{
			// The parser keeps no state, so a new one per call is enough.
			return new ElredorSimpleArrayParser();
		}

		/// <summary>Get the contents of this attribute as a string array.</summary>
		public string[] GetStringArray()
		{
			StringArray stringArray = new StringArray();
			// Needs a non-null value, because parse wraps it in a MemoryStream, which rejects
			// null. If the buffer has no COUNT item, the array is never allocated and null is
			// returned.
			GetParser().parse(GetValue(), stringArray); // expand the string array here, rather than in the attribute type
			return stringArray.GetArray();
		}

		/// <summary>Set the contents of this attribute using a string array.</summary>
		public void SetStringArray(string[] arr)
		{
			if (arr == null)
			{
				SetValue(null);
			}
			else
			{
				// Format returns null if writing fails, in which case the value ends up null.
				SetValue(GetParser().Format(new StringArray(arr)));
			}
		}

		/// <summary>Get the contents of this attribute as a double array.</summary>
		public double[] GetDoubleArray()
		{
			DoubleArray doubleArray = new DoubleArray();
			GetParser().parse(GetValue(), doubleArray); // expand the double array here, rather than in the attribute type
			return doubleArray.GetArray();
		}

		/// <summary>Set the contents of this attribute using a double array.</summary>
		public void SetDoubleArray(double[] arr)
		{
			if (arr == null)
			{
				SetValue(null);
			}
			else
			{
				SetValue(GetParser().Format(new DoubleArray(arr)));
			}
		}

		/// <summary>Get the contents of this attribute as a long integer array.</summary>
		public long[] GetLongArray()
		{
			LongArray longArray = new LongArray();
			GetParser().parse(GetValue(), longArray); // expand the long array here, rather than in the attribute type
			return longArray.GetArray();
		}

		/// <summary>
		/// Set the contents of this attribute using a long integer array.
		/// </summary>
		public void SetLongArray(long[] arr)
		{
			if (arr == null)
			{
				SetValue(null);
			}
			else
			{
				SetValue(GetParser().Format(new LongArray(arr)));
			}
		}

		/// <summary>
		/// Get the contents of this attribute as a boolean array.
		/// </summary>
		public bool[] GetBooleanArray()
		{
			BooleanArray boolArray = new BooleanArray();
			GetParser().parse(GetValue(), boolArray); // expand the boolean array here, rather than in the attribute type
			return boolArray.GetArray();
		}

		/// <summary>Set the contents of this attribute using a boolean array.</summary>
		public void SetBooleanArray(bool[] arr)
		{
			if (arr == null)
			{
				SetValue(null);
			}
			else
			{
				SetValue(GetParser().Format(new BooleanArray(arr)));
			}
		}

		/// <summary>Get the contents of this attribute as a date array.</summary>
		public DateTime[] GetDateArray()
		{
			DateArray dateArray = new DateArray();
			GetParser().parse(GetValue(), dateArray); // expand the date array here, rather than in the attribute type
			return dateArray.GetArray();
		}

		/// <summary>Set the contents of this attribute using a date array.</summary>
		public void SetDateArray(DateTime[] arr)
		{
			if (arr == null)
			{
				SetValue(null);
			}
			else
			{
				SetValue(GetParser().Format(new DateArray(arr)));
			}
		}

		/// <summary>Get the contents of this attribute as a binary array (array of byte arrays).</summary>
		public byte[][] GetBinaryArray()
		{
			BinaryArray binArray = new BinaryArray();
			GetParser().parse(GetValue(), binArray); // expand the binary array here, rather than in the attribute type
			return binArray.GetArray();
		}

		/// <summary>Set the contents of this attribute using a binary array (array of byte arrays).</summary>
		public void SetBinaryArray(byte[][] arr)
		{
			if (arr == null)
			{
				SetValue(null);
			}
			else
			{
				SetValue(GetParser().Format(new BinaryArray(arr)));
			}
		}

		/// <summary>
		/// Elementary array class, that can control the elements of an array, and delegate array
		/// construction for its type (strings, booleans, doubles, binaries - arrays of byte arrays, dates, et.c.)
		/// </summary>
		private class StringArray : ElredorSimpleArrayParser.SourceArray, ElredorSimpleArrayParser.DestinationArray
		{
			/// <summary>
			/// Each wrapper serves both directions: it formats a given array, or it is sized by
			/// setSize and filled by parseValue while parsing.
			/// </summary>
			public string[] array;

			public StringArray()
			{
			}

			/// <summary>Constructor wrapping a string arrya</summary>
			/// <param name="arr">string array</param>
			public StringArray(string[] arr)
			{
				array = arr;
			}

			/// <returns>elements</returns>
			public int GetSize()
			{
				// A null wrapped array counts as zero elements, so Format writes COUNT 0 and no
				// values.
				if (array == null)
				{
					return 0;
				}
				else
				{
					return array.Length;
				}
			}

			/// <summary>Same for string arrays, but in general this may be something different (convertion from
			/// say booleans to strings, ints to strings e.t.c.). In theory any array type (not only
			/// string arrays) could be used as the native array but the simplicity is enourmous with strings.
			/// </summary>
			/// <param name="index"></param>
			/// <returns>
			/// </returns>
			public string FormatValue(int index)
			{
				// Elements must be non-null, because ToString is called on each. An empty string
				// is written as a null entry by the parser.
				return array[index].ToString();
			}

			public string GetArrayType()
			{
				// Written as the TYPE item. parse does not check it, so reading with a different
				// wrapper than the one used for writing is not detected.
				return "STRING";
			}

			public void parseValue(int index, string value)
			{
				// Entries written as null markers arrive here as null, so an empty string comes
				// back as null.
				array[index] = value;
			}

			public void setSize(int size)
			{
				// Called when COUNT is read, which replaces any earlier contents. It must happen
				// before the first parseValue.
				array = new string[size];
			}

			public string[] GetArray()
			{
				return array;
			}
		}

		private class DoubleArray : ElredorSimpleArrayParser.SourceArray, ElredorSimpleArrayParser.DestinationArray
		{
			private double[] array;

			public DoubleArray()
			{
			}

			/// <summary>Constructor wrapping a double array.</summary>
			/// <param name="arr">double args</param>
			public DoubleArray(double[] arr)
			{
				array = arr;
			}

			/// <returns>elements</returns>
			public int GetSize()
			{
				if (array == null)
				{
					return 0;
				}
				else
				{
					return array.Length;
				}
			}

			/// <summary>See the comments in the StringArray class.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public string FormatValue(int index)
			{
				// ToString and Double.Parse both use the current culture, so the text reads back
				// correctly only under the same culture settings.
				return array[index].ToString();
			}

			public string GetArrayType()
			{
				return "DOUBLE";
			}

			public void parseValue(int index, string value)
			{
				// A double always formats to non-empty text, so a null here comes only from a null
				// marker written by another source, and Parse throws on it.
				array[index] = Double.Parse(value);
			}

			public void setSize(int size)
			{
				array = new double[size];
			}

			public double[] GetArray()
			{
				return array;
			}
		}

		private class LongArray : ElredorSimpleArrayParser.SourceArray, ElredorSimpleArrayParser.DestinationArray
		{
			private long[] array;

			public LongArray()
			{
			}

			/// <summary>Constructor wrapping a long integer array.
			/// </summary>
			/// <param name="arr">long integer array</param>
			public LongArray(long[] arr)
			{
				array = arr;
			}

			/// <returns>elements</returns>
			public int GetSize()
			{
				if (array == null)
				{
					return 0;
				}
				else
				{
					return array.Length;
				}
			}

			/// <summary>See the comments in the StringArray class.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public string FormatValue(int index)
			{
				return array[index].ToString();
			}

			public string GetArrayType()
			{
				return "LONG";
			}

			public void parseValue(int index, string value)
			{
				// Int64.Parse also uses the current culture, for example for the negative sign.
				array[index] = Int64.Parse(value);
			}

			public void setSize(int size)
			{
				array = new long[size];
			}

			public long[] GetArray()
			{
				return array;
			}
		}

		/// <summary>
		/// Elementary array class, that can control the elements of an array, and delegate array
		/// construction for its type (strings, booleans, doubles, binaries - arrays of byte arrays, files, et.c.)
		/// </summary>
		private class BooleanArray : ElredorSimpleArrayParser.SourceArray, ElredorSimpleArrayParser.DestinationArray
		{
			private bool[] array;

			public BooleanArray()
			{
			}

			/// <summary>Constructor wrapping a boolean array.</summary>
			/// <param name="arr">boolean array</param>
			public BooleanArray(bool[] arr)
			{
				array = arr;
			}

			/// <returns>elements</returns>
			public int GetSize()
			{
				if (array == null)
				{
					return 0;
				}
				else
				{
					return array.Length;
				}
			}

			/// <summary>See the comments in the StringArray class.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public string FormatValue(int index)
			{
				// Gives "True" or "False", which Boolean.Parse accepts regardless of case.
				return array[index].ToString();
			}

			public string GetArrayType()
			{
				return "BOOLEAN";
			}

			public void parseValue(int index, string value)
			{
				array[index] = Boolean.Parse(value);
			}

			public void setSize(int size)
			{
				array = new bool[size];
			}

			public bool[] GetArray()
			{
				return array;
			}
		}

		/// <summary>
		/// Elementary array class, that can control the elements of an array, and delegate array
		/// construction for its type (strings, booleans, doubles, binaries - arrays of byte arrays, dates, et.c.)
		/// </summary>
		private class DateArray : ElredorSimpleArrayParser.SourceArray, ElredorSimpleArrayParser.DestinationArray
		{
			private DateTime[] array;

			public DateArray()
			{
			}

			/// <summary>Constructor wrapping a date array.</summary>
			/// <param name="arr">date array</param>
			public DateArray(DateTime[] arr)
			{
				array = arr;
			}

			/// <returns>elements</returns>
			public int GetSize()
			{
				if (array == null)
				{
					return 0;
				}
				else
				{
					return array.Length;
				}
			}

			/// <summary>See the comments in the StringArray class.
			/// The actual formatted string is not so interesting here.
			/// From the developers point of view, dates are handled as string arrays.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public string FormatValue(int index)
			{
				// The layout is year-month-day-hour.minute.second with no zero padding, so month 3
				// and minute 5 are written as 3 and 5. Milliseconds and DateTimeKind are not kept.
				return string.Concat(new string[] {
								array[index].Year.ToString() + "-",
								array[index].Month.ToString() + "-",
								array[index].Day.ToString() + "-",
								array[index].Hour.ToString() + ".",
								array[index].Minute.ToString() + ".",
								array[index].Second.ToString()
							});
			}

			public string GetArrayType()
			{
				return "DATE";
			}

			public void parseValue(int index, string value)
			{
				try
				{
					// After splitting on '-', the fourth part holds the time, which is split again
					// on '.'.
					String[] dateParts = value.Split(new Char[] { '-' });
					String[] timeParts = dateParts[3].Split(new Char[] { '.' });
					array[index] = new DateTime(Int32.Parse(dateParts[0]), Int32.Parse(dateParts[1]),
						Int32.Parse(dateParts[2]),
						Int32.Parse(timeParts[0]), Int32.Parse(timeParts[1]), Int32.Parse(timeParts[2]));
				}
				catch
				{
					// Any failure yields DateTime.MinValue instead of an exception: a missing
					// part, a non-numeric part, an out-of-range value, or a null entry.
					array[index] = DateTime.MinValue;
				}
			}

			public void setSize(int size)
			{
				array = new DateTime[size];
			}

			public DateTime[] GetArray()
			{
				return array;
			}
		}

		/// <summary>
		/// Elementary array class, that can control the elements of an array, and delegate array
		/// construction for its type (strings, booleans, doubles, binaries - arrays of byte arrays, dates, et.c.)
		/// binaries are expressed as arrays of byte arrays
		/// </summary>
		private class BinaryArray : ElredorSimpleArrayParser.SourceArray, ElredorSimpleArrayParser.DestinationArray
		{
			private byte[][] array;

			public BinaryArray()
			{
			}

			/// <summary>Constructor wrapping a binary array (array of byte arrays.)</summary>
			/// <param name="arr"></param>
			public BinaryArray(byte[][] arr)
			{
				array = arr;
			}

			/// <returns>elements</returns>
			public int GetSize()
			{
				if (array == null)
				{
					return 0;
				}
				else
				{
					return array.Length;
				}
			}

			/// <summary>See the comments in the StringArray class.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public string FormatValue(int index)
			{
				// Each byte array is carried as the text it decodes to under UTF-8.
				return System.Text.Encoding.UTF8.GetString(array[index]);
			}

			public string GetArrayType()
			{
				return "BINARY";
			}

			public void parseValue(int index, string value)
			{
				array[index] = System.Text.Encoding.UTF8.GetBytes(value);
			}

			public void setSize(int size)
			{
				// Only the outer array is created here; parseValue fills each slot with its own
				// byte array.
				array = new byte[size][];
			}

			public byte[][] GetArray()
			{
				return array;
			}
		}
	}
}
