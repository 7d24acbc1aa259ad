/*
 * A menu entry built for a data node with a style; TStyle and TData name its style and data keys.
 */
using System.Collections;
using UnityEngine;

public interface IMenu<TStyle, TData>
{
    void Init(DataNode pDesc, Transform pParent, Style pStyle);

    IEnumerator OnClose();
}
