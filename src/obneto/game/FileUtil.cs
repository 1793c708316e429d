/*
 * Groups file helpers built on FileUtils and App. They list files by extension, read data with
 * coroutines that download through WWW and leave the result in an OutValue, and load textures into
 * UITexture widgets. A coroutine reader must run to completion before outValue.value is read, and
 * the value is null after a failed request. Textures load either on a blocking path,
 * LoadTextureSys, or on a coroutine path started through Scheduler that reports through a
 * callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace obneto.game
{
	public static class FileUtil
	{
		/// <summary>
		/// ends is a suffix such as .json, turned into the pattern *.json; null or empty lists
		/// every file. Results are rebuilt as path + "/" + file name rather than the names GetFiles
		/// returns.
		/// </summary>
		public static List<string> listFile(String path,String ends)
		{
			List<string> files = new List<string>();
			string[] names;
			if (ends != null && ends.Length > 0)
			{
				ends = "*" + ends;
				names = FileUtils.GetFiles(path, ends) ;
			}
			else
			{
				names = FileUtils.GetFiles(path) ;
			}
			
			for (int i = 0; i < names.Length; i += 1)
			{
				String fullName = names[i];
				String simpleName = FileUtils.GetFileName(fullName);
				files.Add(path + "/" + simpleName);
			}
			
			return files;
		}
		
		
		/// <summary>
		/// On Android the asset list is filtered with EndsWith and entries are added as returned.
		/// Elsewhere the folder is resolved under streaming assets, and entries become path + "/" +
		/// file name, relative to the given path.
		/// </summary>
		public static List<string> listStreamingAssetsFile(String path,String ends)
		{
			List<string> files = new List<string>();

			if (App.isAndroid)
			{
				string[] names = FileUtils.GetAndroidAssetsFile(path);
				
				if (names != null)
				{
					for (int i = 0; i < names.Length; i += 1)
					{
						if ( string.IsNullOrEmpty(ends) || names[i].EndsWith(ends))
						{
							files.Add(names[i]);
						}
					}
				}
			}
			else
			{
				string assetsPath = App.GetStreamingAssetsPath(path);
				string[] names;
				if (!string.IsNullOrEmpty(ends))
				{
					string ext = "*" + ends;
					names = FileUtils.GetFiles(assetsPath, ext);
				}
				else
				{
					names = FileUtils.GetFiles(assetsPath) ;
				}
				
				for (int i = 0; i < names.Length; i += 1)
				{
					string fullName = names[i];
					string simpleName = FileUtils.GetFileName(fullName);
					files.Add(path + "/" + simpleName);
				}
			}
			
			return files;
		}

		/// <summary>
		/// Text is decoded by FileUtils.ReadGzipTextFromWWW. On a WWW error the value is set to
		/// null and the URL is logged.
		/// </summary>
		internal static IEnumerator readPatchOrStreamingGzipTextInCo(String path, OutValue outValue)
		{
			var wwwPath = App.GetPatchOrStreamingWWWPath(path);
			var www = new WWW(wwwPath);
			yield return www;
			var error = www.error;
			if (string.IsNullOrEmpty(error))
			{
				outValue.value = FileUtils.ReadGzipTextFromWWW(www);
			}
			else
			{
				outValue.value = null;
				Debug.LogError("gzip text error " + error + ", url = " + wwwPath);
			}
		}

		internal static IEnumerator readPatchOrStreaming(String path, OutValue outValue)
		{
			var wwwPath = "file://" + path;
			
			var www = new WWW(wwwPath);
			yield return www;
			var error = www.error;
			if (string.IsNullOrEmpty(error))
			{
				outValue.value = www.bytes;
			}
			else
			{
				
				outValue.value = null;
				Debug.LogError("bin error " + error + ", url = " + wwwPath);
			}
		}

		internal static IEnumerator readPatchOrStreamingInCo(String path, OutValue outValue)
		{
			var wwwPath = App.GetPatchOrStreamingWWWPath(path);
			var www = new WWW(wwwPath);
			yield return www;
			var error = www.error;
			if (string.IsNullOrEmpty(error))
			{
				outValue.value = www.bytes;
			}
			else
			{
				outValue.value = null;
				Debug.LogError("bin error " + error + ", url = " + wwwPath);
			}
		}
		
		public static void SetTextureAysnc( UITexture uiTex , string name )
		{
			LoadTextureAysnc( name , _actionSetTextureAysnc , uiTex );
		}

		/// <summary>
		/// One cached delegate is shared by every async texture request aimed at a UITexture.
		/// </summary>
		private static System.Action<Texture2D, object> _actionSetTextureAysnc = DoSetTextureAysnc;
		
		private static void DoSetTextureAysnc( Texture2D tex, object param)
		{
			UITexture uiTex = (UITexture) param;
			// Unity's bool conversion is false for a destroyed widget, so a texture that arrives
			// after its widget is gone is dropped.
			if(uiTex)
			{
				uiTex.mainTexture = tex ;
			}
		}
		
		public static void SetTextureSysIcon(UITexture uitex,string name)
		{
			Texture2D v = (Texture2D)LoadTextureSys("ralratec/Icons/itemicon/"+name);
			uitex.mainTexture = v;
		}
		
		private static object LoadTextureSys(String name)
		{
			return DoLoadTextureSys(name) ;
		}

		private static object DoLoadTextureSys(String name)
		{
			var path = App.GetPatchOrStreamingWWWPath(name);
			var www = new WWW(path);
			Texture2D tex = null;
	
			// Spins on isDone, so the call returns only after the request completes. On error it
			// logs and returns null.
			while ( ! www.isDone ) { }
			{
				var error = www.error;
				if (string.IsNullOrEmpty(error))
				{
					tex = www.textureNonReadable;
					tex.wrapMode = TextureWrapMode.Clamp;
					tex.filterMode = FilterMode.Bilinear;
				}
				else
				{
					Debugger.Log("texture not found. name = " + name);
				}
			}
		
			return tex;
		}

		public static void SetTextureAysncIcon( UITexture uitex , string picfullname )
		{
			LoadTextureAysnc( "ralratec/Icons/itemicon/"+picfullname , _actionSetTextureAysnc , uitex );
		}
		
		/// <summary>
		/// Runs the load through Scheduler.StartCoroutinInScene; the callback receives the texture
		/// and param unchanged.
		/// </summary>
		public static void LoadTextureAysnc(string name, Action<Texture2D, object> callback, object param = null)
		{
			Scheduler.StartCoroutinInScene(DoLoadTextureAysnc(name, callback, param));
		}
		
		private static IEnumerator DoLoadTextureAysnc(string name, Action<Texture2D, object> callback, object param)
		{
			string path = App.GetPatchOrStreamingWWWPath(name);
			
			WWW www = new WWW(path);
			yield return www;
			string error = www.error;
			Texture2D tex = null;
			if (string.IsNullOrEmpty(error))
			{
				tex = www.textureNonReadable;
				tex.wrapMode = TextureWrapMode.Clamp;
				tex.filterMode = FilterMode.Bilinear;
			}
			else
			{
				Debugger.Log("texture not found. name = " + name );
			}

			// The callback fires on failure too, with a null texture, so receivers must accept
			// null.
			if (callback != null)
			{
				callback(tex, param);
			}
		}
				
	}
}
