/*
 * Parses text into values: a number read with the current thread's culture, and a list of pieces
 * split at a delimiter.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Threading;

namespace Weltador.Elredor.Windows.Forms
{
	/// <summary>
	/// Summary description for Utilities.
	/// </summary>
	internal static class Utilities
	{
		internal static double ConvertToDouble(System.String str)
		{
			IFormatProvider formatProvider = Thread.CurrentThread.CurrentCulture;
			double number = double.NaN;
			// If TryParse fails, it sets number to 0, so unparseable input returns 0.
			double.TryParse(str, NumberStyles.Any, formatProvider, out number);
			return number;
		}

		internal static ArrayList StringToArray(string text, string delimiter)
		{
			ArrayList list = new ArrayList();       

			int pos = -1;
			int del = delimiter.Length;
			string tmpstr = "";

			while (!Weltador.Elredor.ElredorString.IsEmpty(text))
			{
				pos = text.IndexOf(delimiter);
				if (pos < 0)
				{
					list.Add(text);
					break;
				}
				else
				{
                    list.Add(text.Substring(0, pos));
					tmpstr = text.Substring(pos + del);
					// When the text after the last delimiter counts as empty for
					// ElredorString.IsEmpty, a single empty string is added for it. For example,
					// "a,b," with "," gives "a", "b" and "".
					if (Weltador.Elredor.ElredorString.IsEmpty(tmpstr))
					{
						pos = text.IndexOf(delimiter);
						if ( pos > -1)
							list.Add("");
						break;
					}
				}
                text = tmpstr;
			}

			
            return list;
		}
	}
}
