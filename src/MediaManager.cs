/*
 * Media files kept on the device, in the Medias folder of the persistent data path.
 */
using System.IO;
using SimpleJSON;
using UnityEngine;

public class MediaManager
{
    private static MediaManager mInstance;

    public static MediaManager GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new MediaManager();
        }
        return mInstance;
    }

    public string MediaFolder
    {
        get { return Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Medias")).FullName; }
    }

    /// <summary>
    /// The file that the media at this URL is kept in.
    /// </summary>
    public string GetFile(string pUrl)
    {
        return Path.Combine(MediaFolder, Path.GetFileName(pUrl));
    }

    public bool IsVideo(JSONNode pNode)
    {
        string lExtension = Path.GetExtension(pNode.Value).ToLowerInvariant();
        return lExtension == ".mp4" || lExtension == ".mov";
    }

    public string GetThumbnailPath(JSONNode pNode)
    {
        if (pNode == null)
        {
            return null;
        }
        return Path.Combine(MediaFolder, "Thumbnails", Path.GetFileName(pNode.Value));
    }
}
