/*
 * Makes a Zone for each node whose content is a Polygon or MultiPolygon, styled from the node's
 * style, and keeps the nodes of the selected zones.
 */
using System.Collections;
using System.Collections.Generic;

public class ZoneModule : AMapModule
{
    public List<DataNode> SelectedZones = new List<DataNode>();

    public override IEnumerator Setup(Style pStyle, List<DataNode> pNode = null, string pLanguage = "fr")
    {
        foreach (DataNode lNode in pNode)
        {
            Zone lZone = new Zone();
            if (!lZone.JSONNodeIsValidToCreateInstance(lNode.ContentNode))
            {
                continue;
            }

            lZone.Data = lNode;
            lZone.colorIndex = lNode.Behaviour.MainStyle.GetInt(ZoneStyle.colorIndex);
            lZone.selectionHighlighting = lNode.Behaviour.MainStyle.GetBool(ZoneStyle.selectionHighlighting);
            lZone.LoadObject(lNode.ContentNode);
            lZone.CreateGameObject(this, pLanguage);
            MapObjects.Add(lZone);
        }
        yield break;
    }

    public void AddZoneSelected(DataNode pNode)
    {
        if (!SelectedZones.Contains(pNode))
        {
            SelectedZones.Add(pNode);
        }
    }

    public void RemoveZoneSelected(DataNode pNode)
    {
        SelectedZones.Remove(pNode);
    }
}
