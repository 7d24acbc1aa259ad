/*
 * Checks BezierCurve2.getCurvePoints on a five-point control polygon: the point count, the first
 * sampled points, one sample from a four-point curve, an empty result for two points, and an error
 * mentioning "detail" for a step of 2. It also checks that EarcutDataFormat keeps the values it
 * was given after the caller's lists change.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class CurveTests
{
    [Fact]
    public void CurveStartsAtMidpointsAndSamplesEachSegment()
    {
        List<Vector2> lControls = new List<Vector2> { new(0, 0), new(2, 0), new(2, 2), new(4, 2), new(4, 4) };
        List<Vector2> lPoints = BezierCurve2.getCurvePoints(lControls, .25f);
        Assert.Equal(8, lPoints.Count);
        Assert.Equal(new Vector2(1, 0), lPoints[0]);
        Assert.Equal(new Vector2(3, 2), lPoints[4]);
        Assert.Equal(new Vector2(2.125f, 1), BezierCurve2.getCurvePoints(lControls.GetRange(0, 4), .25f)[2]);
        Assert.Empty(BezierCurve2.getCurvePoints(lControls.GetRange(0, 2), .25f));

        // Console.Error is swapped for a StringWriter and restored in finally, so the logged
        // message can be checked and later tests still write to the real error stream.
        TextWriter lStandardError = Console.Error;
        StringWriter lErrors = new StringWriter();
        Console.SetError(lErrors);
        try
        {
            Assert.Equal(2, BezierCurve2.getCurvePoints(lControls, 2f).Count);
        }
        finally
        {
            Console.SetError(lStandardError);
        }
        Assert.Contains("detail", lErrors.ToString());
    }

    [Fact]
    public void EarcutDataKeepsItsArraysWhenTheListsChange()
    {
        List<double> lVertices = new List<double> { 0, 0, 1, 0, 1, 1 };
        List<int> lHoles = new List<int> { 3 };
        EarcutDataFormat lData = new EarcutDataFormat(lVertices, lHoles);
        // Both lists are changed after construction, and the asserts below compare against the
        // original values.
        lVertices[0] = 9;
        lHoles.Clear();
        Assert.Equal(new double[] { 0, 0, 1, 0, 1, 1 }, lData.vertices);
        Assert.Equal(new[] { 3 }, lData.holeIndices);
    }
}
