/*
 * Sets each position's height to the active terrain's height there.
 */
using UnityEngine;

public class WorldManager : IWorldManager
{
    public Vector3[] VerticalProjectPositionsOnTerrain(Vector3[] pPositions)
    {
        Vector3[] lPoints = new Vector3[pPositions.Length];
        for (int i = 0; i < pPositions.Length; i++)
        {
            lPoints[i] = pPositions[i];
            lPoints[i].y = Terrain.activeTerrain.SampleHeight(pPositions[i]);
        }
        return lPoints;
    }
}
