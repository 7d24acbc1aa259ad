/*
 * Size, format and image data of a DDS file.
 */
using UnityEngine;

public class DDSInfoAndData
{
    public int width;
    public int height;
    public TextureFormat format;
    public byte[] imageDataBytes;
}
