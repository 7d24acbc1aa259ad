/*
 * Loads a large map split into 2048-pixel image tiles on disk. Atlas scans a folder named after
 * the map file, works out the grid size from the pixel offsets in the tile file names, and loads
 * each tile on first request. Atlases are cached per map file name in a static dictionary.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;

public class Atlas
{
    /// <summary>
    /// Keyed by the map file name given to GetAtlas; created on the first call.
    /// </summary>
    private static Dictionary<string, Atlas> fileToAtlas;

    private static int width = 2048;
    private static int height = 2048;
    public string directory;
    public int Cells;
    public int rowMax;
    /// <summary>
    /// The slot for grid cell (x, y) is rowMax * y + x + 1; with rowMax 2, cell (1, 1) is slot 4.
    /// </summary>
    private Texture2D[] m_storedObjects;
    public Rect m_bounds;

    private Atlas(int maxSize, int rowsize, Rect bounds, string Dir)
    {
        directory = Dir;

        Cells = maxSize;
        rowMax = rowsize;
        m_bounds = bounds;
        m_storedObjects = new Texture2D[maxSize + 1];
    }

    /// <summary>
    /// The tile file is named by its pixel origin as py_px and is tried as .dds, then .jpg, then
    /// .png; null when none exists. DDS data is copied raw into a texture of the header's format,
    /// the others load through TexturesUtils.
    /// </summary>
    Texture2D Add(int x, int y)
    {
        int px = x * width;
        int py = y * height;

        string file = Path.Combine(directory, py + "_" + px + ".dds");

        if (File.Exists(file))
        {
            DDSInfoAndData data = DDSHandler.ReadDDSInfoAndDataFromFile(file);

            Texture2D lTex = new Texture2D(data.width, data.height, data.format, false);
            lTex.LoadRawTextureData(data.imageDataBytes);
            lTex.name = Path.GetFileNameWithoutExtension(file);
            lTex.Apply();

            m_storedObjects[rowMax * y + x + 1] = lTex;
            return m_storedObjects[rowMax * y + x + 1];
        }

        file = Path.Combine(directory, py + "_" + px + ".jpg");

        if (!File.Exists(file))
        {
            file = Path.Combine(directory, py + "_" + px + ".png");

            if (!File.Exists(file))
            {
                return null;
            }
        }

        Texture2D objectStored = TexturesUtils.TextureFromFile(file,
            FilterMode.Trilinear, TextureWrapMode.Clamp);
        objectStored.name = Path.GetFileNameWithoutExtension(file);

        m_storedObjects[rowMax * y + x + 1] = objectStored;

        return m_storedObjects[rowMax * y + x + 1];
    }

    /// <summary>
    /// Reads current's width and height as its right and bottom edges, which matches m_bounds
    /// because its origin is zero.
    /// </summary>
    bool rectContains(Rect current, Rect inCurrent)
    {
        if (current.x <= inCurrent.x && current.y <= inCurrent.y &&
            current.width >= (inCurrent.x + inCurrent.width) && current.height >= (inCurrent.y + inCurrent.height))
        {
            return true;
        }

        return false;
    }

    public Texture2D GetTile(int y, int x)
    {
        if (x <= rowMax && x >= 0 && y <= (Cells / rowMax) && y >= 0)
        {
            if (m_storedObjects[rowMax * y + x + 1] != null)
            {
                return m_storedObjects[rowMax * y + x + 1];
            }
            else
            {
                return Add(x, y);
            }
        }

        return null;
    }

    /// <summary>
    /// Returns tiles as [row, column], area size divided by the tile size plus one in each
    /// direction: a 3000-wide area gives 3000 / 2048 + 1 = 2 columns. Null unless area lies inside
    /// m_bounds.
    /// </summary>
    public Texture2D[,] RetrieveObjectsInArea(Rect area)
    {
        if (rectContains(m_bounds, area))
        {
            int nbWidth = (int)area.width / width + 1;
            int nbHeight = (int)area.height / height + 1;
            Texture2D[,] texs = new Texture2D[nbHeight, nbWidth];

            for (int i = 0; i < nbWidth; i++)
            {
                for (int j = 0; j < nbHeight; j++)
                {
                    int indx = ((int)area.x / width + i);
                    int indy = ((int)area.y / height + j);
                    if (m_storedObjects[rowMax * indy + indx + 1] != null)
                    {
                        texs[j, i] = m_storedObjects[rowMax * indy + indx + 1];
                    }
                    else
                    {
                        texs[j, i] = Add(indx, indy);
                    }
                }
            }

            return texs;
        }

        return null;
    }

    /// <summary>
    /// The first _(\d+) number is x and the first (\d+)_ number is y. For tiles 0_0, 0_2048, 2048_0
    /// and 2048_2048 the largest origins are 2048 and 2048, so bounds are 2048 x 2048, rowMax is
    /// 2048 / 2048 + 1 = 2 and Cells is the file count, 4.
    /// </summary>
    static Atlas loadAtlas(string FileName)
    {
        string atlasPath = Path.GetDirectoryName(FileName);
        atlasPath = Path.Combine(atlasPath, Path.GetFileNameWithoutExtension(FileName));

        int maxx = 0;
        int maxy = 0;

        string xPattern = @"_(\d+)";
        string yPattern = @"(\d+)_";

        Regex xRegex = new Regex(xPattern);
        Regex yRegex = new Regex(yPattern);

        DirectoryInfo info = new DirectoryInfo(atlasPath);
        // Only one format is scanned: .dds if any exist, else .png, else .jpg.
        FileInfo[] fileInfo = info.GetFiles("*.dds");
        if (fileInfo.Length == 0)
        {
            fileInfo = info.GetFiles("*.png");
            if (fileInfo.Length == 0)
            {
                fileInfo = info.GetFiles("*.jpg");
                if (fileInfo.Length == 0)
                {
                    Debug.LogError("can't read files");
                    return null;
                }
            }
        }

        foreach (FileInfo infoTmp in fileInfo)
        {
            int x = int.Parse(xRegex.Match(infoTmp.Name).Value.Replace("_", string.Empty));
            int y = int.Parse(yRegex.Match(infoTmp.Name).Value.Replace("_", string.Empty));

            if (x > maxx)
            {
                maxx = x;
            }

            if (y > maxy)
            {
                maxy = y;
            }
        }

        Vector2 size = new Vector2(maxx, maxy);

        maxx = maxx / width;

        fileToAtlas.Add(FileName, new Atlas(fileInfo.Length, maxx + 1,
            new Rect(Vector2.zero, size), atlasPath));

        return fileToAtlas[FileName];
    }

    public static Atlas GetAtlas(string FileName)
    {
        if (fileToAtlas == null)
        {
            fileToAtlas = new Dictionary<string, Atlas>();
        }

        if (fileToAtlas.ContainsKey(FileName))
        {
            return fileToAtlas[FileName];
        }

        string atlasPath = Path.GetDirectoryName(FileName);
        atlasPath = Path.Combine(atlasPath, Path.GetFileNameWithoutExtension(FileName));

        // A missing or empty folder yields null, which GridCreator.Init treats as finished.
        if (Directory.Exists(atlasPath) && Directory.GetFiles(atlasPath).Length > 0)
        {
            return loadAtlas(FileName);
        }

        return null;
    }
}
