// Stands in for the Unity engine's vectors, colours and random numbers.
namespace UnityEngine
{
    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0)
        {
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public void Normalize()
        {
            float length = (float)System.Math.Sqrt(x * x + y * y + z * z);
            // Zeroes only a zero-length vector; Unity zeroes any length under a small epsilon.
            this = length > 0 ? this * (1 / length) : new Vector3(0, 0, 0);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);

        /// <summary>
        /// Prints channels without fixed decimals, as RGBA(1, 0, 0, 1); Unity gives three decimals,
        /// as RGBA(1.000, 0.000, 0.000, 1.000).
        /// </summary>
        public override string ToString() => System.FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
    }

    public static class Mathf
    {
        public static float Abs(float f) => System.Math.Abs(f);
        public static float Sin(float f) => (float)System.Math.Sin(f);
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>
        /// A float from min to max, max included.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * (source.Next(0x1000001) / (float)0x1000000);

        /// <summary>
        /// An int from min up to max, max left out.
        /// </summary>
        public static int Range(int min, int max) => source.Next(min, max);
    }
}
