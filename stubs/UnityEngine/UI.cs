/*
 * Stand-in for the Unity engine's UI (a host that is not rebuilt): only the members that the app
 * calls. Nothing is drawn.
 */
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture2D texture;
        public Rect uvRect = new Rect(0f, 0f, 1f, 1f);
    }

    public class Text : Graphic
    {
        public string text;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();

        public Image image { get { return GetComponent<Image>(); } }
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public float decelerationRate = .135f;
    }
}
