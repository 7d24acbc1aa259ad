/*
 * Keeps the viewpoint that a node's content gives as "POV": [x, y, z], by the node's URL.
 */
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;

public class POVModule : MonoBehaviour, IModule
{
    private Dictionary<string, Vector3> mPositions = new Dictionary<string, Vector3>();

    public IEnumerator Setup(Style pStyle, List<DataNode> pNode = null, string pLanguage = "fr")
    {
        foreach (DataNode lNode in pNode)
        {
            JSONNode lPOV = lNode.ContentNode["POV"];
            if (lPOV != null)
            {
                mPositions[lNode.URL] = new Vector3(lPOV[0].AsFloat, lPOV[1].AsFloat, lPOV[2].AsFloat);
            }
        }
        yield break;
    }

    public bool GetPosForURL(string pUrl, out Vector3 pPos)
    {
        return mPositions.TryGetValue(pUrl, out pPos);
    }
}
