/*
 * Adds a home-screen map button and keeps the map's tile folder on disk. Setup runs only when a
 * map file is configured. It creates the button from Resources, applies its image and padding,
 * then downloads and unpacks the tile archive unless its folder already exists. Each frame
 * UpdateModule shows the button only while the menu is at the root URL "/", and a click opens or
 * closes the map popup.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class SimpleTiledMap2DViewerModule : MonoBehaviour, IModule
{
    private Style mCurrentStyle;

    private GameObject MapButtonObj;

    private MenuManager mMenu;

    public void Activate()
    {
        gameObject.SetActive(true);
    }

    public void Deactivate()
    {
        gameObject.SetActive(false);
    }

    public bool SetMode(int pMode)
    {
        return true;
    }

    public IEnumerator Setup(Style pStyle, List<DataNode> pNode = null, string pLanguage = "fr")
    {
        if (!pStyle.InfoExistAndNotNullOrEmpty(SimpleTiledMap2DViewerModuleStyle.MapFile))
        {
            yield break;
        }

        mMenu = BaseApplication.GetInstance().MenuMgr;

        mCurrentStyle = pStyle;

        MapButtonObj = Instantiate(Resources.Load("MapButton"), BaseApplication.GetInstance().MainCanvas.transform)
            as GameObject;
        MapButtonObj.transform.SetAsLastSibling();
        Button mapButton = MapButtonObj.GetComponent<Button>();
        mapButton.onClick.AddListener(MapButtonClicked);

        mapButton.image.sprite = mCurrentStyle.GetSprite(SimpleTiledMap2DViewerModuleStyle.MapButtonImage);

        // Padding (10, 20, 30, 40) gives offsetMin (10, 40) and offsetMax (-30, -20).
        Vector4 lMapBtnPadding = pStyle.GetVec4(SimpleTiledMap2DViewerModuleStyle.MapButtonPadding);
        mapButton.image.rectTransform.offsetMin = new Vector2(lMapBtnPadding.x, lMapBtnPadding.w);
        mapButton.image.rectTransform.offsetMax = new Vector2(-lMapBtnPadding.z, -lMapBtnPadding.y);

        yield return DownloadMapFolder();
    }

    /// <summary>
    /// For a MapFile ending in plan.pdf, plan.zip is fetched into the media folder and unpacked
    /// there; an existing plan folder skips the download.
    /// </summary>
    IEnumerator DownloadMapFolder()
    {
        string mapZip = mCurrentStyle.GetString(SimpleTiledMap2DViewerModuleStyle.MapFile);
        mapZip = mapZip.Replace(".pdf", ".zip");
        string lPath = Path.Combine(MediaManager.GetInstance().MediaFolder, Path.GetFileName(mapZip));
        if (Directory.Exists(lPath.Replace(".zip", "")))
            yield break;

        using UnityWebRequest www = new UnityWebRequest(mapZip);

        // The response is streamed straight to lPath.
        www.downloadHandler = new DownloadHandlerFile(lPath);

        yield return www.SendWebRequest();
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
            yield break;
        }

        ExtractMapZip(lPath, Path.GetDirectoryName(lPath));
    }

    /// <summary>
    /// Entries whose resolved path does not begin with the target folder plus a trailing separator
    /// are skipped, so names that climb out with .. are not written. The separator stops a sibling
    /// such as maps2 from matching maps.
    /// </summary>
    private static void ExtractMapZip(string pZipPath, string pTargetDir)
    {
        string lBase = Path.GetFullPath(string.IsNullOrEmpty(pTargetDir) ? "." : pTargetDir);
        if (!lBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            lBase += Path.DirectorySeparatorChar;

        using (ZipFile lZip = new ZipFile(pZipPath))
        {
            foreach (ZipEntry lEntry in lZip)
            {
                string lDest = Path.GetFullPath(Path.Combine(lBase, lEntry.Name));
                if (!lDest.StartsWith(lBase, StringComparison.Ordinal))
                    continue;

                if (lEntry.IsDirectory)
                {
                    Directory.CreateDirectory(lDest);
                    continue;
                }
                if (!lEntry.IsFile)
                    continue;

                // Parent folders are created for file entries too, because archives need not list
                // their directories.
                Directory.CreateDirectory(Path.GetDirectoryName(lDest));
                using (Stream lIn = lZip.GetInputStream(lEntry))
                using (FileStream lOut = File.Create(lDest))
                {
                    lIn.CopyTo(lOut);
                }
            }
        }
    }

    /// <summary>
    /// With no viewer found under the menu manager, a new one is created, initialised with the map
    /// file and opened; otherwise the viewer that was found is closed.
    /// </summary>
    private void MapButtonClicked()
    {
        SimpleTiledMap2DViewer sMap = BaseApplication.GetInstance().MenuMgr.GetComponentInChildren<SimpleTiledMap2DViewer>();
        if (sMap == null)
        {
            GameObject lMap = Instantiate(Resources.Load("SimpleTiledMap2DViewer"), transform)
                as GameObject;
            lMap.GetComponent<SimpleTiledMap2DViewer>().Init(null, transform,
                mCurrentStyle.GetString(SimpleTiledMap2DViewerModuleStyle.MapFile), mCurrentStyle);
            StartCoroutine(lMap.GetComponent<SimpleTiledMap2DViewer>().OnOpen());
        }
        else
        {
            StartCoroutine(sMap.OnClose());
        }
    }

    public void UpdateLanguage()
    {
    }

    void Update()
    {
        UpdateModule();
    }

    public void UpdateModule()
    {
        // Both stay null when Setup exited early, so nothing happens.
        if (MapButtonObj != null && mMenu != null)
        {
            MapButtonObj.SetActive(mMenu.CurrentUrl == "/");
        }
    }
}
