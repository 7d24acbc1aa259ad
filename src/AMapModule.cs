/*
 * A module that holds map objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class AMapModule : MonoBehaviour, IModule
{
    /// <summary>
    /// Filled by each subclass's Setup; DepartementalMenuManager looks objects up here by their
    /// data URL.
    /// </summary>
    public List<MapObject> MapObjects = new List<MapObject>();

    public abstract IEnumerator Setup(Style pStyle, List<DataNode> pNode = null, string pLanguage = "fr");
}
