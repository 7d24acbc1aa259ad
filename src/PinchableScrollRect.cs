/*
 * Scroll view whose content is zoomed by pinching, within a range set by setinitialZoom.
 */
using UnityEngine;
using UnityEngine.UI;

public class PinchableScrollRect : ScrollRect
{
    public float MinZoom { get; private set; }
    public float MaxZoom { get; private set; }

    public void setinitialZoom(float pMin, float pMax, float pInitial)
    {
        MinZoom = pMin;
        MaxZoom = pMax;
        content.localScale = new Vector3(pInitial, pInitial, 1f);
    }
}
