/*
 * Starts the app with a map archive served from a temporary folder. It checks the map button's
 * sprite and offsets, the archive unpacked into the media folder, and the button turning inactive
 * after navigating to /musee. It also checks that an existing plan folder means no plan.zip is
 * written, and that an empty map file leaves no button.
 */
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapButtonTests
{
    // A folder holding plan.zip, and the plan.pdf link that the MapFile setting gives for it.
    static string ServeArchive()
    {
        string lServer = Directory.CreateTempSubdirectory().FullName;
        using (ZipArchive lZip = ZipFile.Open(Path.Combine(lServer, "plan.zip"), ZipArchiveMode.Create))
        {
            lZip.CreateEntryFromFile(AppStart.Icon("menu-item"), "plan/0_0.png");
            // This entry's name climbs out of the target folder. The first test asserts that no
            // x.png appears beside the media folder.
            lZip.CreateEntryFromFile(AppStart.Icon("menu-item"), "../x.png");
        }
        return new Uri(Path.Combine(lServer, "plan.pdf")).AbsoluteUri;
    }

    [Fact]
    public void ButtonFollowsStyleAndMenuAndArchiveIsUnpacked()
    {
        BaseApplication lApp = AppStart.Run(ServeArchive());

        GameObject lButton = GameObject.Find(AppStart.cMapButton);
        Image lImage = lButton.GetComponent<Image>();
        Assert.Equal("map-button", lImage.sprite.texture.name);
        Assert.Equal(new Vector2(10, 40), lImage.rectTransform.offsetMin);
        Assert.Equal(new Vector2(-30, -20), lImage.rectTransform.offsetMax);
        string lMedias = MediaManager.GetInstance().MediaFolder;
        Assert.True(File.Exists(Path.Combine(lMedias, "plan", "0_0.png")));
        Assert.False(File.Exists(Path.Combine(lMedias, "..", "x.png")));

        ((DepartementalMenuManager)lApp.MenuMgr).NavigateTo("/musee");
        Player.Run(.1f);
        Assert.False(lButton.activeSelf);
    }

    [Fact]
    public void ExistingFolderSkipsDownloadAndEmptyMapFileMakesNoButton()
    {
        string lData = Directory.CreateTempSubdirectory().FullName;
        // With the plan folder already present, the test expects the button but no plan.zip under
        // Medias.
        Directory.CreateDirectory(Path.Combine(lData, "Medias", "plan"));
        AppStart.Run(ServeArchive(), lData);
        Assert.NotNull(GameObject.Find(AppStart.cMapButton));
        Assert.False(File.Exists(Path.Combine(lData, "Medias", "plan.zip")));

        // AppStart.Run resets the scene first, so the empty MapFile is checked on a fresh
        // hierarchy.
        AppStart.Run("");
        Assert.Null(GameObject.Find(AppStart.cMapButton));
    }
}
