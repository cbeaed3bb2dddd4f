// Stand-in for the Unity engine: vectors, colours, random numbers and time.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        /// <summary>Length 1 in the same direction; a zero vector stays zero.</summary>
        public Vector2 normalized
        {
            get
            {
                float length = (float)System.Math.Sqrt(x * x + y * y);
                // Only an exact zero is left as it is. Unity returns a zero vector for any length
                // below a tiny epsilon, and this stub would still normalize such a vector.
                return length == 0 ? this : new Vector2(x / length, y / length);
            }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        /// <summary>At most maxDistanceDelta from current toward target, never past it.</summary>
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            var toTarget = new Vector2(target.x - current.x, target.y - current.y);
            float distance = (float)System.Math.Sqrt(toTarget.x * toTarget.x + toTarget.y * toTarget.y);
            return distance <= maxDistanceDelta ? target : current + toTarget.normalized * maxDistanceDelta;
        }

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y);
        public override string ToString() => $"({x:F2}, {y:F2})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public Vector3 normalized
        {
            get
            {
                float length = (float)System.Math.Sqrt(x * x + y * y + z * z);
                return length == 0 ? this : this * (1 / length);
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public override string ToString() => $"({r:F2}, {g:F2}, {b:F2})";
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>Between the two, in either order.</summary>
        public static float Range(float a, float b) => a + (b - a) * (float)generator.NextDouble();
        /// <summary>From min up to max, max left out.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    /// <summary>The loop runs at a fixed 60 frames a second.</summary>
    public static class Time
    {
        /// <summary>
        /// This is a fixed 1/60 here. Unity measures it from the real time between frames.
        /// </summary>
        public static float deltaTime => 1f / 60;
        /// <summary>
        /// Unity's default is 0.02 s, which is 50 physics steps a second. This stub gives one step
        /// per frame at 1/60.
        /// </summary>
        public static float fixedDeltaTime => 1f / 60;
    }
}
