// Stands in for the Unity engine (stubs/UnityEngine): GameObject, a named node with a Transform and components,
// active state, layer and tag. A placeholder (a loaded asset that is not in the repository, see
// AssetBundle.LoadFromFile) makes on demand any child asked by Transform.Find and any component asked by
// GetComponent<T>/GetComponentInChildren<T> (the game's own with their references: placeholder children named
// after their fields); objects made by `new GameObject` keep Unity's rules (null).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, keep, placeholder, closed; // closed: a view listed all its children
		readonly Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			_transform = new Transform();
			_transform.go = this;
			components.Add(_transform);
			PlayerLoop.gameObjects.Add(this);
		}

		public Transform transform { get { return _transform; } }
		public GameObject gameObject { get { return this; } }
		public int layer { get; set; }
		public string tag { get; set; }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Changed(was);
		}

		internal void Changed(bool wasActive)
		{
			if (wasActive) Deactivate(); else Activate();
		}

		// Awake/OnEnable for the behaviours of every object of this tree now active in the hierarchy.
		internal void Activate()
		{
			if (!activeInHierarchy) return;
			foreach (var c in components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb != null && activeInHierarchy) mb.Activate();
			}
			foreach (var child in _transform.children.ToArray()) child.gameObject.Activate();
		}

		internal void Deactivate()
		{
			foreach (var c in components.ToArray())
			{
				var mb = c as MonoBehaviour;
				if (mb != null) mb.Deactivate(true);
			}
			foreach (var child in _transform.children.ToArray()) child.gameObject.Deactivate();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType) { return AddComponent(componentType, false); }

		// A clone's components come with their tree: no required ones added, no messages until it is whole.
		internal Component AddComponent(Type type, bool clone)
		{
			if (!clone)
				foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
					if (require.type != null && Get(require.type) == null) AddComponent(require.type, false);
			// A component class with only constructors that take arguments (the game's TagButn) is made the way Unity
			// makes components: without a constructor.
			var c = (Component)(type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
				? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type));
			c.go = this;
			components.Add(c);
			var mb = c as MonoBehaviour;
			if (mb != null)
			{
				PlayerLoop.behaviours.Add(mb);
				if (!clone && activeInHierarchy) mb.Activate();
			}
			return c;
		}

		internal Component Get(Type type)
		{
			foreach (var c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		// A placeholder makes the component asked of it; one of the game's own comes with its references (below).
		internal Component GetOrMake(Type type)
		{
			var c = Get(type);
			if (c == null && placeholder && !type.IsAbstract && typeof(Component).IsAssignableFrom(type))
				c = type.Assembly == typeof(GameObject).Assembly ? AddComponent(type) : MakeWithReferences(type);
			return c;
		}

		// In the missing prefab the editor set the component's references: here each public or [SerializeField]
		// field of a GameObject or component type gets a placeholder child named after the field (and its
		// component), or the object of that name the view placed below (depth first); an array of them gets the
		// children of that object, in order (none without it). A [Serializable] class of the game's is filled the
		// same way from its object's children; a clip (an asset) is a blank one named after the field. Then the
		// component wakes. A GameObject field is one the code shows and hides itself (the buttons and logos a
		// screen picks from): a child made for it starts hidden.
		Component MakeWithReferences(Type type)
		{
			var c = AddComponent(type, true);
			Fill(c, type);
			var mb = c as MonoBehaviour;
			if (mb != null && activeInHierarchy) mb.Activate();
			return c;
		}

		void Fill(object target, Type type)
		{
			foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true) || f.IsNotSerialized) continue;
				var t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				if (f.FieldType == typeof(AnimationClip)) { f.SetValue(target, new AnimationClip { name = f.Name }); continue; }
				bool inline = t.IsClass && t.IsSerializable && t.Assembly != typeof(GameObject).Assembly && !typeof(Object).IsAssignableFrom(t)
					&& t.GetConstructor(Type.EmptyTypes) != null && !f.FieldType.IsGenericType;
				if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t) && !inline) continue;
				var placed = _transform.FindPath(f.Name, false) ?? Placed(_transform, f.Name);
				if (f.FieldType.IsArray)
				{
					var array = Array.CreateInstance(t, placed == null ? 0 : placed.childCount);
					for (int i = 0; i < array.Length; i++) array.SetValue(placed.GetChild(i).gameObject.Value(t), i);
					f.SetValue(target, array);
				}
				else if (!inline && Owner(t) != null) f.SetValue(target, Owner(t));
				else
				{
					var child = placed ?? _transform.FindPath(f.Name, true);
					if (placed == null && t == typeof(GameObject)) child.go.active = false;
					f.SetValue(target, child.gameObject.Value(t));
				}
			}
		}

		object Value(Type t)
		{
			if (t == typeof(GameObject)) return this;
			if (typeof(Component).IsAssignableFrom(t)) return GetOrMake(t);
			var o = Activator.CreateInstance(t);
			Fill(o, t);
			return o;
		}

		static Transform Placed(Transform t, string name)
		{
			foreach (var c in t.children)
			{
				if (c.name == name && !c.destroyed) return c;
				var found = Placed(c, name);
				if (found != null) return found;
			}
			return null;
		}

		// A reference to a component this object holds (its view gave it), or back to one of the game's own that
		// an object above holds (a part's link to the whole it belongs to, e.g. a tween's to its hero's fields).
		Component Owner(Type t)
		{
			if (t == typeof(Transform) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) return null;
			if (Get(t) != null) return Get(t);
			if (t.Assembly == typeof(GameObject).Assembly) return null;
			for (var p = _transform.parent; p != null; p = p.parent)
				if (p.gameObject.Get(t) != null) return p.gameObject.Get(t);
			return null;
		}

		internal void Collect<T>(List<T> list, bool children, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (var c in components)
				if (!c.destroyed && c is T) list.Add((T)(object)c);
			if (children)
				foreach (var child in _transform.children) child.gameObject.Collect(list, true, includeInactive);
		}

		internal Component InChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return null;
			var c = Get(type);
			if (c != null) return c;
			foreach (var child in _transform.children)
			{
				c = child.gameObject.InChildren(type, includeInactive);
				if (c != null) return c;
			}
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetOrMake(typeof(T)); }

		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			Collect(list, false, true);
			return list.ToArray();
		}

		// The first in this object or its active children, depth first; a placeholder makes one.
		internal Component InChildrenOrMake(Type type)
		{
			return InChildren(type, false) ?? (placeholder ? GetOrMake(type) : null);
		}

		internal T[] InChildren<T>(bool includeInactive)
		{
			var list = new List<T>();
			Collect(list, true, includeInactive);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>() { return InChildren<T>(false); }

		public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
		{
			results.Clear();
			Collect(results, true, includeInactive);
		}

		public void SendMessage(string methodName) { Send(methodName, null, SendMessageOptions.RequireReceiver); }

		// To every behaviour of an active object that has the method (no argument, or one that value fits).
		internal void Send(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (var c in components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) received |= Messages.Send(c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// An active object by name, or by path a/b/c from a root.
		public static GameObject Find(string name)
		{
			foreach (var go in PlayerLoop.gameObjects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				if (name.IndexOf('/') < 0)
				{
					if (go.name == name) return go;
				}
				else if (go.transform.parent == null)
				{
					var path = name.TrimStart('/');
					int slash = path.IndexOf('/');
					if (slash < 0 || go.name != path.Substring(0, slash)) continue;
					var t = go.transform.FindPath(path.Substring(slash + 1), false);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			}
			return null;
		}
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1,
	}
}
