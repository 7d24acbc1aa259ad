/*
 * Places world positions on the ground.
 */
using UnityEngine;

public interface IWorldManager
{
    Vector3[] VerticalProjectPositionsOnTerrain(Vector3[] pPositions);
}
