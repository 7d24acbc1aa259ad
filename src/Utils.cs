/*
 * Layout helpers.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Utils
{
    /// <summary>
    /// Sizes the image to cover the mask while keeping its texture's aspect ratio.
    /// </summary>
    public static void FitRectTr(RawImage pImage, RectTransform pMask)
    {
        float lScale = Mathf.Max(pMask.rect.width / pImage.texture.width, pMask.rect.height / pImage.texture.height);
        pImage.rectTransform.sizeDelta = new Vector2(pImage.texture.width * lScale, pImage.texture.height * lScale);
    }
}
