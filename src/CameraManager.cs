/*
 * Works out where the camera stands to view a point or a set of points: above and behind it, as
 * far as the distance given or the points' largest horizontal extent.
 */
using System.Collections.Generic;
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    public Vector3 CenteringCoordsOn(Vector3 pPos, float pDist)
    {
        return pPos + new Vector3(0f, pDist, -pDist);
    }

    public Vector3 CenteringCoordsOn(List<Vector3> pPoints)
    {
        Vector3 lMin = pPoints[0];
        Vector3 lMax = pPoints[0];
        foreach (Vector3 lPoint in pPoints)
        {
            lMin = Vector3.Min(lMin, lPoint);
            lMax = Vector3.Max(lMax, lPoint);
        }
        return CenteringCoordsOn((lMin + lMax) * .5f, Mathf.Max(lMax.x - lMin.x, lMax.z - lMin.z));
    }
}
