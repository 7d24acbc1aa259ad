/*
 * Stand-in for the Unity engine (a host that is not rebuilt): textures, sprites, the canvas, a flat
 * terrain and the on-screen keyboard, with only the members that the app calls. PNG and JPEG are
 * decoded through StbImageSharp.
 */
using StbImageSharp;

namespace UnityEngine
{
    public enum TextureFormat { RGBA32 = 4, DXT1 = 10, DXT5 = 12 }

    public enum FilterMode { Point, Bilinear, Trilinear }

    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture2D : Object
    {
        internal byte[] mData;

        public int width { get; private set; }
        public int height { get; private set; }
        public TextureFormat format { get; private set; }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }

        public Texture2D(int pWidth, int pHeight) : this(pWidth, pHeight, TextureFormat.RGBA32, true) { }

        public Texture2D(int pWidth, int pHeight, TextureFormat pFormat, bool pMipChain)
        {
            width = pWidth;
            height = pHeight;
            format = pFormat;
        }

        public bool LoadImage(byte[] pData)
        {
            ImageResult lImage = ImageResult.FromMemory(pData, ColorComponents.RedGreenBlueAlpha);
            width = lImage.Width;
            height = lImage.Height;
            format = TextureFormat.RGBA32;
            mData = lImage.Data;
            return true;
        }

        public void LoadRawTextureData(byte[] pData)
        {
            mData = pData;
        }

        /// <summary>
        /// Empty here; in Unity, Apply uploads the pixel changes to the GPU.
        /// </summary>
        public void Apply()
        {
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D pTexture, Rect pRect, Vector2 pPivot)
        {
            // The rect and pivot are ignored here; in Unity they set the sprite's area and centre.
            return new Sprite { texture = pTexture, name = pTexture.name };
        }
    }

    public class Canvas : Component
    {
        public Rect pixelRect { get { return new Rect(0f, 0f, Screen.width, Screen.height); } }
    }

    public class Terrain : Component
    {
        public static Terrain activeTerrain { get; } = new Terrain();

        public float SampleHeight(Vector3 pWorldPosition)
        {
            // Always 0, as if the ground were flat; Unity reads the height from the terrain's
            // heightmap.
            return 0f;
        }
    }

    public class TouchScreenKeyboard
    {
        private static TouchScreenKeyboard mOpen;

        public string text { get; set; }
        public bool active { get; set; }

        public static bool visible { get { return mOpen != null && mOpen.active; } }

        public static TouchScreenKeyboard Open(string pText)
        {
            return mOpen = new TouchScreenKeyboard { text = pText, active = true };
        }
    }
}
