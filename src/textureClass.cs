/*
 * Per-texture settings: sizes per device, a mipmap flag and compression choice, serialized for
 * inspector editing.
 */
using System;
using UnityEngine;

[Serializable]
public enum compressionType
{
    trueColor,
    noGradient,
}

[Serializable]
public class textureClass
{
    public Texture2D texture;

    public int iphoneSize;

    public int iphone4Size;

    public int ipadSize;

    public int androidSize;

    public bool hasMipMaps;

    public compressionType compressionSetting;
}
