/*
 * Stores a JSON object as a string-keyed dictionary of child nodes and implements the JSONNode
 * members for it: keyed and positional access, adding, three kinds of removal, enumeration, text
 * output and binary writing. Every write path turns a null value into a JSONNull, so stored values
 * are never null. Positional access, printing and serializing all follow the dictionary's
 * enumeration order. JSON.Parse only passes its text on to JSONNode.Parse.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Umeng
{
    public class JSONObject : JSONNode, IEnumerable
    {
        private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();
        public JSONObject() { }

        public override JSONNodeType Tag { get { return JSONNodeType.Object; } }
        public override bool IsObject { get { return true; } }

        public override JSONNode this[string aKey]
        {
            get
            {
                // A missing key returns a new JSONLazyCreator bound to this object and the key
                // instead of null; the read itself leaves m_Dict unchanged.
                if (m_Dict.ContainsKey(aKey))
                    return m_Dict[aKey];
                else
                    return new JSONLazyCreator(this, aKey);
            }
            set
            {
                if (value == null)
                    value = new JSONNull();
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = value;
                else
                    m_Dict.Add(aKey, value);
            }
        }

        public override JSONNode this[int aIndex]
        {
            get
            {
                // Out-of-range indexes return null; ElementAt walks the entries from the start, so
                // the cost grows with the index.
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return null;
                return m_Dict.ElementAt(aIndex).Value;
            }
            set
            {
                if (value == null)
                    value = new JSONNull();
                // An out-of-range write is silently ignored; an in-range write keeps the key at
                // that position and replaces only its value.
                if (aIndex < 0 || aIndex >= m_Dict.Count)
                    return;
                string key = m_Dict.ElementAt(aIndex).Key;
                m_Dict[key] = value;
            }
        }

        public override int Count { get { return m_Dict.Count; } }

        public override void Add(string aKey, JSONNode aItem)
        {
            if (aItem == null)
                aItem = new JSONNull();
            // A null or empty key is given a fresh GUID string as its key, so the item is always
            // stored and never overwrites another entry.
            if (!string.IsNullOrEmpty(aKey))
            {
                if (m_Dict.ContainsKey(aKey))
                    m_Dict[aKey] = aItem;
                else
                    m_Dict.Add(aKey, aItem);
            }

            else
                m_Dict.Add(Guid.NewGuid().ToString(), aItem);
        }

        public override JSONNode Remove(string aKey)
        {
            if (!m_Dict.ContainsKey(aKey))
                return null;
            JSONNode tmp = m_Dict[aKey];
            m_Dict.Remove(aKey);
            return tmp;
        }

        public override JSONNode Remove(int aIndex)
        {
            if (aIndex < 0 || aIndex >= m_Dict.Count)
                return null;
            var item = m_Dict.ElementAt(aIndex);
            m_Dict.Remove(item.Key);
            return item.Value;
        }

        public override JSONNode Remove(JSONNode aNode)
        {
            try
            {
                // First throws when no value matches; the catch turns that into a null return, so
                // null means nothing was removed.
                var item = m_Dict.Where(k => k.Value == aNode).First();
                m_Dict.Remove(item.Key);
                return aNode;
            }
            catch
            {
                return null;
            }
        }

        public override IEnumerable<JSONNode> Children
        {
            get
            {
                foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                    yield return N.Value;
            }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
                yield return N;
        }

        public override string ToString()
        {
            string tmp = "{";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                // tmp is only "{" before the first entry, so a separator is added from the second
                // entry on; two entries give {"a":1, "b":2}.
                if (tmp.Length > 2)
                    tmp += ", ";
                tmp += "\"" + JSONNode.Escape(N.Key) + "\":" + N.Value.ToString();
            }
            tmp += "}";
            return tmp;
        }

        internal override string ToString(string aIndent, string aPrefix)
        {
            string tmp = "{ ";
            foreach (KeyValuePair<string, JSONNode> N in m_Dict)
            {
                // The same separator rule, starting from "{ " of length 2; each entry starts a new
                // line indented by aPrefix plus aIndent, and children get the deeper prefix.
                if (tmp.Length > 3)
                    tmp += ", ";
                tmp += "\n" + aPrefix + aIndent + "\"" + JSONNode.Escape(N.Key) + "\" : ";
                tmp += N.Value.ToString(aIndent, aPrefix + aIndent);
            }
            tmp += "\n" + aPrefix + "}";
            return tmp;
        }

        public override void Serialize(System.IO.BinaryWriter aWriter)
        {
            aWriter.Write((byte)JSONBinaryTag.Object);
            // Layout: the Object tag byte, the entry count as a four-byte int, then for each entry
            // its length-prefixed key string followed by the child's own serialized form.
            aWriter.Write(m_Dict.Count);
            foreach (string K in m_Dict.Keys)
            {
                aWriter.Write(K);
                m_Dict[K].Serialize(aWriter);
            }
        }
    }
    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }
    }
}
