// Stand-in for Unity's math types, written for this game.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Color32 : IEquatable<Color32>
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color32 Lerp(Color32 from, Color32 to, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color32(
                (byte)(from.r + (to.r - from.r) * t),
                (byte)(from.g + (to.g - from.g) * t),
                (byte)(from.b + (to.b - from.b) * t),
                (byte)(from.a + (to.a - from.a) * t));
        }

        /// <summary>
        /// Conversion runs only from Color to Color32 here; Unity also converts Color32 back to
        /// Color implicitly, dividing each byte by 255.
        /// </summary>
        public static implicit operator Color32(Color c)
        {
            return new Color32(ToByte(c.r), ToByte(c.g), ToByte(c.b), ToByte(c.a));
        }

        public bool Equals(Color32 other)
        {
            return r == other.r && g == other.g && b == other.b && a == other.a;
        }

        public override bool Equals(object obj)
        {
            return obj is Color32 other && Equals(other);
        }

        public override int GetHashCode()
        {
            return r | g << 8 | b << 16 | a << 24;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }

        private static byte ToByte(float f)
        {
            return (byte)Mathf.RoundToInt(Mathf.Clamp01(f) * 255f);
        }
    }
}
