/*
 * Lays the tiles of a large map out as a grid of RawImages. GridCreator gets the map's Atlas,
 * sizes its RectTransform to the map, sets the pinch zoom range, then creates one anchored child
 * per tile over successive frames and sets load when done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GridCreator : MonoBehaviour
{
    public bool load = false;

    List<GameObject> activeTiles = new List<GameObject>();
    Dictionary<string, GameObject> allTiles = new Dictionary<string, GameObject>();

    int chunksize = 2048;

    Atlas atlas;
    Rect canvasRect;

    int columnCount = 0;
    int rowCount = 0;

    public IEnumerator Init(string filename, PinchableScrollRect PinchRect)
    {
        Atlas atlasInfo = Atlas.GetAtlas(filename);
        if(atlasInfo == null)
        {
            load = true;
            yield break;
        }

        yield return null;

        atlas = atlasInfo;

        Rect bounds = atlas.m_bounds;
        canvasRect = BaseApplication.GetInstance().MainCanvas.pixelRect;
        RectTransform rTr = GetComponent<RectTransform>();
        rTr.sizeDelta = new Vector2(bounds.width, bounds.height);
        rTr.anchoredPosition = new Vector2(0, -bounds.height);

        // Bounds hold the largest tile origin, so each count gets one more: a width of 2048 gives
        // columnCount 2.
        columnCount = (int)bounds.width / chunksize;
        rowCount = (int)bounds.height / chunksize;
        columnCount++;
        rowCount++;

        // The zoom range scales with the column count: for columnCount 2 the integer 20 gives a
        // minimum of 0.02, a maximum of 0.2 and a start of 0.1.
        float lZoom = columnCount * 10 / 100f / 10f;

        float lMaxZoom = columnCount * 10 / 100f;

        float lInitialZoom = columnCount * 10 / 100f / 2f;

        PinchRect.setinitialZoom(lZoom, lMaxZoom, lInitialZoom);

        // One tile coroutine per frame spreads the work; load is set only after every tile has
        // been started.
        for (int y = 0; y < rowCount; y++)
        {
            for (int x = 0; x < columnCount; x++)
            {
                StartCoroutine(AddObject(y, x));
                yield return null;
            }
        }

        yield return null;

        load = true;
    }

    IEnumerator AddObject(int y, int x)
    {
        GameObject obj = new GameObject(y + "_" + x);
        obj.transform.SetParent(transform);
        RectTransform rTr = obj.AddComponent<RectTransform>();
        rTr.sizeDelta = Vector2.one;
        rTr.localScale = Vector2.one;
        rTr.anchoredPosition = Vector2.zero;

        // Places cell (y, x) with row 0 at the top: in a 2 x 2 grid, tile (0, 1) spans anchors
        // (0.5, 0.5) to (1, 1).
        rTr.anchorMin = new Vector2((float)x / columnCount, 1.0f - (float)(y + 1) / rowCount);
        rTr.anchorMax = new Vector2((float)(x + 1) / columnCount, 1.0f - (float)y / rowCount);

        yield return null;

        UnityEngine.UI.RawImage img = obj.AddComponent<UnityEngine.UI.RawImage>();
        Texture2D texture = atlas.GetTile(y, x);
        // DXT1 tiles come from raw DDS data and are drawn with a negative uv height, which flips
        // them vertically.
        if (texture.format == TextureFormat.DXT1)
        {
            img.uvRect = new Rect(Vector2.zero, new Vector2(1, -1));
        }
        else
        {
            img.uvRect = new Rect(Vector2.zero, new Vector2(1, 1));
        }
        img.texture = texture;

        allTiles.Add(obj.name, obj);

        yield return null;
    }
}
