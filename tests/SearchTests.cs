/*
 * Tests for the search panel on an app started with cNoMap, reading results from the scene dump
 * that AppStart.Scene returns. The first test shows that matching ignores case, since "PARC" finds
 * two "Parc" rows. Clicking a row hides the keyboard, clears the rows, navigates and removes the
 * map button. A query matching nothing lists no rows. The second test checks each row's picture
 * and pin colour.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SearchTests
{
    [Fact]
    public void SearchListsMatchingRowsAndClickNavigates()
    {
        BaseApplication lApp = AppStart.Run(AppStart.cNoMap);
        SearchEngineController lSearch = Object.FindObjectOfType<SearchEngineController>();

        lSearch.Search("PARC");
        Player.Run(1f);
        string lScene = AppStart.Scene();
        // The parentheses are escaped because the clone suffix is part of the object name.
        Assert.Equal(2, Regex.Matches(lScene, @"SearchItem\(Clone\)").Count);
        Assert.Contains("Text \"Parc des Sports\"", lScene);
        Assert.Contains("Text \"Parc Naturel\"", lScene);
        Assert.True(TouchScreenKeyboard.visible);

        AppStart.Click("App/Canvas/SearchEngineController/SearchItem(Clone)");
        Assert.False(TouchScreenKeyboard.visible);
        Assert.DoesNotContain("SearchItem(Clone)", AppStart.Scene());
        // The clicked row's destination is the "/sports" page.
        Assert.Equal("/sports", lApp.MenuMgr.CurrentUrl);
        Assert.Null(GameObject.Find(AppStart.cMapButton));

        lSearch.Search("zzz");
        // A query that matches nothing leaves no result rows.
        Assert.DoesNotContain("SearchItem(Clone)", AppStart.Scene());
    }

    [Fact]
    public void RowShowsThumbnailOrTheIconOfItsTemplate()
    {
        AppStart.Run(AppStart.cNoMap);
        // A thumbnail is looked up by name in MediaFolder/Thumbnails; the copied icon becomes
        // "stade".
        string lThumbs = Directory.CreateDirectory(Path.Combine(MediaManager.GetInstance().MediaFolder, "Thumbnails")).FullName;
        File.Copy(AppStart.Icon("map-button"), Path.Combine(lThumbs, "stade.jpg"));
        SearchEngineController lSearch = Object.FindObjectOfType<SearchEngineController>();
        (string, string, Color)[] lCases =
        {
            ("sports", "stade", new Color(1f, 0f, 0f)),
            ("naturel", "first-fiche", new Color(0xCC / 255f, 0x66 / 255f, 0x33 / 255f, 0x80 / 255f)),
            ("musée", "menu-item", new Color(0x33 / 255f, 0x66 / 255f, 0xCC / 255f)),
        };
        foreach ((string lText, string lPicture, Color lPin) in lCases)
        {
            lSearch.Search(lText);
            Player.Run(1f);
            // Each query is expected to yield one row, so the first SearchItem found is the one
            // checked.
            SearchItem lRow = Object.FindObjectOfType<SearchItem>();
            RawImage lImage = lRow.transform.Find("MediaMask/Image").GetComponent<RawImage>();
            Assert.Equal(lPicture, lImage.texture.name);
            // Whether the picture is a thumbnail or a template icon, it is not tinted.
            Assert.Equal(Color.white, lImage.color);
            Assert.Equal(lPin, lRow.pinSquare.color);
        }
    }
}
