/*
 * Loads a zone's Polygon or MultiPolygon coordinates from JSON into nested lists of polygons,
 * rings and points, converting each position from GPS to world space and projecting it vertically
 * onto the terrain. No game object is built. The module passed at creation is kept so that SetMode
 * can forward selection changes to it as a ZoneModule. Camera placement reads PointsList, so
 * LoadObject must run first.
 */
using SimpleJSON;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Zone : MapObject
{
    public List<List<List<Vector3>>> PointsList { get; protected set; }

    public float minAltitude;
    public float maxAltitude;
    public int colorIndex;
    public bool selectionHighlighting;

    // Par le moment tous les objets zones ne possède pas de gameObject
    public override GameObject CreateGameObject(AMapModule pModule, string pLanguage = "fr")
    {
        // Stored for SetMode, which casts it to ZoneModule.
        RefModule = pModule;
        return null;
    }

    public override bool JSONNodeIsValidToCreateInstance(JSONNode pRoot)
    {
        return pRoot[cTypeTag].Value == "MultiPolygon" || pRoot[cTypeTag].Value == "Polygon";
    }

    public override void LoadObject(JSONNode pRoot)
    {
        PointsList = ConvertAllPoint(pRoot);
    }

    protected List<List<List<Vector3>>> ConvertAllPoint(JSONNode pRoot)
    {
        JSONNode lCoordNode = pRoot[cCoordinatesTag];
        List<List<List<Vector3>>> r = new List<List<List<Vector3>>>();

        // A number four levels down means MultiPolygon nesting (polygons, rings, positions,
        // values), so each polygon gets its own entry; otherwise every ring goes into one single
        // polygon.
        if (float.TryParse(lCoordNode[0][0][0][0], out _))
        {
            for (int k = 0; k < lCoordNode.Count; k++)
            {
                r.Add(new List<List<Vector3>>());
                for (int i = 0; i < lCoordNode[k].Count; i++)
                {
                    r[r.Count - 1].Add(ConvertPoint(lCoordNode[k][i]));
                }
            }
        }
        else
        {
            r.Add(new List<List<Vector3>>());
            for (int i = 0; i < lCoordNode.Count; i++)
            {
                r[0].Add(ConvertPoint(lCoordNode[i]));
            }
        }

        return r;
    }

    protected List<Vector3> ConvertPoint(JSONNode lCoordNode)
    {
        ICoordinatesSystem lSystem = BaseApplication.GetInstance().CoordSystem;
        IWorldManager world = BaseApplication.GetInstance().WorldMng;
        GPSCoords[] pointList = new GPSCoords[lCoordNode.Count];

        for (int i = 0; i < lCoordNode.Count; i++)
        {
            // Only the first two values of each position are read; any further values are ignored.
            pointList[i] = new GPSCoords(lCoordNode[i][0].AsFloat, lCoordNode[i][1].AsFloat);
        }

        List<Vector3> tmp = world.VerticalProjectPositionsOnTerrain(lSystem.GPSToWorld(pointList)).ToList();

        // Closes a ring of more than three points, so A,B,C,D becomes A,B,C,D,A, while a
        // three-point ring stays open.
        if (tmp.Count > 3 && tmp[0] != tmp[tmp.Count - 1])
        {
            tmp.Add(tmp[0]);
        }

        return tmp;
    }

    public override void SetMode(int mode)
    {
        ZoneModule zonemodule = RefModule as ZoneModule;
        // Mode 0 removes the zone's data from the selection and mode 1 adds it; other modes, or
        // highlighting turned off, change nothing.
        if (selectionHighlighting)
        {
            switch (mode)
            {
                case 0:
                    zonemodule.RemoveZoneSelected(Data);
                    break;
                case 1:
                    zonemodule.AddZoneSelected(Data);
                    break;
            }
        }
    }

    /// <summary>
    /// Vector 3 to center cam whene clic on object in search list.
    /// </summary>
    public override Vector3 GetCamPositionToViewObject(string url)
    {
        // An empty URL, or one with no saved viewpoint, falls back to centering on the zone's
        // points.
        if (url != "")
        {
            BaseApplication.GetModule(out POVModule povmodule);

            if (povmodule.GetPosForURL(url, out Vector3 pos))
            {
                return BaseApplication.GetInstance().CameraMgr.CenteringCoordsOn(pos, Config.Camera.POVDist);
            }
        }

        return GetCamPositionToViewObject();
    }

    /// <summary>
    /// Vector 3 to center cam whene clic on object in search list.
    /// </summary>
    public override Vector3 GetCamPositionToViewObject()
    {
        // Flattens all rings of all polygons; closing points repeat each ring's first point, so it
        // is counted twice.
        List<Vector3> tmplist = new List<Vector3>();
        for (int k = 0; k < PointsList.Count; k++)
        {
            for (int i = 0; i < PointsList[k].Count; i++)
            {
                tmplist.AddRange(PointsList[k][i]);
            }
        }

        return BaseApplication.GetInstance().CameraMgr.CenteringCoordsOn(tmplist);
    }
}
