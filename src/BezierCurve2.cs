/*
 * Turns a list of control points into a smooth polyline made of Bézier segments sampled at a fixed
 * step.
 */
using UnityEngine;
using System.Collections.Generic;

public class BezierCurve2 : MonoBehaviour
{

    /// <summary>
    /// Controls are joined through midpoints: for c0..c4, middles become m01, c1, c2, m23, m23, c3,
    /// c4. That gives one cubic segment from m01 to m23 and one quadratic segment from m23 to c4,
    /// so the curve starts at the midpoint of c0 and c1; for an even count such as c0..c3 the last
    /// control closes a cubic segment instead (m01, c1, c2, c3). Each segment is sampled at t = 0,
    /// detail, 2·detail and so on below 1, so detail 0.25 gives 4 points per segment and t = 1 is
    /// never emitted. Fewer than three controls return an empty list.
    /// </summary>
    public static List<Vector2> getCurvePoints(List<Vector2> controls, float detail)
    {

        // A detail value out of range is only logged; sampling still runs.
        if (detail > 1f || detail < 0f)
        {
            Debug.LogError("la valeur de «detail» doit être comprise entre [0, 1[");
        }

        List<Vector2> points = new List<Vector2>();
        List<Vector2> middles = new List<Vector2>();

        // On récupère les milieux des points de control
        for (int j = 1; j < controls.Count - 1; j += 2)
        {
            middles.Add(center(controls[j - 1], controls[j]));
            middles.Add(controls[j]);
            middles.Add(controls[j + 1]);
            if (j + 2 < controls.Count - 1)
            {
                middles.Add(center(controls[j + 1], controls[j + 2]));
            }
            else if (j + 2 == controls.Count - 1)
            {
                middles.Add(controls[j + 2]);
            }
        }

        Vector2 p1, p2, p3, p4;
        for (int i = 0; i < middles.Count - 2; i += 4)
        {
            p1 = middles[i];
            p2 = middles[i + 1];
            p3 = middles[i + 2];
            if (i + 3 > middles.Count - 1)
            {
                // Courbe de Bézier quadratique
                for (float t = 0; t < 1f; t += detail)
                {
                    points.Add(quadBezier(p1, p2, p3, t));
                }
                continue;
            }
            p4 = middles[i + 3];

            // Courbe de Bézier cubique
            for (float t = 0; t < 1f; t += detail)
            {
                points.Add(cubicBezier(p1, p2, p3, p4, t));
            }
        }
        return points;
    }

    public static Vector2 cubicBezier(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4, float t)
    {
        Vector2 p;
        p.x = cubicBezierPoint(p1.x, p2.x, p3.x, p4.x, t);
        p.y = cubicBezierPoint(p1.y, p2.y, p3.y, p4.y, t);
        return p;
    }

    public static Vector2 quadBezier(Vector2 p1, Vector2 p2, Vector2 p3, float t)
    {
        Vector2 p;
        p.x = quadBezierPoint(p1.x, p2.x, p3.x, t);
        p.y = quadBezierPoint(p1.y, p2.y, p3.y, t);
        return p;
    }

    static float cubicBezierPoint(float a0, float a1, float a2, float a3, float t)
    {
        // Bernstein form of a cubic: at t = 0.5 the weights are 1/8, 3/8, 3/8, 1/8.
        return Mathf.Pow(1 - t, 3) * a0 + 3 * Mathf.Pow(1 - t, 2) * t * a1 + 3 * (1 - t) * Mathf.Pow(t, 2) * a2 + Mathf.Pow(t, 3) * a3;
    }

    static float quadBezierPoint(float a0, float a1, float a2, float t)
    {
        return Mathf.Pow(1 - t, 2) * a0 + 2 * (1 - t) * t * a1 + Mathf.Pow(t, 2) * a2;
    }

    public static Vector2 center(Vector2 p1, Vector2 p2)
    {
        return new Vector2((p1.x + p2.x) / 2, (p1.y + p2.y) / 2);
    }
}
