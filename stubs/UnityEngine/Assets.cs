// Stands in for the Unity engine (stubs/UnityEngine): asset loading. The game's assets (prefabs, scenes,
// textures, sounds, bundles) are not in the repository, so every load gives a blank placeholder:
// AssetBundle.LoadFromFile(path) is the one way for game code to get one (a bundle for any path); its
// LoadAsset(name) gives a placeholder GameObject named after the asset, which makes on demand any child
// and component asked of it (see GameObject); LoadAllAssets gives none, since which assets a missing
// bundle held is not known. A prefab's view, where a job needs one (a screen whose code walks the children
// its prefab holds), is the bundle file itself in its plainest form: a text file at the bundle's path, one
// line a path of an object that the prefab holds (made at load, in that order) and what it holds (see Hold); '#'
// starts a comment. A path ending in '/' is an object that holds just the children listed under it (a list the
// code walks and then looks up other names in).
// WWW does a real HTTP GET/POST (System.Net.Http) or reads a file:// URL.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal volatile bool done;

		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1f : 0f; } }
	}

	public sealed class AssetBundleRequest : AsyncOperation
	{
		internal Object[] assets;

		public Object asset { get { return assets.Length > 0 ? assets[0] : null; } }
		public Object[] allAssets { get { return assets; } }
	}

	public sealed class AssetBundle : Object
	{
		public static AssetBundle LoadFromFile(string path)
		{
			// A bundle comes back for any path, even with no file there; Unity's LoadFromFile
			// gives null when the file cannot be loaded.
			return new AssetBundle { name = path, view = File.Exists(path) ? File.ReadAllLines(path) : new string[0] };
		}

		// Unity frees the bundle's file; the assets already taken from it stay.
		public void Unload(bool unloadAllLoadedObjects) { view = new string[0]; }

		string[] view;

		readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// The same asset each time it is asked of this bundle, as in Unity; an asset outlives scene loads.
		public Object LoadAsset(string name)
		{
			Object asset;
			if (loaded.TryGetValue(name, out asset)) return asset;
			var go = new GameObject(Path.GetFileNameWithoutExtension(name));
			go.placeholder = go.asset = true;
			string section = null;
			var closed = new List<GameObject>();
			foreach (string line in view)
			{
				string child = line.Split('#')[0].Trim();
				if (child.StartsWith("[")) section = child.Trim('[', ']');
				else if (child.Length > 0 && section == go.name)
				{
					var words = child.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					var made = Hold(go, words);
					if (words[0].EndsWith("/")) closed.Add(made);
				}
			}
			foreach (var c in closed) c.closed = true;
			DontDestroyOnLoad(go);
			return loaded[name] = go;
		}

		// One line of a view: the object's path ('.' is the asset itself), then what the prefab gave it: its
		// components by class name (the game's with their references), its layer (layer=N), hidden (it starts
		// inactive: a template the code clones, a part it shows when needed), bare (nothing made on demand); a component
		// named Class=FILE also gets the text of FILE, beside the bundle file, in its message OnPrefabData;
		// Class.field=VALUE sets a field the prefab set (public or serialized private): a text, a number, a point x,y,z, a
		// list of names (items with a name field), or for a component or GameObject the path of the object of the view
		// that holds it.
		GameObject Hold(GameObject asset, string[] words)
		{
			var go = words[0] == "." ? asset : asset.transform.Find(words[0].TrimEnd('/')).gameObject;
			for (int i = 1; i < words.Length; i++)
			{
				var pair = words[i].Split('=');
				if (pair[0] == "layer") { go.layer = int.Parse(pair[1]); continue; }
				if (pair[0] == "hidden") { go.active = false; continue; }
				if (pair[0] == "bare") { go.placeholder = false; continue; } // it holds only what the view lists
				var field = pair[0].Split('.');
				var c = go.GetOrMake(ComponentType(field[0]));
				if (field.Length > 1) Set(asset, c, c.GetType().GetField(field[1], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic), pair[1]);
				else if (pair.Length > 1) Messages.Send(c, "OnPrefabData", File.ReadAllText(Path.Combine(Path.GetDirectoryName(name), pair[1])));
			}
			return go;
		}

		static void Set(GameObject asset, Component c, System.Reflection.FieldInfo f, string value)
		{
			object v = value;
			if (typeof(Component).IsAssignableFrom(f.FieldType)) v = (value == "." ? asset : asset.transform.Find(value).gameObject).GetOrMake(f.FieldType);
			else if (f.FieldType == typeof(GameObject)) v = asset.transform.Find(value).gameObject;
			else if (f.FieldType == typeof(Vector3)) { var n = Array.ConvertAll(value.Split(','), s => float.Parse(s, CultureInfo.InvariantCulture)); v = new Vector3(n[0], n[1], n[2]); }
			else if (f.FieldType.IsPrimitive) v = Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture);
			else if (typeof(System.Collections.IList).IsAssignableFrom(f.FieldType))
			{
				var list = (System.Collections.IList)Activator.CreateInstance(f.FieldType);
				Type item = f.FieldType.GetGenericArguments()[0];
				foreach (string name in value.Split(','))
				{
					object o = Activator.CreateInstance(item);
					item.GetField("name").SetValue(o, name);
					list.Add(o);
				}
				v = list;
			}
			f.SetValue(c, v);
		}

		static Type ComponentType(string name)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
				foreach (var t in assembly.IsDynamic ? Type.EmptyTypes : assembly.GetTypes())
					if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("no component class " + name);
		}

		public AssetBundleRequest LoadAssetAsync(string name)
		{
			// Done at once with the asset in hand, where Unity completes the request
			// asynchronously.
			return new AssetBundleRequest { assets = new[] { LoadAsset(name) }, done = true };
		}

		public Object[] LoadAllAssets() { return new Object[0]; }

		public AssetBundleRequest LoadAllAssetsAsync() { return new AssetBundleRequest { assets = LoadAllAssets(), done = true }; }
	}

	public static class Resources
	{
		/// <summary>
		/// Nothing is freed and the operation is done at once; Unity unloads the unreferenced
		/// assets.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { done = true }; }
	}

	public sealed class WWWForm
	{
		readonly StringBuilder fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0) fields.Append('&');
			fields.Append(Uri.EscapeDataString(fieldName)).Append('=').Append(Uri.EscapeDataString(value ?? ""));
		}

		internal byte[] data { get { return Encoding.UTF8.GetBytes(fields.ToString()); } }
	}

	// Yields until done; error is null on success, else the failure or the HTTP status ("404 Not Found").
	public sealed class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		volatile bool done;
		byte[] _bytes;
		string _error;

		public WWW(string url) : this(url, (byte[])null) { }

		public WWW(string url, WWWForm form) : this(url, form.data) { }

		public WWW(string url, byte[] postData)
		{
			Task.Run(async () =>
			{
				try
				{
					if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
						_bytes = File.ReadAllBytes(new Uri(url).LocalPath);
					else
					{
						HttpResponseMessage response;
						if (postData == null) response = await client.GetAsync(url);
						else
						{
							var content = new ByteArrayContent(postData);
							content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
							response = await client.PostAsync(url, content);
						}
						_bytes = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					_error = e.Message;
					_bytes = new byte[0];
				}
				done = true;
			});
		}

		public override bool keepWaiting { get { return !done; } }
		public bool isDone { get { return done; } }
		public string error { get { return done ? _error : null; } }
		public byte[] bytes { get { return done ? _bytes : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		// The image is not decoded: a blank texture stands for it.
		public Texture2D texture { get { return done && _error == null ? new Texture2D() : null; } }
		public Texture2D textureNonReadable { get { return texture; } }

		/// <summary>
		/// The request runs on to its end here; Unity's Dispose aborts a download still in
		/// progress.
		/// </summary>
		public void Dispose() { }
	}
}
