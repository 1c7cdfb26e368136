// Stand-in for the JSON node types of the Umeng SDK that the game's JSONObject (src/Umeng) builds on,
// written for this game and compiled with it: JSONNode parses JSON text into objects, arrays and
// values, prints them back and writes them in a small binary form.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Umeng
{
    public enum JSONNodeType
    {
        Array = 1,
        Object = 2,
        String = 3,
        Number = 4,
        NullValue = 5,
        Boolean = 6,
    }

    public enum JSONBinaryTag
    {
        Array = 1,
        Object = 2,
        Value = 3,
        Null = 4,
    }

    public abstract class JSONNode
    {
        public abstract JSONNodeType Tag { get; }

        public virtual bool IsObject
        {
            get { return false; }
        }

        public virtual JSONNode this[string aKey]
        {
            get { return null; }
            set { }
        }

        public virtual JSONNode this[int aIndex]
        {
            get { return null; }
            set { }
        }

        public virtual string Value
        {
            get { return string.Empty; }
        }

        public virtual int Count
        {
            get { return 0; }
        }

        public virtual void Add(string aKey, JSONNode aItem)
        {
        }

        public virtual JSONNode Remove(string aKey)
        {
            return null;
        }

        public virtual JSONNode Remove(int aIndex)
        {
            return null;
        }

        public virtual JSONNode Remove(JSONNode aNode)
        {
            return aNode;
        }

        public virtual IEnumerable<JSONNode> Children
        {
            get { yield break; }
        }

        internal virtual string ToString(string aIndent, string aPrefix)
        {
            return ToString();
        }

        public abstract void Serialize(BinaryWriter aWriter);

        internal static string Escape(string aText)
        {
            var sb = new StringBuilder();
            foreach (char c in aText)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        public static JSONNode Parse(string aJSON)
        {
            int i = 0;
            return new Parser(aJSON).Read(ref i);
        }

        /// <summary>
        /// A recursive-descent reader of JSON text.
        /// </summary>
        private class Parser
        {
            private readonly string s;

            internal Parser(string text)
            {
                s = text ?? string.Empty;
            }

            private void Skip(ref int i)
            {
                while (i < s.Length && char.IsWhiteSpace(s[i]))
                {
                    i++;
                }
            }

            private Exception Error(int i, string what)
            {
                return new FormatException("JSON: " + what + " at " + i);
            }

            internal JSONNode Read(ref int i)
            {
                Skip(ref i);
                if (i >= s.Length)
                {
                    throw Error(i, "unexpected end");
                }
                char c = s[i];
                if (c == '{')
                {
                    var obj = new JSONObject();
                    i++;
                    Skip(ref i);
                    if (i < s.Length && s[i] == '}')
                    {
                        i++;
                        return obj;
                    }
                    while (true)
                    {
                        Skip(ref i);
                        string key = ReadString(ref i);
                        Skip(ref i);
                        Expect(ref i, ':');
                        obj.Add(key, Read(ref i));
                        Skip(ref i);
                        if (i < s.Length && s[i] == ',')
                        {
                            i++;
                            continue;
                        }
                        Expect(ref i, '}');
                        return obj;
                    }
                }
                if (c == '[')
                {
                    var array = new JSONArray();
                    i++;
                    Skip(ref i);
                    if (i < s.Length && s[i] == ']')
                    {
                        i++;
                        return array;
                    }
                    while (true)
                    {
                        array.Add(null, Read(ref i));
                        Skip(ref i);
                        if (i < s.Length && s[i] == ',')
                        {
                            i++;
                            continue;
                        }
                        Expect(ref i, ']');
                        return array;
                    }
                }
                if (c == '"')
                {
                    return new JSONData(ReadString(ref i), JSONNodeType.String);
                }
                int start = i;
                while (i < s.Length && ",}] \t\r\n".IndexOf(s[i]) < 0)
                {
                    i++;
                }
                string word = s.Substring(start, i - start);
                if (word == "null")
                {
                    return new JSONNull();
                }
                if (word == "true" || word == "false")
                {
                    return new JSONData(word, JSONNodeType.Boolean);
                }
                if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
                {
                    return new JSONData(word, JSONNodeType.Number);
                }
                // Unquoted text that is not null, true, false or a number throws a FormatException
                // in this stub, while SimpleJSON's parser, whose type and member names these node
                // types share, does not throw on such text and keeps it as a value.
                throw Error(start, "unexpected '" + word + "'");
            }

            private void Expect(ref int i, char c)
            {
                if (i >= s.Length || s[i] != c)
                {
                    throw Error(i, "expected '" + c + "'");
                }
                i++;
            }

            private string ReadString(ref int i)
            {
                Expect(ref i, '"');
                var sb = new StringBuilder();
                while (i < s.Length && s[i] != '"')
                {
                    char c = s[i++];
                    if (c != '\\')
                    {
                        sb.Append(c);
                        continue;
                    }
                    if (i >= s.Length)
                    {
                        break;
                    }
                    char e = s[i++];
                    switch (e)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'u':
                            sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber));
                            i += 4;
                            break;
                        default: sb.Append(e); break;
                    }
                }
                Expect(ref i, '"');
                return sb.ToString();
            }
        }
    }

    public class JSONArray : JSONNode
    {
        private readonly List<JSONNode> m_List = new List<JSONNode>();

        public override JSONNodeType Tag
        {
            get { return JSONNodeType.Array; }
        }

        /// <summary>
        /// An index out of range reads as null here and a write there is dropped, while
        /// SimpleJSON's array gives a lazy creator on such a read and appends the value on such a
        /// write.
        /// </summary>
        public override JSONNode this[int aIndex]
        {
            get { return aIndex < 0 || aIndex >= m_List.Count ? null : m_List[aIndex]; }
            set
            {
                if (aIndex >= 0 && aIndex < m_List.Count)
                {
                    m_List[aIndex] = value ?? new JSONNull();
                }
            }
        }

        public override int Count
        {
            get { return m_List.Count; }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            m_List.Add(aItem ?? new JSONNull());
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_List.Count)
            {
                return null;
            }
            JSONNode node = m_List[aIndex];
            m_List.RemoveAt(aIndex);
            return node;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            return m_List.Remove(aNode) ? aNode : null;
        }

        public override IEnumerable<JSONNode> Children
        {
            get { return m_List.ToList(); }
        }

        public override string ToString()
        {
            return "[" + string.Join(", ", m_List.Select(n => n.ToString())) + "]";
        }

        internal override string ToString(string aIndent, string aPrefix)
        {
            return "[ " + string.Join(", ", m_List.Select(n => "\n" + aPrefix + aIndent + n.ToString(aIndent, aPrefix + aIndent))) + "\n" + aPrefix + "]";
        }

        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Array);
            aWriter.Write(m_List.Count);
            foreach (JSONNode node in m_List)
            {
                node.Serialize(aWriter);
            }
        }
    }

    /// <summary>
    /// A string, number or boolean, kept as its text.
    /// </summary>
    public class JSONData : JSONNode
    {
        private readonly string m_Data;
        private readonly JSONNodeType m_Tag;

        public JSONData(string aData, JSONNodeType tag)
        {
            m_Data = aData;
            m_Tag = tag;
        }

        public override JSONNodeType Tag
        {
            get { return m_Tag; }
        }

        public override string Value
        {
            get { return m_Data; }
        }

        public override string ToString()
        {
            return m_Tag == JSONNodeType.String ? "\"" + Escape(m_Data) + "\"" : m_Data;
        }

        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Value);
            // The extra byte holding the node type is not part of SimpleJSON's binary form, which
            // writes the Value tag and then the string, so data written here does not read back
            // the same way there.
            aWriter.Write((byte)m_Tag);
            aWriter.Write(m_Data);
        }
    }

    public class JSONNull : JSONNode
    {
        public override JSONNodeType Tag
        {
            get { return JSONNodeType.NullValue; }
        }

        public override string ToString()
        {
            return "null";
        }

        public override void Serialize(BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Null);
        }
    }

    /// <summary>
    /// What reading a missing key of an object gives: empty, and it puts itself into that object
    /// under the key once something is added to it.
    /// </summary>
    public class JSONLazyCreator : JSONNode
    {
        private readonly JSONNode m_Node;
        private readonly string m_Key;
        private JSONObject created;

        public JSONLazyCreator(JSONNode aNode, string aKey)
        {
            m_Node = aNode;
            m_Key = aKey;
        }

        /// <summary>
        /// This stub has no overloads of == and !=, which in SimpleJSON make a lazy creator compare
        /// equal to null, so a missing key read here gives a node that is not null and only its Tag
        /// reports NullValue.
        /// </summary>
        public override JSONNodeType Tag
        {
            get { return JSONNodeType.NullValue; }
        }

        private JSONObject Create()
        {
            if (created == null)
            {
                created = new JSONObject();
                m_Node.Add(m_Key, created);
            }
            return created;
        }

        public override JSONNode this[string aKey]
        {
            get { return new JSONLazyCreator(this, aKey); }
            set { Create()[aKey] = value; }
        }

        public override void Add(string aKey, JSONNode aItem)
        {
            Create().Add(aKey, aItem);
        }

        public override string ToString()
        {
            return string.Empty;
        }

        public override void Serialize(BinaryWriter aWriter)
        {
        }
    }
}
