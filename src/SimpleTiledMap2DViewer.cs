/*
 * Full-screen popup that hosts the tiled map. The four-argument Init parents it to the main
 * canvas, wires the close button and collapses it to zero size. It then adds a GridCreator to
 * Viewer/Content and starts loading. OnOpen needs that setup: it grows the popup to screen size,
 * places the content, and removes the loading image once the grid reports load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SimpleTiledMap2DViewer : MonoBehaviour
{
    const float openDuration = .3f;
    /// <summary>
    /// Target size for the open animation, read from Screen by Init.
    /// </summary>
    Vector2 size;
    public GameObject closeButtonGameObject;
    private GridCreator grid;
    private PinchableScrollRect PinchRect;
    private GameObject content;

    private Style _Style;
    private Texture2D m_Texture = null;

    public RectTransform RectTr { get; set; }
    public DataNode CurrentData { get; set; }

    public bool IsPopup { get { return true; } }

    public void Init(DataNode pDesc, Transform pParent, Style pStyle)
    {
        RectTr = GetComponent<RectTransform>();
        RectTr.SetParent(BaseApplication.GetInstance().MainCanvas.transform);
        RectTr.offsetMax = RectTr.offsetMin = Vector3.zero;

        CurrentData = pDesc;

        _Style = pStyle;

        Button closeButton = transform.Find("CloseButton").GetComponent<Button>();

        closeButton.onClick.AddListener(() =>
        {
            Destroy(gameObject);
        });

        size = new Vector2(Screen.width, Screen.height);
        // Zero size is the starting point of the OnOpen grow animation.
        RectTr.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 0);
        RectTr.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 0);
    }

    public void Init(DataNode pDesc, Transform pParent, string fileName, Style pStyle)
    {
        Init(pDesc, pParent, pStyle);

        fileName = MediaManager.GetInstance().GetFile(fileName);

        PinchRect = transform.GetComponentInChildren<PinchableScrollRect>();
        content = transform.Find("Viewer/Content").gameObject;

        grid = content.AddComponent<GridCreator>();

        StartCoroutine(grid.Init(fileName, PinchRect));
    }

    public IEnumerator OnOpen()
    {
        float lStartTime = Time.time;
        float lTime = 0f;

        while (lTime < 1f)
        {
            lTime = (Time.time - lStartTime) / openDuration;
            // Mathfx.Hermite eases from 0 to the target size over openDuration; the exact final
            // size is set after the loop.
            RectTr.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Mathfx.Hermite(0f, size.x, lTime));
            RectTr.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Mathfx.Hermite(0f, size.y, lTime));
            yield return null;
        }

        RectTr.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, size.x);
        RectTr.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, size.y);

        RectTransform contRTr = content.GetComponent<RectTransform>();
        // Deceleration is zeroed while the content is moved to a fixed start position, so scroll
        // inertia does not carry it off; it is then restored.
        float rate = PinchRect.decelerationRate;
        PinchRect.decelerationRate = 0f;
        yield return new WaitForSeconds(.1f);
        contRTr.localPosition = new Vector2(-11830, -13500);

        yield return new WaitForSeconds(.2f);

        PinchRect.decelerationRate = rate;

        // Waits until GridCreator.Init finishes or finds no atlas.
        while (!grid.load)
        {
            yield return null;
        }

        Destroy(transform.Find("Viewer/LoadingImg").gameObject);
    }

    public IEnumerator OnClose()
    {
        Destroy(gameObject);

        yield return null;
    }
}
