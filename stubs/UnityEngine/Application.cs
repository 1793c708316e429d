// Stands in for the Unity engine (stubs/UnityEngine): Application, Debug, PlayerPrefs, Network.
// Folders: Application.SetFolders(dataFolder, runFolder) points streamingAssetsPath at the game's data folder
// and persistentDataPath/temporaryCachePath at runFolder/persistent and runFolder/cache (by default the
// working folder's StreamingAssets, persistent and cache). OpenURL prints the URL; Quit sets
// PlayerLoop.quitRequested. Debug.Log* print one line each on standard error. PlayerPrefs keep their keys in
// persistentDataPath/PlayerPrefs.json, written at each change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Application
	{
		static string dataFolder, runFolder;

		public static void SetFolders(string dataFolder, string runFolder)
		{
			Application.dataFolder = dataFolder;
			Application.runFolder = runFolder;
		}

		static string Folder(string name)
		{
			var path = Path.Combine(runFolder ?? Directory.GetCurrentDirectory(), name);
			Directory.CreateDirectory(path);
			return path;
		}

		public static string streamingAssetsPath
		{
			get { return dataFolder ?? Path.Combine(Directory.GetCurrentDirectory(), "StreamingAssets"); }
		}

		public static string persistentDataPath { get { return Folder("persistent"); } }
		public static string temporaryCachePath { get { return Folder("cache"); } }

		/// <summary>
		/// Gives WindowsPlayer on Windows and LinuxPlayer on any other host, macOS included, unlike
		/// Unity, which names the platform it actually runs on.
		/// </summary>
		public static RuntimePlatform platform
		{
			get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; }
		}

		/// <summary>
		/// Always false in this stub, unlike Unity, which gives true while running in the editor.
		/// </summary>
		public static bool isEditor { get { return false; } }
		/// <summary>
		/// Fixed at English in this stub, unlike Unity, which reports the operating system's
		/// language.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit() { PlayerLoop.quitRequested = true; }
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		WindowsPlayer = 2,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
	}

	public enum SystemLanguage
	{
		Chinese = 6,
		English = 10,
		Korean = 23,
		Russian = 30,
		ChineseSimplified = 40,
		ChineseTraditional = 41,
	}

	public static class Debug
	{
		static void Print(string kind, object message) { Console.Error.WriteLine(kind + message); }

		public static void Log(object message) { Print("", message); }
		public static void LogWarning(object message) { Print("Warning: ", message); }
		public static void LogError(object message) { Print("Error: ", message); }
		public static void LogException(Exception exception) { Print("Exception: ", exception); }
		public static void LogFormat(string format, params object[] args) { Print("", string.Format(format, args)); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> keys;
		static string file;

		static Dictionary<string, string> Keys
		{
			get
			{
				var path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (keys == null || path != file)
				{
					file = path;
					keys = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
				}
				return keys;
			}
		}

		// Each value is kept with its kind (i, f or s), as Unity answers only the Get of the kind that was Set.
		static string Get(string key, char kind)
		{
			string value;
			return Keys.TryGetValue(key, out value) && value[0] == kind ? value.Substring(2) : null;
		}

		static void Set(string key, char kind, string value)
		{
			Keys[key] = kind + ":" + value;
			Save();
		}

		public static bool HasKey(string key) { return Keys.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (Keys.Remove(key)) Save();
		}

		public static void Save()
		{
			var json = JsonSerializer.Serialize(Keys);
			File.WriteAllText(file, json);
		}

		public static string GetString(string key, string defaultValue = "") { return Get(key, 's') ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, 's', value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			var v = Get(key, 'i');
			return v == null ? defaultValue : int.Parse(v);
		}

		public static void SetInt(string key, int value) { Set(key, 'i', value.ToString()); }

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			var v = Get(key, 'f');
			return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
	}

	public sealed class PlayerPrefsException : Exception
	{
		public PlayerPrefsException(string error) : base(error) { }
	}

	public sealed class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}

	public struct NetworkPlayer
	{
		/// <summary>
		/// A fixed value in this stub, unlike Unity's legacy Network, which reports this machine's
		/// own address.
		/// </summary>
		public string ipAddress { get { return "127.0.0.1"; } }
	}
}
