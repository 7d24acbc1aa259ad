/*
 * Web Mercator projection in metres: x east, z north, y 0.
 */
using System;
using UnityEngine;

public class CoordinatesSystem : ICoordinatesSystem
{
    /// <summary>
    /// The WGS84 equatorial radius in metres, which scales both axes of the projection.
    /// </summary>
    private const double cEarthRadius = 6378137.0;

    public Vector3[] GPSToWorld(GPSCoords[] pCoords)
    {
        Vector3[] lPoints = new Vector3[pCoords.Length];
        for (int i = 0; i < pCoords.Length; i++)
        {
            double lLatitude = pCoords[i].latitude * Math.PI / 180.0;
            // A longitude of 1° gives x ≈ 111319.5 m, and a latitude of 0 gives z = 0, since
            // tan(π/4) is 1.
            lPoints[i] = new Vector3((float)(cEarthRadius * pCoords[i].longitude * Math.PI / 180.0), 0f,
                (float)(cEarthRadius * Math.Log(Math.Tan(Math.PI / 4.0 + lLatitude / 2.0))));
        }
        return lPoints;
    }
}
