/*
 * Static before/after delegate hooks that take an object together with either a scene or a window
 * game object.
 */
using obneto.game;
using UnityEngine;
using System;

	public class Launch{
		public static Action<UnityEngine.Object, Scene> preScene;
		public static Action<UnityEngine.Object, Scene> postScene;

		public static Action<UnityEngine.Object, GameObject> preFrameWindow;
		public static Action<UnityEngine.Object, GameObject> postFrameWindow;
	}
