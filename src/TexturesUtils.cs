/*
 * Loads PNG or JPEG files into textures named after the file.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class TexturesUtils
{
    public static Texture2D TextureFromFile(string pPath, FilterMode pFilter, TextureWrapMode pWrap)
    {
        // The 2 x 2 size is only a start; LoadImage replaces it with the file's own size.
        Texture2D lTex = new Texture2D(2, 2);
        lTex.LoadImage(File.ReadAllBytes(pPath));
        // "icons/pin.png" gives the name "pin".
        lTex.name = Path.GetFileNameWithoutExtension(pPath);
        lTex.filterMode = pFilter;
        lTex.wrapMode = pWrap;
        return lTex;
    }

    public static IEnumerator TextureFromFile_Coroutine(string pPath, RawImage pImage)
    {
        // The file is loaded and decoded before the yield, so the coroutine only puts off its end
        // by one frame.
        pImage.texture = TextureFromFile(pPath, FilterMode.Bilinear, TextureWrapMode.Clamp);
        yield return null;
    }
}
