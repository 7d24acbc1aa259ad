/*
 * Reads a DDS file: height at byte 12, width at byte 16, the DXT1 or DXT5 fourCC at byte 84, and
 * the image data after the 128-byte header.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;

public static class DDSHandler
{
    public static DDSInfoAndData ReadDDSInfoAndDataFromFile(string pPath)
    {
        byte[] lBytes = File.ReadAllBytes(pPath);
        DDSInfoAndData lInfo = new DDSInfoAndData();
        lInfo.height = BitConverter.ToInt32(lBytes, 12);
        lInfo.width = BitConverter.ToInt32(lBytes, 16);
        lInfo.format = Encoding.ASCII.GetString(lBytes, 84, 4) == "DXT5" ? TextureFormat.DXT5 : TextureFormat.DXT1;
        lInfo.imageDataBytes = lBytes[128..];
        return lInfo;
    }
}
