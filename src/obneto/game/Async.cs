/*
 * Coroutine-based loading helpers that all run through Scheduler.StartCoroutinInScene. Asset loads
 * go through Bundle, which writes the result into an OutValue that is then passed to the caller's
 * callback. Icon textures are read from the streaming assets Icons folder into a UITexture, either
 * by waiting on the request or inside a coroutine. Exceptions thrown by load callbacks are caught
 * and logged with the bundle and asset names, not propagated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game
{

public static class Async
{
    public static void Load(AssetName assetName, Action<UnityEngine.Object> callback)
    {
        
		Scheduler.StartCoroutinInScene(DoLoad(callback, assetName));
    }

    static IEnumerator DoLoad(Action<UnityEngine.Object> callback, AssetName assetName)
    {
        // The OutValue is acquired before the load so the Bundle coroutine can write the loaded
        // object into it; it is read only after that inner coroutine has finished.
        OutValue outValue = OutValue.Acquire();

        yield return Scheduler.StartCoroutinInScene(Bundle.LoadPackAssetCo(assetName, outValue));

        // A null callback still performs the load; the result is simply not delivered.
        if (callback != null)
        {
            try
            {
                callback(OutValue.GetValue<UnityEngine.Object>(outValue));
            }
            catch (Exception e)
            {
                Debugger.LogException(Bundle.ToBundleName(assetName) + "(" + Bundle.ToAssetName(assetName) + ") callback has exception. ", e);
            }
        }
    }

    public static void LoadAssets(string bundleName, List<string> assetNames, Action< UnityEngine.Object[]> callback)
    {
		Scheduler.StartCoroutinInScene(DoLoadAssets(bundleName, assetNames, callback));
    }


    static IEnumerator DoLoadAssets(string bundleName, List<string> assetNames, Action<UnityEngine.Object[]> callback)
    {
        OutValue outValue = OutValue.Acquire();
        
        // Loads every name in assetNames from the one bundle; the callback receives them as an
        // array.
        yield return Scheduler.StartCoroutinInScene(Bundle.LoadPackAssetsCo(bundleName, assetNames, outValue));

        if (callback != null)
        {
            try
            {
                callback(OutValue.GetValue<UnityEngine.Object[]>(outValue));
            }
            catch (System.Exception e)
            {
                Debugger.LogException(bundleName + " callback has exception. ", e);
            }
        }
    }

    public static void UnloadUnusedAssets()
    {
        Resources.UnloadUnusedAssets();
    }


    public static void SetIconSync(UITexture tex, String path)
    {
        String requestPath = App.GetStreamingAssetsWWWPath("ralratec/Icons/" + path);

        WWW request =  new WWW(requestPath);
        // Loops until the request finishes, which is what makes this method synchronous for the
        // caller.
        while (!request.isDone) { }
        if (string.IsNullOrEmpty(request.error))
        {
            // Unity's bool conversion also returns false for a destroyed UITexture, so a destroyed
            // target is skipped without error.
            if(tex){
                Texture2D texture = request.textureNonReadable;
                tex.mainTexture = texture;
                texture.filterMode = FilterMode.Trilinear;
                texture.wrapMode = TextureWrapMode.Repeat;
            }
        }
        else
        {
            Debug.Log("load texture error. path = " + path);
        }

    }

    public static void SetIconAsync(UITexture tex, String path)
    {
        Scheduler.StartCoroutinInScene(DoSetIconAsync(tex, path));
    }

    private static IEnumerator DoSetIconAsync(UITexture tex, String path)
    {
        String streamingPath = App.GetStreamingAssetsWWWPath("ralratec/Icons/" + path);
        WWW request = new WWW(streamingPath);
        // Yielding the WWW suspends the coroutine until the download completes.
        yield return request;
        if (string.IsNullOrEmpty(request.error))
        {
            if (tex)
            {
                Texture2D texture = request.textureNonReadable;
                tex.mainTexture = texture;
                texture.filterMode = FilterMode.Trilinear;
                texture.wrapMode = TextureWrapMode.Repeat;
            }
        }
        else
        {
            Debug.Log("load texture error. path = " + path);
        }
    }
}

}
