// Starts the program as example/Program.cs does, on the shipped config with the map file given.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class AppStart
{
    public const string cMapButton = "App/Canvas/MapButton(Clone)";
    // A map file whose archive is nowhere: the download fails and no tile folder is made.
    public const string cNoMap = "file:///none/plan.pdf";

    public static BaseApplication Run(string pMapFile, string pDataPath = null)
    {
        Player.Reset();
        Application.persistentDataPath = pDataPath ?? Directory.CreateTempSubdirectory().FullName;
        string lConfig = Path.Combine(AppContext.BaseDirectory, "test-config.json");
        string lText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "config.json"));
        File.WriteAllText(lConfig, lText.Replace("http://localhost:8000/plan.pdf", pMapFile));
        BaseApplication lApp = new GameObject("App").AddComponent<BaseApplication>();
        lApp.ConfigFile = lConfig;
        Player.Run(1f);
        return lApp;
    }

    public static void Click(string pPath)
    {
        GameObject.Find(pPath).GetComponent<Button>().onClick.Invoke();
        Player.Run(1f);
    }

    public static string Scene()
    {
        StringWriter lOut = new StringWriter();
        Player.Print(lOut);
        return lOut.ToString();
    }

    public static string Icon(string pName)
    {
        return Path.Combine(AppContext.BaseDirectory, "icons", pName + ".png");
    }
}
