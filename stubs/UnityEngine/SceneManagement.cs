// Stands in for the Unity engine (stubs/UnityEngine): scenes. The scenes themselves are not in the repository:
// a load (done at the start of the next frame, as in Unity) destroys every root object that
// DontDestroyOnLoad did not keep, makes the named scene the active one and raises sceneLoaded, where the
// player adds what the scene held.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public enum LoadSceneMode
	{
		Single = 0,
	}

	public static class SceneManager
	{
		static Scene active;
		static string pending;
		static AsyncOperation operation;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return active; }

		public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			if (pending == null) operation = new AsyncOperation();
			pending = sceneName;
			return operation;
		}

		internal static void LoadPending()
		{
			if (pending == null) return;
			foreach (var go in PlayerLoop.gameObjects.ToArray())
				if (go.transform.parent == null && !go.keep) PlayerLoop.DestroyNow(go);
			active = new Scene { name = pending };
			pending = null;
			var op = operation;
			if (sceneLoaded != null) sceneLoaded(active, LoadSceneMode.Single);
			op.done = true;
		}
	}
}
