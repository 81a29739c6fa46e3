// Stand-in for the Unity engine (UnityEngine): the value types that the game's scripts use. Not Unity.
using System;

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
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0f, 1f, 0f);

        public static Vector3 forward => new Vector3(0f, 0f, 1f);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        // Turns the direction of a toward b by the fraction t of the angle between them and
        // interpolates the length.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float lengthA = a.magnitude, lengthB = b.magnitude;
            if (lengthA == 0f || lengthB == 0f)
                return Lerp(a, b, t);
            Vector3 directionA = a * (1f / lengthA), directionB = b * (1f / lengthB);
            float cos = Math.Clamp(directionA.x * directionB.x + directionA.y * directionB.y + directionA.z * directionB.z, -1f, 1f);
            Vector3 normal = directionB - directionA * cos;
            if (normal.magnitude < 1e-6f)
                return Lerp(a, b, t);
            float angle = MathF.Acos(cos) * t;
            Vector3 direction = directionA * MathF.Cos(angle) + normal * (MathF.Sin(angle) / normal.magnitude);
            return direction * (lengthA + (lengthB - lengthA) * t);
        }

        /// <summary>
        /// Trailing zeros are dropped here, so (0, 10, 0) prints bare. Unity prints a fixed number
        /// of decimals for each part.
        /// </summary>
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        // Degrees, applied about z, then x, then y.
        public static Quaternion Euler(float x, float y, float z)
        {
            float toHalfRadians = MathF.PI / 360f;
            float sx = MathF.Sin(x * toHalfRadians), cx = MathF.Cos(x * toHalfRadians);
            float sy = MathF.Sin(y * toHalfRadians), cy = MathF.Cos(y * toHalfRadians);
            float sz = MathF.Sin(z * toHalfRadians), cz = MathF.Cos(z * toHalfRadians);
            return new Quaternion(
                cz * cy * sx + cx * sy * sz,
                cz * cx * sy - cy * sx * sz,
                cy * cx * sz - cz * sy * sx,
                cy * cx * cz + sy * sx * sz);
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
            Quaternion q = new Quaternion(
                a.x + (sign * b.x - a.x) * t,
                a.y + (sign * b.y - a.y) * t,
                a.z + (sign * b.z - a.z) * t,
                a.w + (sign * b.w - a.w) * t);
            float length = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length);
        }

        /// <summary>
        /// As with Vector3, there is no fixed count of decimals here, unlike Unity.
        /// </summary>
        public override string ToString() => $"({x:0.###}, {y:0.###}, {z:0.###}, {w:0.###})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => $"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1f, 1f, 1f);
    }
}
