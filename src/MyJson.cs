using System;
using System.Collections;
using System.Globalization;
using System.Text;

/// <summary>
/// Small JSON reader and writer on Hashtable (objects) and ArrayList (arrays). Decoded values are
/// Hashtable, ArrayList, string, bool or null. Numbers decode as their literal text (a string),
/// because every caller reads codes as strings (table["errcode"] as string, ToString()): a numeric
/// "errcode":1 must not read as null and then parse as success. jsonDecode returns null for text
/// that is not valid JSON.
/// </summary>
public class MyJson
{
    public static object jsonDecode(string json)
    {
        if (json == null)
        {
            return null;
        }
        Parser parser = new Parser(json);
        try
        {
            object value = parser.ParseValue();
            parser.SkipWhite();
            if (!parser.AtEnd)
            {
                return null;
            }
            return value;
        }
        catch (FormatException)
        {
            return null;
        }
    }

    /// <summary>
    /// Writes IDictionary as an object, IList as an array, strings quoted and escaped, numbers in
    /// invariant form, bool as true/false; null as null. Returns null for a value it cannot write.
    /// </summary>
    public static string jsonEncode(object json)
    {
        StringBuilder sb = new StringBuilder();
        if (!WriteValue(json, sb))
        {
            return null;
        }
        return sb.ToString();
    }

    private static bool WriteValue(object value, StringBuilder sb)
    {
        if (value == null)
        {
            sb.Append("null");
        }
        else if (value is string)
        {
            WriteString((string)value, sb);
        }
        else if (value is bool)
        {
            sb.Append((bool)value ? "true" : "false");
        }
        else if (value is IDictionary)
        {
            IDictionary dic = (IDictionary)value;
            sb.Append('{');
            bool first = true;
            foreach (DictionaryEntry kv in dic)
            {
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                WriteString(kv.Key.ToString(), sb);
                sb.Append(':');
                if (!WriteValue(kv.Value, sb))
                {
                    return false;
                }
            }
            sb.Append('}');
        }
        else if (value is IList)
        {
            IList list = (IList)value;
            sb.Append('[');
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(',');
                }
                if (!WriteValue(list[i], sb))
                {
                    return false;
                }
            }
            sb.Append(']');
        }
        else if (value is char)
        {
            WriteString(value.ToString(), sb);
        }
        else if (value is IConvertible && IsNumber(value))
        {
            sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
        }
        else
        {
            return false;
        }
        return true;
    }

    private static bool IsNumber(object value)
    {
        return value is sbyte || value is byte || value is short || value is ushort || value is int
            || value is uint || value is long || value is ulong || value is float || value is double
            || value is decimal;
    }

    private static void WriteString(string str, StringBuilder sb)
    {
        sb.Append('"');
        foreach (char c in str)
        {
            switch (c)
            {
                case '"': sb.Append("\\\""); break;
                case '\\': sb.Append("\\\\"); break;
                case '\b': sb.Append("\\b"); break;
                case '\f': sb.Append("\\f"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (c < ' ')
                    {
                        sb.Append("\\u").Append(((int)c).ToString("x4"));
                    }
                    else
                    {
                        sb.Append(c);
                    }
                    break;
            }
        }
        sb.Append('"');
    }

    private class Parser
    {
        private readonly string json;
        private int index;

        public Parser(string json)
        {
            this.json = json;
        }

        public bool AtEnd
        {
            get { return index >= json.Length; }
        }

        public void SkipWhite()
        {
            while (index < json.Length && char.IsWhiteSpace(json[index]))
            {
                index++;
            }
        }

        private char Peek()
        {
            SkipWhite();
            if (index >= json.Length)
            {
                throw new FormatException("unexpected end");
            }
            return json[index];
        }

        public object ParseValue()
        {
            char c = Peek();
            switch (c)
            {
                case '{': return ParseObject();
                case '[': return ParseArray();
                case '"': return ParseString();
            }
            if (c == '-' || char.IsDigit(c))
            {
                return ParseNumber();
            }
            if (Match("true")) return true;
            if (Match("false")) return false;
            if (Match("null")) return null;
            throw new FormatException("unexpected '" + c + "'");
        }

        private bool Match(string word)
        {
            if (string.CompareOrdinal(json, index, word, 0, word.Length) == 0)
            {
                index += word.Length;
                return true;
            }
            return false;
        }

        private Hashtable ParseObject()
        {
            Hashtable table = new Hashtable();
            index++;
            if (Peek() == '}')
            {
                index++;
                return table;
            }
            while (true)
            {
                if (Peek() != '"')
                {
                    throw new FormatException("key expected");
                }
                string key = ParseString();
                if (Peek() != ':')
                {
                    throw new FormatException("':' expected");
                }
                index++;
                table[key] = ParseValue();
                char c = Peek();
                index++;
                if (c == '}')
                {
                    return table;
                }
                if (c != ',')
                {
                    throw new FormatException("',' expected");
                }
            }
        }

        private ArrayList ParseArray()
        {
            ArrayList list = new ArrayList();
            index++;
            if (Peek() == ']')
            {
                index++;
                return list;
            }
            while (true)
            {
                list.Add(ParseValue());
                char c = Peek();
                index++;
                if (c == ']')
                {
                    return list;
                }
                if (c != ',')
                {
                    throw new FormatException("',' expected");
                }
            }
        }

        private string ParseString()
        {
            StringBuilder sb = new StringBuilder();
            index++;
            while (index < json.Length)
            {
                char c = json[index++];
                if (c == '"')
                {
                    return sb.ToString();
                }
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (index >= json.Length)
                {
                    break;
                }
                c = json[index++];
                switch (c)
                {
                    case '"': sb.Append('"'); break;
                    case '\\': sb.Append('\\'); break;
                    case '/': sb.Append('/'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'u':
                        if (index + 4 > json.Length)
                        {
                            throw new FormatException("bad \\u escape");
                        }
                        sb.Append((char)int.Parse(json.Substring(index, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        index += 4;
                        break;
                    default:
                        throw new FormatException("bad escape");
                }
            }
            throw new FormatException("unterminated string");
        }

        /// <summary>
        /// The number's literal text, checked to be a valid JSON number.
        /// </summary>
        private string ParseNumber()
        {
            int start = index;
            while (index < json.Length && "+-0123456789.eE".IndexOf(json[index]) >= 0)
            {
                index++;
            }
            string text = json.Substring(start, index - start);
            double d;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                throw new FormatException("bad number");
            }
            return text;
        }
    }
}
