// Host stand-in for the Unity engine: a plain stand-in, not Unity. The value types and the maths that
// the project's code calls compute for real.
using System;
using System.Globalization;

namespace UnityEngine
{
    // types

    public struct Color
    {
        // fields

        public float r;
        public float g;
        public float b;
        public float a;

        // constructors

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        // properties

        public static Color white => new Color(1f, 1f, 1f, 1f);

        // public methods

        public static Color LerpUnclamped(Color a, Color b, float t) => new Color(
            Mathf.LerpUnclamped(a.r, b.r, t),
            Mathf.LerpUnclamped(a.g, b.g, t),
            Mathf.LerpUnclamped(a.b, b.b, t),
            Mathf.LerpUnclamped(a.a, b.a, t));

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public struct Vector3
    {
        // fields

        public float x;
        public float y;
        public float z;

        // constructors

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        // properties

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);

        // public methods

        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => new Vector3(
            Mathf.LerpUnclamped(a.x, b.x, t),
            Mathf.LerpUnclamped(a.y, b.y, t),
            Mathf.LerpUnclamped(a.z, b.z, t));

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F3}, {1:F3}, {2:F3})", x, y, z);
    }

    public struct Vector4
    {
        // fields

        public float x;
        public float y;
        public float z;
        public float w;

        // constructors

        public Vector4(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // properties

        public static Vector4 zero => new Vector4(0f, 0f, 0f, 0f);

        // public methods

        public static Vector4 LerpUnclamped(Vector4 a, Vector4 b, float t) => new Vector4(
            Mathf.LerpUnclamped(a.x, b.x, t),
            Mathf.LerpUnclamped(a.y, b.y, t),
            Mathf.LerpUnclamped(a.z, b.z, t),
            Mathf.LerpUnclamped(a.w, b.w, t));
    }

    public static class Mathf
    {
        // public methods

        /// <summary>
        /// Equal within a millionth of the larger magnitude, or within a few of the smallest floats
        /// near zero.
        /// </summary>
        public static bool Approximately(float a, float b) =>
            Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), float.Epsilon * 8f);

        public static float LerpUnclamped(float a, float b, float t) => a + (b - a) * t;
    }

    public struct Keyframe
    {
        // fields

        public float time;
        public float value;
        public float inTangent;
        public float outTangent;

        // constructors

        public Keyframe(float time, float value) : this(time, value, 0f, 0f)
        {
        }

        public Keyframe(float time, float value, float inTangent, float outTangent)
        {
            this.time = time;
            this.value = value;
            this.inTangent = inTangent;
            this.outTangent = outTangent;
        }
    }

    public class AnimationCurve
    {
        // fields

        private readonly Keyframe[] keys;

        // constructors

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        // public methods

        /// <summary>
        /// A cubic Hermite segment between the two keys around the time, shaped by the first key's
        /// out tangent and the second's in tangent; outside the keys the end value holds.
        /// </summary>
        public float Evaluate(float time)
        {
            if (time <= keys[0].time) return keys[0].value;

            for (int i = 1; i < keys.Length; i++)
            {
                Keyframe from = keys[i - 1], to = keys[i];
                if (time > to.time) continue;

                float span = to.time - from.time;
                float s = (time - from.time) / span;
                float s2 = s * s, s3 = s2 * s;
                return (2f * s3 - 3f * s2 + 1f) * from.value
                       + (s3 - 2f * s2 + s) * from.outTangent * span
                       + (-2f * s3 + 3f * s2) * to.value
                       + (s3 - s2) * to.inTangent * span;
            }

            return keys[keys.Length - 1].value;
        }
    }
}
