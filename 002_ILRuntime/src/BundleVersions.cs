/*
 * Records one downloadable bundle's path, MD5 string and size, all set together by the
 * constructor.
 */
using UnityEngine;
using UnityEngine.Networking;

public struct BundleVersions
{

    public string path;
    public string md5;
    public long size;

    public BundleVersions(string path, string md5, long size)
    {
        this.path = path;
        this.md5 = md5;
        this.size = size;
    }
}
