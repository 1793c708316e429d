// Stands in for the Unity engine (stubs/UnityEngine, see README "Stand-ins and replacements"):
// UnityEngine.Object, the base of every engine object. Destroyed objects compare equal to null and are false;
// Destroy takes effect at the end of the frame (PlayerLoop.RunFrame); Instantiate clones a GameObject tree with
// its components, remapping references inside the tree to the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		int id = --lastId;
		internal bool destroyed;
		string _name;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return _name; }
		internal virtual void SetName(string value) { _name = value; }

		public int GetInstanceID() { return id; }

		public override bool Equals(object other)
		{
			var o = other as Object;
			if (other != null && (object)o == null) return false;
			return this == o;
		}

		public override int GetHashCode() { return id; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object obj)
		{
			if (!IsNull(obj)) PlayerLoop.destroyQueue.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			var go = target as GameObject ?? (target is Component ? ((Component)target).gameObject : null);
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (var go in PlayerLoop.gameObjects)
			{
				if (!go.activeInHierarchy) continue;
				if (go is T) found.Add((T)(object)go);
				foreach (var c in go.components)
					if (c is T) found.Add((T)(object)c);
			}
			return found.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null, false); }

		public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var clone = Clone(original, null, false, false);
			var t = Transform.Of(clone);
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			Activate(clone);
			return clone;
		}

		public static T Instantiate<T>(T original, Transform parent, bool instantiateInWorldSpace) where T : Object
		{
			var clone = Clone(original, parent, instantiateInWorldSpace, true);
			Activate(clone);
			return clone;
		}

		static void Activate(Object clone)
		{
			var t = Transform.Of(clone);
			if (t != null) t.gameObject.Activate();
		}

		// Clones a GameObject tree (or the tree of a component, returning the component's clone); other objects
		// are copied field by field.
		static T Clone<T>(T original, Transform parent, bool worldStays, bool useParent) where T : Object
		{
			var source = Transform.Of(original);
			if (source == null)
			{
				var copy = (Object)original.MemberwiseClone();
				copy.id = --lastId;
				copy.name = original.name + "(Clone)";
				return (T)copy;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var root = CloneTree(source.gameObject, map);
			foreach (var pair in map)
			{
				var c = pair.Value as Component;
				if (c != null && !(c is Transform)) CopyFields((Component)pair.Key, c, map);
			}
			root.name = source.gameObject.name + "(Clone)";
			// Without a parent, or kept in world space, the clone starts where the original is in the world.
			var rt = root.transform;
			if (useParent && parent != null && !worldStays) rt.SetParent(parent, false);
			else
			{
				rt.localPosition = source.position;
				rt.localRotation = source.rotation;
				rt.localScale = source.lossyScale;
				if (useParent && parent != null) rt.SetParent(parent, true);
			}
			return (T)map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			go.active = source.active;
			go.layer = source.layer;
			go.tag = source.tag;
			go.placeholder = source.placeholder;
			go.closed = source.closed;
			map[source] = go;
			var st = source.transform;
			go.transform.localPosition = st.localPosition;
			go.transform.localRotation = st.localRotation;
			go.transform.localScale = st.localScale;
			map[st] = go.transform;
			foreach (var c in source.components)
			{
				if (c is Transform) continue;
				var copy = go.AddComponent(c.GetType(), true);
				map[c] = copy;
			}
			foreach (var child in st.children)
			{
				var cgo = CloneTree(child.gameObject, map);
				cgo.transform.SetParentRaw(go.transform);
			}
			return go;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			var behaviour = from as Behaviour;
			if (behaviour != null) ((Behaviour)to).enabled = behaviour.enabled;
			for (var type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
			{
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			var o = value as Object;
			Object mapped;
			if (o != null) return map.TryGetValue(o, out mapped) ? mapped : o;
			var array = value as Array;
			if (array != null)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			var list = value as IList;
			if (list != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
