/*
 * Entry point of the application. Start reads the config file ({"style": {..}, "nodes": [..]}),
 * builds the app style and the data nodes, creates the main canvas with the menu manager and the
 * search controller, the camera, the coordinate system, the world manager and the three modules,
 * and starts each module's Setup.
 */
using System.Collections.Generic;
using System.IO;
using SimpleJSON;
using UnityEngine;

public class BaseApplication : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so GetInstance gives null before that, and a later BaseApplication's Awake
    /// replaces it.
    /// </summary>
    private static BaseApplication mInstance;

    public string ConfigFile;

    public Canvas MainCanvas { get; private set; }
    public MenuManager MenuMgr { get; private set; }
    public ICoordinatesSystem CoordSystem { get; private set; }
    public IWorldManager WorldMng { get; private set; }
    public CameraManager CameraMgr { get; private set; }

    public static BaseApplication GetInstance()
    {
        return mInstance;
    }

    /// <summary>
    /// Looks at the app object and then its children for the first component of type T, so if
    /// several children carry one, only the first is returned; gives null when there is none.
    /// </summary>
    public static void GetModule<T>(out T pModule)
    {
        pModule = mInstance.GetComponentInChildren<T>();
    }

    void Awake()
    {
        mInstance = this;
    }

    void Start()
    {
        // The whole config is read at once, and its folder comes from the full path, so relative
        // image paths in styles resolve even when ConfigFile itself is relative.
        JSONNode lConfig = JSON.Parse(File.ReadAllText(ConfigFile));
        string lFolder = Path.GetDirectoryName(Path.GetFullPath(ConfigFile));
        Style lStyle = new Style(lConfig["style"], lFolder);
        List<DataNode> lNodes = new List<DataNode>();
        for (int i = 0; i < lConfig["nodes"].Count; i++)
        {
            lNodes.Add(new DataNode(lConfig["nodes"][i], lFolder));
        }

        GameObject lCanvas = CreateChild("Canvas", transform);
        MainCanvas = lCanvas.AddComponent<Canvas>();
        // Typed as MenuManager, but the instance is a DepartementalMenuManager, whose NavigateTo
        // selects map objects by URL.
        MenuMgr = lCanvas.AddComponent<DepartementalMenuManager>();
        SearchEngineController lSearch = CreateChild("SearchEngineController", lCanvas.transform).AddComponent<SearchEngineController>();
        lSearch.Nodes = lNodes;
        lSearch.CurrentStyle = lStyle;

        CameraMgr = CreateChild("Camera", transform).AddComponent<CameraManager>();
        CoordSystem = new CoordinatesSystem();
        WorldMng = new WorldManager();

        // StartCoroutine runs each Setup at once up to its first yield, so the modules start in
        // this order, after the canvas, camera, coordinates system and world manager are already
        // set.
        StartModule(CreateChild("SimpleTiledMap2DViewerModule", transform).AddComponent<SimpleTiledMap2DViewerModule>(), lStyle, lNodes);
        StartModule(CreateChild("ZoneModule", transform).AddComponent<ZoneModule>(), lStyle, lNodes);
        StartModule(CreateChild("POVModule", transform).AddComponent<POVModule>(), lStyle, lNodes);
    }

    private static GameObject CreateChild(string pName, Transform pParent)
    {
        GameObject lObject = new GameObject(pName);
        lObject.transform.SetParent(pParent);
        return lObject;
    }

    private static void StartModule(MonoBehaviour pModule, Style pStyle, List<DataNode> pNodes)
    {
        // The cast throws if the component does not implement IModule; the coroutine belongs to
        // the module, so it stops if that module's GameObject is destroyed or deactivated.
        pModule.StartCoroutine(((IModule)pModule).Setup(pStyle, pNodes));
    }
}
