/*
 * An object of the map, loaded from a node's GeoJSON content ({"type", "coordinates"}) and kept
 * by the module that created it.
 */
using SimpleJSON;
using UnityEngine;

public abstract class MapObject
{
    protected const string cTypeTag = "type";
    protected const string cCoordinatesTag = "coordinates";

    public AMapModule RefModule { get; protected set; }
    public DataNode Data { get; set; }

    public abstract GameObject CreateGameObject(AMapModule pModule, string pLanguage = "fr");

    public abstract bool JSONNodeIsValidToCreateInstance(JSONNode pRoot);

    public abstract void LoadObject(JSONNode pRoot);

    public abstract void SetMode(int pMode);

    public abstract Vector3 GetCamPositionToViewObject(string pUrl);

    public abstract Vector3 GetCamPositionToViewObject();
}
