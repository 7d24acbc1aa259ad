/*
 * Reads style keys from one JSON object of the config. Colours are "#RRGGBB" or "#RRGGBBAA",
 * Vector4 values are arrays [left, top, right, bottom], and images are files named from the
 * config's folder.
 */
using System;
using System.IO;
using SimpleJSON;
using UnityEngine;

public class Style
{
    private JSONNode mNode;
    private string mFolder;

    public Style(JSONNode pNode, string pFolder)
    {
        mNode = pNode;
        mFolder = pFolder;
    }

    public bool InfoExistAndNotNullOrEmpty(InfosEnum pInfo)
    {
        // A missing key and an empty string both make this false; numbers and booleans count as
        // present.
        return GetString(pInfo) != "";
    }

    public string GetString(InfosEnum pInfo)
    {
        return mNode[pInfo.Value].Value;
    }

    public int GetInt(InfosEnum pInfo)
    {
        return mNode[pInfo.Value].AsInt;
    }

    public bool GetBool(InfosEnum pInfo)
    {
        return mNode[pInfo.Value].AsBool;
    }

    public Vector4 GetVec4(InfosEnum pInfo)
    {
        JSONNode lVec = mNode[pInfo.Value];
        // [10, 20, 30, 40] gives left 10, top 20, right 30, bottom 40; a missing entry reads as 0.
        return new Vector4(lVec[0].AsFloat, lVec[1].AsFloat, lVec[2].AsFloat, lVec[3].AsFloat);
    }

    public Color GetColor(InfosEnum pInfo)
    {
        // "#FF8000" becomes "FF8000FF", which gives (1, 0.502, 0, 1); a length other than 6 or 8
        // after the # makes Substring throw when it is shorter, and extra digits are ignored when
        // it is longer.
        string lHex = GetString(pInfo).TrimStart('#');
        if (lHex.Length == 6)
        {
            lHex += "FF";
        }
        return new Color(HexByte(lHex, 0), HexByte(lHex, 2), HexByte(lHex, 4), HexByte(lHex, 6));
    }

    private static float HexByte(string pHex, int pIndex)
    {
        // Two hex digits give 0 to 255, scaled to 0 to 1; digits that are not hex make Convert
        // throw.
        return Convert.ToInt32(pHex.Substring(pIndex, 2), 16) / 255f;
    }

    public Texture2D GetTexture2D(InfosEnum pInfo)
    {
        // The path is taken from the config's folder; an absolute value replaces the folder, as
        // Path.Combine does with a rooted second path.
        return TexturesUtils.TextureFromFile(Path.Combine(mFolder, GetString(pInfo)), FilterMode.Bilinear, TextureWrapMode.Clamp);
    }

    public Sprite GetSprite(InfosEnum pInfo)
    {
        Texture2D lTex = GetTexture2D(pInfo);
        // The sprite covers the whole texture, with its pivot at the centre.
        return Sprite.Create(lTex, new Rect(0f, 0f, lTex.width, lTex.height), new Vector2(.5f, .5f));
    }
}
