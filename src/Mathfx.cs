/*
 * Interpolation helpers.
 */
using UnityEngine;

public static class Mathfx
{
    /// <summary>
    /// Eases from pStart to pEnd with a zero slope at both ends; pValue is clamped to [0, 1].
    /// </summary>
    public static float Hermite(float pStart, float pEnd, float pValue)
    {
        float lT = Mathf.Clamp01(pValue);
        return Mathf.Lerp(pStart, pEnd, lT * lT * (3f - 2f * lT));
    }
}
