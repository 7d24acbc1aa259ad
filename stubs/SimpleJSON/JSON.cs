/*
 * Stand-in for the SimpleJSON library, which no registry serves: only the members that the app
 * calls, built on System.Text.Json. A missing key or index gives a node that equals null and whose
 * Value is "".
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string pText)
        {
            return new JSONNode(JsonDocument.Parse(pText).RootElement);
        }
    }

    public class JSONNode
    {
        private readonly JsonElement? mElement;

        internal JSONNode(JsonElement? pElement)
        {
            mElement = pElement;
        }

        private JsonValueKind Kind { get { return mElement == null ? JsonValueKind.Undefined : mElement.Value.ValueKind; } }

        private bool IsNull { get { return Kind == JsonValueKind.Undefined || Kind == JsonValueKind.Null; } }

        public JSONNode this[string pKey]
        {
            get { return new JSONNode(Kind == JsonValueKind.Object && mElement.Value.TryGetProperty(pKey, out JsonElement l) ? l : null); }
        }

        public JSONNode this[int pIndex]
        {
            get { return new JSONNode(Kind == JsonValueKind.Array && pIndex >= 0 && pIndex < Count ? mElement.Value[pIndex] : null); }
        }

        internal IEnumerable<string> Keys
        {
            get { return Kind == JsonValueKind.Object ? mElement.Value.EnumerateObject().Select(l => l.Name) : Enumerable.Empty<string>(); }
        }

        public int Count
        {
            get { return Kind == JsonValueKind.Array ? mElement.Value.GetArrayLength() : Keys.Count(); }
        }

        public string Value
        {
            get
            {
                switch (Kind)
                {
                    case JsonValueKind.String: return mElement.Value.GetString();
                    case JsonValueKind.Number:
                    case JsonValueKind.True:
                    case JsonValueKind.False: return mElement.Value.GetRawText();
                    default: return "";
                }
            }
        }

        public float AsFloat { get { return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out float l) ? l : 0f; } }

        /// <summary>
        /// A decimal such as 2.5 gives 0 here; real SimpleJSON truncates it to 2.
        /// </summary>
        public int AsInt { get { return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int l) ? l : 0; } }

        /// <summary>
        /// Any text but "true" or "false" gives false here; real SimpleJSON treats any other
        /// non-empty Value as true.
        /// </summary>
        public bool AsBool { get { return bool.TryParse(Value, out bool l) && l; } }

        public static implicit operator string(JSONNode pNode)
        {
            return pNode?.Value;
        }

        public static bool operator ==(JSONNode pA, object pB)
        {
            bool lNullA = pA is null || pA.IsNull;
            bool lNullB = pB is null || (pB is JSONNode l && l.IsNull);
            return lNullA || lNullB ? lNullA == lNullB : ReferenceEquals(pA, pB);
        }

        public static bool operator !=(JSONNode pA, object pB)
        {
            return !(pA == pB);
        }
    }
}
