// The start (player/): does the Unity player's part and no more. It points the engine stand-in at its folders,
// makes the boot scene (a GameObject carrying the game's boot MonoBehaviour, obneto.game.Main), adds on every
// scene load the blank scene the game's code expects (a "UI Root" on layer 5 with UIRoot, UIPanel and a child
// Camera), runs frames at real time and takes the commands of README's "Start": screen, click, type, drag,
// key escape, wait, quit. It reads the screens without touching them: GetComponents and the children that are
// there, so nothing is made on a placeholder.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player
{
	/// <summary>
	/// A frame is given 1/60 s, about 16.7 ms. Frame sleeps what is left of it, and a frame that
	/// runs longer is not made up.
	/// </summary>
	const double FrameSeconds = 1.0 / 60;
	const int TouchId = 0;
	const double DragHold = 1; // seconds a drag holds at its end before the release (a stick is read while held)
	static bool hooked;

	// The game's data folder: src/StreamingAssets of the checkout this program was built in.
	public static string DataFolder()
	{
		// Walks up from the program's folder to the first folder holding Game.sln. If none is
		// found, it falls back to the current folder.
		var dir = new DirectoryInfo(AppContext.BaseDirectory);
		while (dir != null && !File.Exists(Path.Combine(dir.FullName, "Game.sln"))) dir = dir.Parent;
		return Path.Combine(dir != null ? dir.FullName : Directory.GetCurrentDirectory(), "src", "StreamingAssets");
	}

	// Starts the game: the boot scene is loaded in the next frame (what was left of an earlier start goes).
	public void Boot(string runFolder)
	{
		Application.SetFolders(DataFolder(), runFolder);
		// Boot can run more than once, but the handler is added only the first time, so each later
		// scene still gets a single UI Root.
		if (!hooked)
		{
			hooked = true;
			SceneManager.sceneLoaded += OnSceneLoaded;
		}
		// The load takes effect only in a frame. The one frame RunFrames(0) gives leaves the boot
		// scene in place when Boot returns.
		SceneManager.LoadScene("boot");
		RunFrames(0);
	}

	static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		// The boot scene gets only Main. Every other scene gets the UI Root below.
		if (scene.name == "boot")
		{
			// the overseas build's boot scene: its SDK (the gateway's "usesdk" toggle, off, has the cover use none)
			new GameObject("Main").AddComponent<obneto.game.Main>().sdkType = msgmodel.VerfiyType.Cymevel_Haiwai;
			return;
		}
		var root = new GameObject("UI Root");
		root.layer = (int)obneto.game.PhysicsLayer.UI;
		root.AddComponent<UIRoot>();
		root.AddComponent<UIPanel>();
		var camera = new GameObject("Camera");
		camera.layer = (int)obneto.game.PhysicsLayer.UI;
		// A 1080-pixel-high screen gives a size of 540, so the view spans 1080 units.
		camera.AddComponent<Camera>().orthographicSize = UnityEngine.Screen.height / 2f; // a world unit is a pixel, as NGUI's root makes it
		// false keeps the camera's local position at zero, on the root's origin.
		camera.transform.SetParent(root.transform, false);
	}

	// One frame, then the rest of its 1/60 s.
	public void Frame()
	{
		var clock = Stopwatch.StartNew();
		PlayerLoop.RunFrame();
		// This is negative when the frame overran, and then nothing sleeps. A 5 ms frame sleeps
		// about 11.7 ms.
		var rest = FrameSeconds - clock.Elapsed.TotalSeconds;
		if (rest > 0) Thread.Sleep(TimeSpan.FromSeconds(rest));
	}

	// Frames for that long (at least one), or until the game quits.
	public void RunFrames(double seconds)
	{
		var clock = Stopwatch.StartNew();
		// Even 0 seconds runs one frame, and quit is checked only after it.
		do Frame();
		while (clock.Elapsed.TotalSeconds < seconds && !PlayerLoop.quitRequested);
	}

	// One command line; gives what it prints.
	public string Run(string line)
	{
		// At most three words, so the third keeps its spaces. "type P hello world" types "hello
		// world", and "click P 10 -5" hands "10 -5" to Offset.
		var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		switch (words[0])
		{
			case "screen":
				return Screen();
			case "click":
				var at = words.Length == 3 ? Offset(words[2]) : Vector2.zero;
				return words.Length < 2 || float.IsNaN(at.x) ? "usage: click PATH [DX DY]" : Click(words[1], at);
			case "type":
				return words.Length < 2 ? "usage: type PATH TEXT" : Type(words[1], words.Length > 2 ? words[2] : "");
			case "drag":
				// Without DX DY, the NaN default leads to the usage line, which also covers a
				// missing path.
				var delta = words.Length == 3 ? Offset(words[2]) : new Vector2(float.NaN, 0);
				return float.IsNaN(delta.x) ? "usage: drag PATH DX DY" : Drag(words[1], delta);
			case "key":
				if (words.Length != 2 || words[1] != "escape") return "usage: key escape";
				Input.PressKey(KeyCode.Escape);
				return "";
			case "wait":
				double seconds;
				if (words.Length != 2 || !double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					return "usage: wait SECONDS";
				RunFrames(seconds);
				return "";
			case "quit":
				Application.Quit();
				return "";
			default:
				return "unknown command: " + words[0] + " (screen, click, type, drag, key escape, wait, quit)";
		}
	}

	// Every active object under the UI roots, one a line: its path and what it shows.
	public string Screen()
	{
		var sb = new StringBuilder();
		foreach (var top in Tops()) Print(sb, top.Value, top.Key);
		return sb.ToString().TrimEnd('\n');
	}

	// Where paths start: the children of the UI roots, then any other root with widgets on it (a screen laid
	// out on a root of its own, as the loading screen is; not the pools of the battle's units and effects).
	static List<KeyValuePair<string, Transform>> Tops()
	{
		var tops = new List<KeyValuePair<string, Transform>>();
		// seen starts with the UI roots themselves, so a widget under one, which climbs back to
		// that root, is not listed again.
		var seen = new HashSet<Transform>();
		foreach (var root in UIRoot.list.ToArray())
			if (seen.Add(root.transform)) tops.AddRange(Children(root.transform));
		foreach (var widget in UnityEngine.Object.FindObjectsOfType<UIWidget>())
		{
			var t = widget.transform;
			while (t.parent != null && t.GetComponents<PathologicalGames.SpawnPool>().Length == 0) t = t.parent;
			if (t.GetComponents<PathologicalGames.SpawnPool>().Length > 0) continue;
			// A top's path is its bare name. Of two tops with one name, Find takes the first.
			if (seen.Add(t)) tops.Add(new KeyValuePair<string, Transform>(t.name, t));
		}
		return tops;
	}

	static void Print(StringBuilder sb, Transform t, string path)
	{
		sb.Append(path);
		foreach (var label in t.GetComponents<UILabel>()) sb.Append(" label \"").Append(label.text).Append('"');
		foreach (var sprite in t.GetComponents<UISprite>()) sb.Append(" sprite ").Append(sprite.spriteName);
		foreach (var input in t.GetComponents<UIInput>()) sb.Append(" input \"").Append(input.value).Append('"');
		foreach (var toggle in t.GetComponents<UIToggle>()) sb.Append(" toggle ").Append(toggle.value ? "on" : "off");
		foreach (var bar in t.GetComponents<UIProgressBar>()) sb.Append(" slider ").Append(bar.value.ToString(CultureInfo.InvariantCulture));
		foreach (var button in t.GetComponents<UIButton>()) sb.Append(" button ").Append(button.isEnabled ? "enabled" : "disabled");
		sb.Append('\n');
		foreach (var child in Children(t)) Print(sb, child.Value, path + "/" + child.Key);
	}

	// The active children by the name a path calls them: a second child of the same name is name#2, and so on.
	static List<KeyValuePair<string, Transform>> Children(Transform t)
	{
		var list = new List<KeyValuePair<string, Transform>>();
		var seen = new Dictionary<string, int>();
		for (int i = 0; i < t.childCount; i++)
		{
			var c = t.GetChild(i);
			if (!c.gameObject.activeSelf) continue;
			int n;
			// Only active siblings are counted. Children A, A (inactive), A are named A and A#2,
			// and hiding the first renames the other to A.
			seen[c.name] = n = seen.TryGetValue(c.name, out n) ? n + 1 : 1;
			list.Add(new KeyValuePair<string, Transform>(n == 1 ? c.name : c.name + "#" + n, c));
		}
		return list;
	}

	static Transform Find(string path)
	{
		var parts = path.Split('/');
		// With no match, Find gives a default pair whose Value is null, and the walk stops.
		var t = Tops().Find(c => c.Key == parts[0]).Value;
		for (int i = 1; i < parts.Length && t != null; i++) t = Children(t).Find(c => c.Key == parts[i]).Value;
		return t;
	}

	// Where the object is on the screen: the UI root's units are pixels from the middle.
	static Vector2 ScreenPosition(Transform t)
	{
		// On a 1920×1080 screen, a point at (100, -50) in the top root is at (1060, 490).
		Transform root = t;
		while (root.parent != null) root = root.parent;
		var p = root.InverseTransformPoint(t.position);
		return new Vector2(UnityEngine.Screen.width / 2f + p.x, UnityEngine.Screen.height / 2f + p.y);
	}

	static void Touch(Vector2 position)
	{
		UICamera.currentTouchID = TouchId;
		UICamera.lastEventPosition = position;
		UICamera.GetTouch(TouchId, true).pos = position;
	}

	// "DX DY" in pixels; x is NaN if it is not that.
	static Vector2 Offset(string text)
	{
		// Split on single spaces, so "10  5" has an empty word and is refused.
		var d = text.Split(' ');
		float dx, dy;
		if (d.Length != 2 || !float.TryParse(d[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
			|| !float.TryParse(d[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
			return new Vector2(float.NaN, 0);
		return new Vector2(dx, dy);
	}

	// What NGUI's UICamera sends for a tap (offset pixels off the object's middle).
	string Click(string path, Vector2 offset)
	{
		var t = Find(path);
		if (t == null) return "no such object: " + path;
		var at = ScreenPosition(t);
		// The touch moves before the messages so that handlers see the tapped point.
		Touch(new Vector2(at.x + offset.x, at.y + offset.y));
		t.SendMessage("OnPress", true);
		t.SendMessage("OnPress", false);
		t.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return "";
	}

	string Type(string path, string text)
	{
		var t = Find(path);
		if (t == null) return "no such object: " + path;
		var inputs = t.GetComponents<UIInput>();
		if (inputs.Length == 0) return "no input at " + path;
		// Only the first UIInput is set. The value goes in before Submit; with no text it is "".
		inputs[0].value = text;
		inputs[0].Submit();
		return "";
	}

	string Drag(string path, Vector2 delta)
	{
		var t = Find(path);
		if (t == null) return "no such object: " + path;
		var start = ScreenPosition(t);
		// Press, move the whole delta in one step, hold while frames run, then release. The
		// command returns after the hold, or sooner if the game quits.
		Touch(start);
		t.SendMessage("OnPress", true);
		t.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
		Touch(new Vector2(start.x + delta.x, start.y + delta.y));
		t.SendMessage("OnDrag", delta);
		RunFrames(DragHold);
		t.SendMessage("OnDragEnd", SendMessageOptions.DontRequireReceiver);
		t.SendMessage("OnPress", false);
		return "";
	}

	// The program: boots the game, then runs frames and the commands of standard input until quit or its end.
	static void Main()
	{
		var player = new Player();
		player.Boot(Path.Combine(AppContext.BaseDirectory, "run"));
		// Input is read on its own thread so frames keep running between lines. As a background
		// thread, a waiting ReadLine does not keep the process alive.
		var lines = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.ReadLine()) != null) lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();
		while (!PlayerLoop.quitRequested && !lines.IsCompleted)
		{
			string line;
			// A waiting line runs instead of a frame, so lines that come together run back to
			// back. Of the commands, only wait and drag run frames.
			if (lines.TryTake(out line))
			{
				var output = player.Run(line);
				if (output.Length > 0) Console.WriteLine(output);
			}
			else player.Frame();
		}
	}
}
