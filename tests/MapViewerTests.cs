/*
 * End-to-end tests for the tiled map viewer, driven through AppStart and Player. StartWithTiles
 * builds a temporary data folder with a 2 x 2 grid of tiles, starts the app on it, presses the map
 * button and waits one second. Only after that can the viewer be found at cViewer. One test checks
 * PNG tile placement, scale and opening and closing. The other writes minimal DDS files and then
 * checks that a start with no map still opens the viewer.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapViewerTests
{
    const string cViewer = "App/Canvas/SimpleTiledMap2DViewer(Clone)";

    // Starts the app with the four tiles of a 2 x 2 map in MediaFolder/plan, made by pWrite.
    static void StartWithTiles(Action<string> pWrite)
    {
        // Each call gets its own temporary folder, so tiles from one test never reach another.
        string lData = Directory.CreateTempSubdirectory().FullName;
        string lTiles = Directory.CreateDirectory(Path.Combine(lData, "Medias", "plan")).FullName;
        // Tile names are row and column pixel offsets in 2048 steps; the viewer names its children
        // by grid index instead.
        foreach (string lName in new[] { "0_0", "0_2048", "2048_0", "2048_2048" })
        {
            pWrite(Path.Combine(lTiles, lName));
        }
        // The map is given as the file URI of plan.pdf in the data folder, next to the Medias
        // folder.
        AppStart.Run(new Uri(Path.Combine(lData, "plan.pdf")).AbsoluteUri, lData);
        AppStart.Click(AppStart.cMapButton);
        Player.Run(1f);
    }

    [Fact]
    public void MapButtonOpensTiledViewerAndClosesIt()
    {
        StartWithTiles(l => File.Copy(AppStart.Icon("menu-item"), l + ".png"));

        GameObject lViewer = GameObject.Find(cViewer);
        Assert.Equal(new Vector2(Screen.width, Screen.height), ((RectTransform)lViewer.transform).sizeDelta);
        Transform lContent = lViewer.transform.Find("Viewer/Content");
        for (int y = 0; y < 2; y++)
        {
            for (int x = 0; x < 2; x++)
            {
                // Child "y_x" must show the texture named "y*2048_x*2048"; for example, child 1_0
                // shows 2048_0.
                RectTransform lTile = (RectTransform)lContent.Find(y + "_" + x);
                Assert.Equal(y * 2048 + "_" + x * 2048, lTile.GetComponent<RawImage>().texture.name);
                // Rows count down from the top. Tile 0_1 anchors at (.5, .5) and tile 1_0 at (0,
                // 0).
                Assert.Equal(new Vector2(x * .5f, .5f - y * .5f), lTile.anchorMin);
            }
        }
        // The content is expected at one tenth scale, compared to 4 decimal places.
        Assert.Equal(.1f, lContent.localScale.x, 4);
        Assert.Null(lViewer.transform.Find("Viewer/LoadingImg"));

        // A second press of the map button closes the viewer; reopening it and pressing
        // CloseButton closes it too.
        AppStart.Click(AppStart.cMapButton);
        Assert.Null(GameObject.Find(cViewer));
        AppStart.Click(AppStart.cMapButton);
        AppStart.Click(cViewer + "/CloseButton");
        Assert.Null(GameObject.Find(cViewer));
    }

    [Fact]
    public void DdsTilesKeepTheirHeaderAndAreFlippedAndNoFolderStillOpens()
    {
        byte[] lDds = new byte[136];
        // In the DDS header layout, offset 12 holds the height and offset 16 the width, so the
        // texture must be 8 wide and 4 high.
        BitConverter.GetBytes(4).CopyTo(lDds, 12);
        BitConverter.GetBytes(8).CopyTo(lDds, 16);
        Encoding.ASCII.GetBytes("DXT1").CopyTo(lDds, 84);
        StartWithTiles(l => File.WriteAllBytes(l + ".dds", lDds));

        RawImage lTile = GameObject.Find(cViewer + "/Viewer/Content/1_1").GetComponent<RawImage>();
        Assert.Equal((8, 4, TextureFormat.DXT1), (lTile.texture.width, lTile.texture.height, lTile.texture.format));
        // A uvRect height of -1 shows the texture flipped vertically.
        Assert.Equal(-1f, lTile.uvRect.height);

        // After a restart with no map folder, the viewer still opens and shows no loading image.
        AppStart.Run(AppStart.cNoMap);
        AppStart.Click(AppStart.cMapButton);
        Player.Run(1f);
        Assert.NotNull(GameObject.Find(cViewer));
        Assert.Null(GameObject.Find(cViewer + "/Viewer/LoadingImg"));
    }
}
