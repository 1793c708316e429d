/*
 * Pairs a bundle name with an asset name and keeps an integer key derived from the asset name.
 */
using UnityEngine;

namespace obneto.game
{
public class AssetName
{
    private string _bundleName;
    private string _assetName;
    private int _id;

    public AssetName(string bundleName, string assetName)
    {
        _bundleName = bundleName;
        this.assetName = assetName;
    }

    public string bundleName { get { return _bundleName; } }

    public string assetName
    {
        get { return _assetName; }
        set
        {
            // The key is the string hash of the name, or 0 for null or empty; e.g. setting ""
            // gives key 0. Setting key directly overrides it until assetName is set again.
            if (!string.IsNullOrEmpty(value))
            {
                _id = value.GetHashCode();
            }
            else
            {
                _id = 0;
            }
            _assetName = value;
        }
    }

    public int key
    {
        get { return _id; }
        set { this._id = value; }
    }
}

}
