/*
 * Turns GPS positions into world positions.
 */
using UnityEngine;

public interface ICoordinatesSystem
{
    Vector3[] GPSToWorld(GPSCoords[] pCoords);
}
