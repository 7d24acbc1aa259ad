/*
 * Lists one SearchItem row for each data node whose name contains the searched text, ignoring case.
 * A new search, or a click on a row, closes the rows listed before.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SearchEngineController : MonoBehaviour
{
    public List<DataNode> Nodes;
    public Style CurrentStyle;

    private List<IMenu<SearchItemStyle, SearchItemData>> mItems = new List<IMenu<SearchItemStyle, SearchItemData>>();
    private TouchScreenKeyboard mKeyboard;

    public void Search(string pText)
    {
        OnClickOnItem();
        mKeyboard = TouchScreenKeyboard.Open(pText);
        foreach (DataNode lNode in Nodes)
        {
            if (lNode.Name.IndexOf(pText, StringComparison.OrdinalIgnoreCase) < 0)
            {
                continue;
            }

            GameObject lRow = Instantiate(Resources.Load("SearchItem"), transform) as GameObject;
            IMenu<SearchItemStyle, SearchItemData> lItem = lRow.GetComponent<SearchItem>();
            lItem.Init(lNode, transform, CurrentStyle);
            mItems.Add(lItem);
        }
    }

    public void CloseKB()
    {
        if (mKeyboard != null)
        {
            mKeyboard.active = false;
        }
    }

    public void OnClickOnItem()
    {
        foreach (IMenu<SearchItemStyle, SearchItemData> lItem in mItems)
        {
            StartCoroutine(lItem.OnClose());
        }
        mItems.Clear();
    }
}
