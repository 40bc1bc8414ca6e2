// Stand-in for the engine's UnityEngine.Vector2, Vector3 and Quaternion: plain structs with real math.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float _x, float _y)
        {
            x = _x;
            y = _y;
        }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
        public static Vector2 up { get { return new Vector2(0f, 1f); } }
        public static Vector2 down { get { return new Vector2(0f, -1f); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
        public float sqrMagnitude { get { return x * x + y * y; } }

        public Vector2 normalized
        {
            get
            {
                float m = magnitude;
                return m > 1e-5f ? new Vector2(x / m, y / m) : zero;
            }
        }

        public static float Dot(Vector2 _a, Vector2 _b) { return _a.x * _b.x + _a.y * _b.y; }
        public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
        public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
        public static Vector2 operator -(Vector2 _a) { return new Vector2(-_a.x, -_a.y); }
        public static Vector2 operator *(Vector2 _a, float _d) { return new Vector2(_a.x * _d, _a.y * _d); }
        public static Vector2 operator *(float _d, Vector2 _a) { return new Vector2(_a.x * _d, _a.y * _d); }
        public static Vector2 operator /(Vector2 _a, float _d) { return new Vector2(_a.x / _d, _a.y / _d); }
        public static bool operator ==(Vector2 _a, Vector2 _b) { return (_a - _b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector2 _a, Vector2 _b) { return !(_a == _b); }
        public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0f); }
        public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }
        /// <summary>
        /// Equals uses the near-equality of ==, while Unity's Vector2.Equals compares the
        /// components exactly.
        /// </summary>
        public override bool Equals(object _other) { return _other is Vector2 && this == (Vector2)_other; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
        public override string ToString() { return "(" + x + ", " + y + ")"; }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }

        public Vector3(float _x, float _y)
        {
            x = _x;
            y = _y;
            z = 0f;
        }

        /// <summary>
        /// Any index other than 0 or 1 reads or writes z, whereas Unity throws an
        /// IndexOutOfRangeException for indices outside 0 to 2.
        /// </summary>
        public float this[int _i]
        {
            get { return _i == 0 ? x : _i == 1 ? y : z; }
            set { if (_i == 0) x = value; else if (_i == 1) y = value; else z = value; }
        }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
        public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
        public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
        public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
        public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }

        public Vector3 normalized { get { return Normalize(this); } }

        public static Vector3 Normalize(Vector3 _v)
        {
            float m = _v.magnitude;
            return m > 1e-5f ? _v / m : zero;
        }

        public static float Dot(Vector3 _a, Vector3 _b) { return _a.x * _b.x + _a.y * _b.y + _a.z * _b.z; }

        public static Vector3 Cross(Vector3 _a, Vector3 _b)
        {
            return new Vector3(_a.y * _b.z - _a.z * _b.y, _a.z * _b.x - _a.x * _b.z, _a.x * _b.y - _a.y * _b.x);
        }

        public static float Distance(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude; }

        public static Vector3 LerpUnclamped(Vector3 _a, Vector3 _b, float _t) { return _a + (_b - _a) * _t; }

        public static Vector3 Scale(Vector3 _a, Vector3 _b) { return new Vector3(_a.x * _b.x, _a.y * _b.y, _a.z * _b.z); }

        public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
        public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
        public static Vector3 operator -(Vector3 _a) { return new Vector3(-_a.x, -_a.y, -_a.z); }
        public static Vector3 operator *(Vector3 _a, float _d) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
        public static Vector3 operator *(float _d, Vector3 _a) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
        public static Vector3 operator /(Vector3 _a, float _d) { return new Vector3(_a.x / _d, _a.y / _d, _a.z / _d); }
        public static bool operator ==(Vector3 _a, Vector3 _b) { return (_a - _b).sqrMagnitude < 1e-10f; }
        public static bool operator !=(Vector3 _a, Vector3 _b) { return !(_a == _b); }
        /// <summary>
        /// Approximate here, so two vectors may be Equal yet give different hash codes; Unity's
        /// Vector3.Equals compares exactly and keeps only == approximate.
        /// </summary>
        public override bool Equals(object _other) { return _other is Vector3 && this == (Vector3)_other; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
        /// <summary>
        /// Prints the floats in full, as Vector2 does too, while Unity rounds each component to a
        /// fixed number of decimals.
        /// </summary>
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float _x, float _y, float _z, float _w)
        {
            x = _x;
            y = _y;
            z = _z;
            w = _w;
        }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        // Degrees about z, then x, then y, as the engine applies them.
        public static Quaternion Euler(Vector3 _euler)
        {
            double toRad = Math.PI / 360.0;
            double cx = Math.Cos(_euler.x * toRad), sx = Math.Sin(_euler.x * toRad);
            double cy = Math.Cos(_euler.y * toRad), sy = Math.Sin(_euler.y * toRad);
            double cz = Math.Cos(_euler.z * toRad), sz = Math.Sin(_euler.z * toRad);
            return new Quaternion(
                (float)(sx * cy * cz + cx * sy * sz),
                (float)(cx * sy * cz - sx * cy * sz),
                (float)(cx * cy * sz - sx * sy * cz),
                (float)(cx * cy * cz + sx * sy * sz));
        }

        public static Vector3 operator *(Quaternion _q, Vector3 _v)
        {
            Vector3 u = new Vector3(_q.x, _q.y, _q.z);
            Vector3 t = 2f * Vector3.Cross(u, _v);
            return _v + _q.w * t + Vector3.Cross(u, t);
        }
    }
}
