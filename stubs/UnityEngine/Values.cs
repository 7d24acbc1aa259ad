/*
 * Stand-in for the Unity engine (a host that is not rebuilt): its value types and Mathf, with only
 * the members that the app calls.
 */
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float pX, float pY) { x = pX; y = pY; }

        public static Vector2 zero { get { return new Vector2(0f, 0f); } }
        public static Vector2 one { get { return new Vector2(1f, 1f); } }

        public static Vector2 operator +(Vector2 pA, Vector2 pB) { return new Vector2(pA.x + pB.x, pA.y + pB.y); }
        public static Vector2 operator -(Vector2 pA, Vector2 pB) { return new Vector2(pA.x - pB.x, pA.y - pB.y); }
        public static Vector2 operator *(Vector2 pA, float pB) { return new Vector2(pA.x * pB, pA.y * pB); }

        public static implicit operator Vector3(Vector2 pV) { return new Vector3(pV.x, pV.y, 0f); }
        public static implicit operator Vector2(Vector3 pV) { return new Vector2(pV.x, pV.y); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float pX, float pY, float pZ) { x = pX; y = pY; z = pZ; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }

        public static Vector3 operator +(Vector3 pA, Vector3 pB) { return new Vector3(pA.x + pB.x, pA.y + pB.y, pA.z + pB.z); }
        public static Vector3 operator -(Vector3 pA, Vector3 pB) { return new Vector3(pA.x - pB.x, pA.y - pB.y, pA.z - pB.z); }
        public static Vector3 operator *(Vector3 pA, float pB) { return new Vector3(pA.x * pB, pA.y * pB, pA.z * pB); }
        /// <summary>
        /// The comparison here is exact. Unity's Vector3 == treats vectors within a tiny distance
        /// as equal, so results of float arithmetic may compare differently.
        /// </summary>
        public static bool operator ==(Vector3 pA, Vector3 pB) { return pA.x == pB.x && pA.y == pB.y && pA.z == pB.z; }
        public static bool operator !=(Vector3 pA, Vector3 pB) { return !(pA == pB); }

        public static Vector3 Min(Vector3 pA, Vector3 pB) { return new Vector3(Math.Min(pA.x, pB.x), Math.Min(pA.y, pB.y), Math.Min(pA.z, pB.z)); }
        public static Vector3 Max(Vector3 pA, Vector3 pB) { return new Vector3(Math.Max(pA.x, pB.x), Math.Max(pA.y, pB.y), Math.Max(pA.z, pB.z)); }
    }

    public struct Vector4
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Vector4(float pX, float pY, float pZ, float pW) { x = pX; y = pY; z = pZ; w = pW; }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float pX, float pY, float pWidth, float pHeight) { x = pX; y = pY; width = pWidth; height = pHeight; }
        public Rect(Vector2 pPosition, Vector2 pSize) : this(pPosition.x, pPosition.y, pSize.x, pSize.y) { }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float pR, float pG, float pB, float pA = 1f) { r = pR; g = pG; b = pB; a = pA; }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }

        public static Color Lerp(Color pA, Color pB, float pT)
        {
            pT = Mathf.Clamp01(pT);
            return new Color(pA.r + (pB.r - pA.r) * pT, pA.g + (pB.g - pA.g) * pT, pA.b + (pB.b - pA.b) * pT, pA.a + (pB.a - pA.a) * pT);
        }
    }

    public static class Mathf
    {
        public static float Pow(float pF, float pP) { return (float)Math.Pow(pF, pP); }
        public static float Max(float pA, float pB) { return Math.Max(pA, pB); }
        public static float Clamp01(float pValue) { return Math.Clamp(pValue, 0f, 1f); }
        public static float Lerp(float pA, float pB, float pT) { return pA + (pB - pA) * Clamp01(pT); }
    }
}
