/*
 * The constructor copies both lists into new arrays, so later changes to the lists do not reach
 * the struct.
 */
using System.Collections.Generic;
using UnityEngine;

// Format to send data to the api earcut C.
// Data in 1D Array
public struct EarcutDataFormat
{
    public double[] vertices;
    public int[] holeIndices;

    public EarcutDataFormat(List<double> verticesList, List<int> holeIndicesList)
    {
        vertices = verticesList.ToArray();
        holeIndices = holeIndicesList.ToArray();
    }
}
