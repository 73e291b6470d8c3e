// Stand-in for the application server (see AppServer.cs): a lossless reader/writer of the row
// bytes that the client's rows write (052 markers). It keeps every token, so a row that is read,
// changed in a few attributes and written back stays as the client wrote it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Weltador.Elredor.Buffer;

namespace Weltador.Stubs.AppServer
{
    /// <summary>One marker with the text (or raw bytes) that follows it, or a nested Begin..End group.</summary>
    internal sealed class Tok
    {
        public char Delim;
        public string Text;
        public byte[] Raw;          // binary value written as '!' + 4-byte length + bytes
        public bool LengthPrefixed; // LPT/LPA value
        public List<Tok> Group;     // Delim == BeginBufferMarker: the group's content

        public Tok Clone()
        {
            Tok t = new Tok { Delim = Delim, Text = Text, Raw = Raw, LengthPrefixed = LengthPrefixed };
            if (Group != null)
                t.Group = Group.ConvertAll(x => x.Clone());
            return t;
        }
    }

    /// <summary>A named entry of a group: a row block ("DATA"/type) or an attribute.</summary>
    internal sealed class Entry
    {
        public List<Tok> Owner;
        public int Start;
        public int End; // exclusive

        public string Name { get { return Owner[Start].Text; } }

        public Tok Find(char delim)
        {
            for (int i = Start + 1; i < End; i++)
                if (Owner[i].Delim == delim)
                    return Owner[i];
            return null;
        }

        public string Type { get { Tok t = Find(ElredorBuffer.TypeMarker); return t == null ? null : t.Text; } }

        /// <summary>The last nested group of the entry (a row's attribute block, an array's rows).</summary>
        public List<Tok> Block
        {
            get
            {
                for (int i = End - 1; i > Start; i--)
                    if (Owner[i].Group != null)
                        return Owner[i].Group;
                return null;
            }
        }
    }

    internal static class RowBuffer
    {
        public static List<Tok> Parse(byte[] data)
        {
            List<Tok> top = new List<Tok>();
            if (data == null || data.Length == 0)
                return top;
            ElredorTokenReader tr = new ElredorTokenReader(new MemoryStream(data), Encoding.UTF8);
            Stack<List<Tok>> stack = new Stack<List<Tok>>();
            List<Tok> current = top;
            string lastType = null;
            try
            {
                tr.Advance();
                while (true)
                {
                    char d = tr.Delimiter;
                    if (d == ElredorBuffer.EndBufferMarker)
                    {
                        if (stack.Count == 0)
                            break;
                        current = stack.Pop();
                        tr.Advance();
                        continue;
                    }
                    Tok tok = new Tok { Delim = d };
                    current.Add(tok);
                    if (d == ElredorBuffer.BeginBufferMarker)
                    {
                        tok.Group = new List<Tok>();
                        stack.Push(current);
                        current = tok.Group;
                        tr.Advance();
                        continue;
                    }
                    if (d == ElredorBuffer.ValueMarker && (lastType == "R.B64" || lastType == "R.SA"))
                    {
                        byte first = tr.ReadByte();
                        if (first == (byte)'!')
                        {
                            byte[] len = tr.ReadBytes(4);
                            int size = (len[0] << 24) + (len[1] << 16) + (len[2] << 8) + len[3];
                            tok.Raw = tr.ReadBytes(size);
                            tr.Advance();
                            continue;
                        }
                        tr.PushChar(first);
                    }
                    else if (d == ElredorBuffer.ValueMarker && (lastType == "LPT" || lastType == "LPA"))
                    {
                        int length = ElredorLengthPrefixedTextUtil.ReadAndDecodeLength(tr);
                        tok.Text = Encoding.UTF8.GetString(tr.ReadBytes(length));
                        tok.LengthPrefixed = true;
                        tr.Advance();
                        continue;
                    }
                    tok.Text = tr.GetToken();
                    if (d == ElredorBuffer.NameMarker)
                        lastType = null;
                    else if (d == ElredorBuffer.TypeMarker)
                        lastType = tok.Text;
                }
            }
            catch (EndOfStreamException)
            {
                // the last End marker ends the data
            }
            return top;
        }

        public static byte[] Write(List<Tok> toks)
        {
            MemoryStream ms = new MemoryStream();
            WriteList(ms, toks);
            return ms.ToArray();
        }

        private static void WriteList(MemoryStream ms, List<Tok> toks)
        {
            foreach (Tok t in toks)
            {
                ms.WriteByte((byte)t.Delim);
                if (t.Group != null)
                {
                    WriteList(ms, t.Group);
                    ms.WriteByte((byte)ElredorBuffer.EndBufferMarker);
                }
                else if (t.Raw != null)
                {
                    int size = t.Raw.Length;
                    ms.WriteByte((byte)'!');
                    ms.WriteByte((byte)(size >> 24)); ms.WriteByte((byte)((size >> 16) & 0xFF));
                    ms.WriteByte((byte)((size >> 8) & 0xFF)); ms.WriteByte((byte)(size & 0xFF));
                    ms.Write(t.Raw, 0, size);
                }
                else if (t.LengthPrefixed)
                {
                    byte[] b = Encoding.UTF8.GetBytes(t.Text ?? "");
                    byte[] len = ElredorLengthPrefixedTextUtil.EncodeLength(b.Length);
                    ms.Write(len, 0, len.Length);
                    ms.Write(b, 0, b.Length);
                }
                else if (t.Text != null)
                {
                    byte[] b = Encoding.UTF8.GetBytes(t.Text);
                    ms.Write(b, 0, b.Length);
                }
            }
        }

        /// <summary>Splits a group into its named entries (each starts at a Name marker).</summary>
        public static List<Entry> Entries(List<Tok> group)
        {
            List<Entry> result = new List<Entry>();
            if (group == null)
                return result;
            Entry cur = null;
            for (int i = 0; i < group.Count; i++)
            {
                if (group[i].Delim == ElredorBuffer.NameMarker)
                {
                    if (cur != null) cur.End = i;
                    cur = new Entry { Owner = group, Start = i };
                    result.Add(cur);
                }
            }
            if (cur != null) cur.End = group.Count;
            return result;
        }

        /// <summary>
        /// The attribute block of a whole marshalled row: Begin, Name type, Begin, Name DATA ..., Begin attrs.
        /// </summary>
        public static Entry TopRow(List<Tok> top)
        {
            if (top.Count == 0 || top[0].Group == null)
                return null;
            foreach (Tok t in top[0].Group)
                if (t.Group != null)
                {
                    List<Entry> rows = Entries(t.Group);
                    return rows.Count > 0 ? rows[0] : null;
                }
            return null;
        }

        /// <summary>A whole marshalled table: Begin, then the rows (each Name DATA ...), no type header.</summary>
        public static bool IsTable(List<Tok> top)
        {
            return top.Count > 0 && top[0].Group != null && top[0].Group.Count > 0 && top[0].Group[0].Text == "DATA";
        }

        public static Entry Attr(List<Tok> attrs, string name)
        {
            foreach (Entry e in Entries(attrs))
                if (e.Name == name)
                    return e;
            return null;
        }

        /// <summary>Value of a simple attribute: text, or Base64 of a binary value; null when null/absent.</summary>
        public static string Value(List<Tok> attrs, string name)
        {
            Entry e = Attr(attrs, name);
            if (e == null) return null;
            Tok v = e.Find(ElredorBuffer.ValueMarker);
            if (v == null) return null;
            return v.Raw != null ? Convert.ToBase64String(v.Raw) : v.Text;
        }

        public static byte[] Binary(List<Tok> attrs, string name)
        {
            Entry e = Attr(attrs, name);
            if (e == null) return null;
            Tok v = e.Find(ElredorBuffer.ValueMarker);
            if (v == null) return null;
            return v.Raw ?? (string.IsNullOrEmpty(v.Text) ? new byte[0] : Convert.FromBase64String(v.Text));
        }

        /// <summary>Sets (or adds) a simple attribute; an existing attribute keeps its type marker.</summary>
        public static void Set(List<Tok> attrs, string name, string type, string text, byte[] raw)
        {
            Entry e = Attr(attrs, name);
            Tok value = new Tok { Delim = ElredorBuffer.ValueMarker, Text = text, Raw = raw };
            if (text == null && raw == null)
                value = new Tok { Delim = ElredorBuffer.NullValueMarker };
            if (e == null)
            {
                attrs.Add(new Tok { Delim = ElredorBuffer.NameMarker, Text = name });
                attrs.Add(new Tok { Delim = ElredorBuffer.TypeMarker, Text = type });
                attrs.Add(value);
                return;
            }
            string existingType = e.Type;
            if (existingType == "LPT" || existingType == "LPA")
                value.LengthPrefixed = value.Delim == ElredorBuffer.ValueMarker;
            for (int i = e.Start + 1; i < e.End; i++)
            {
                char d = attrs[i].Delim;
                if (d == ElredorBuffer.ValueMarker || d == ElredorBuffer.NullValueMarker || d == ElredorBuffer.NoValueMarker)
                {
                    attrs[i] = value;
                    return;
                }
            }
            attrs.Insert(e.End, value);
        }

        /// <summary>Drops the state marker of a row entry, so a stored row goes back as queried.</summary>
        public static void ClearState(Entry row)
        {
            for (int i = row.End - 1; i > row.Start; i--)
                if (row.Owner[i].Delim == ElredorBuffer.StatusMarker)
                {
                    row.Owner.RemoveAt(i);
                    row.End--;
                }
        }
    }
}
