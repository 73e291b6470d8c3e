using System;
using System.Text;

namespace Weltador.Elredor.Data
{
    public static class StringUtil
    {
        public static string BeautifyName(string str)
        {
            if (str == null)
            {
                // Null yields a visible placeholder, distinct from the empty result for empty
                // input.
                return "<<Unknown>>";
            }
            if (ElredorString.IsEmpty(str))
            {
                return "";
            }
            StringBuilder sb = new StringBuilder(str);
            string lower = str.ToLowerInvariant();
            string upper = str.ToUpperInvariant();

            // check if all chars are uppercase
            if (str.Equals(upper))
            {
                // All-uppercase input keeps its first character and lowercases the rest, e.g.
                // "ORDER" becomes "Order".
                string s = lower.Substring(1);
                sb.Remove(1, sb.Length - 1);
                sb.Append(s);

                return sb.ToString();
            }

            // check if all chars are lowercase
            if (str.Equals(lower))
            {
                // All-lowercase input only has its first character capitalized, e.g. "order"
                // becomes "Order".
                sb[0] = Char.ToUpperInvariant(sb[0]);
                return sb.ToString();
            }

            // look for upper-case chars -> split it with space
            for (int i = 0; i < sb.Length-1; i++)
            {
                // extra check for two next to each others
                if (Char.IsUpper(sb[i]) && i != 0 && sb[i-1] != ' ' && Char.IsLower(sb[i - 1]))
                {
                    sb.Insert(i, ' ');
                    // Skips past the inserted space and the capital it precedes.
                    i += 2;
                }
            }
            return sb.ToString();
        }
    }
}
