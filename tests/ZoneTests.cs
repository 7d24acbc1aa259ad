/*
 * Tests for the zones that ZoneModule loads on an app started with cNoMap, covering three zones in
 * order. Navigating to a page selects that page's zone data and moves the camera. The geometry
 * test checks closed rings, one entry per polygon of a multipolygon, projected x values and flat y
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ZoneTests
{
    [Fact]
    public void NavigatingSelectsTheZoneAndMovesTheCamera()
    {
        BaseApplication lApp = AppStart.Run(AppStart.cNoMap);
        BaseApplication.GetModule(out ZoneModule lModule);
        Zone[] lZones = lModule.MapObjects.Cast<Zone>().ToArray();
        // Zones have colour indices 2, 3 and 1; only the third has selection highlighting off.
        Assert.Equal(new[] { (2, true), (3, true), (1, false) }, lZones.Select(l => (l.colorIndex, l.selectionHighlighting)));
        DepartementalMenuManager lMenu = (DepartementalMenuManager)lApp.MenuMgr;

        lMenu.NavigateTo("/sports");
        Assert.Equal(new[] { lZones[0].Data }, lModule.SelectedZones);
        List<Vector3> lRing = lZones[0].PointsList[0][0];
        // This is the bounding box of the first zone's outer ring in the ground plane (x and z).
        float lMinX = lRing.Min(l => l.x), lMaxX = lRing.Max(l => l.x), lMinZ = lRing.Min(l => l.z), lMaxZ = lRing.Max(l => l.z);
        float lDist = Math.Max(lMaxX - lMinX, lMaxZ - lMinZ);
        // The camera sits over the box centre at a height equal to the larger side and is pulled
        // back in z by the same amount. For example, a 10 by 6 box gives height 10 and z equal to
        // the centre minus 10.
        Assert.Equal(new Vector3((lMinX + lMaxX) * .5f, lDist, (lMinZ + lMaxZ) * .5f - lDist), lApp.CameraMgr.transform.position);

        lMenu.NavigateTo("/nature");
        Assert.Equal(new[] { lZones[1].Data }, lModule.SelectedZones);
        // For "/nature" the camera frames the point (100, 200) at the configured POV distance.
        Assert.Equal(new Vector3(100f, Config.Camera.POVDist, 200f - Config.Camera.POVDist), lApp.CameraMgr.transform.position);

        lMenu.NavigateTo("/musee");
        Assert.Empty(lModule.SelectedZones);
    }

    [Fact]
    public void PolygonRingIsClosedAndMultiPolygonKeepsOnePolygonAnEntry()
    {
        AppStart.Run(AppStart.cNoMap);
        BaseApplication.GetModule(out ZoneModule lModule);
        Zone lPolygon = (Zone)lModule.MapObjects[0];
        Zone lMulti = (Zone)lModule.MapObjects[1];

        List<Vector3> lRing = Assert.Single(Assert.Single(lPolygon.PointsList));
        // Four corners plus a repeat of the first point close the ring.
        Assert.Equal(5, lRing.Count);
        Assert.Equal(lRing[0], lRing[4]);
        // x equals the earth radius 6378137 times the longitude 2.35° in radians, about 261601,
        // within 0.5.
        Assert.Equal(6378137.0 * 2.35 * Math.PI / 180.0, lRing[0].x, 0.5);
        // The multipolygon keeps two entries, each with a single ring of 4 and 3 points.
        Assert.Equal(new[] { 4, 3 }, lMulti.PointsList.Select(l => Assert.Single(l).Count));
        // All points of every zone, polygon and ring lie at y = 0.
        Assert.All(lModule.MapObjects.Cast<Zone>().SelectMany(l => l.PointsList).SelectMany(l => l).SelectMany(l => l), l => Assert.Equal(0f, l.y));
    }
}
