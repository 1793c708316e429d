// Stands in for the Unity engine (stubs/UnityEngine): Transform, the hierarchy of GameObjects with local and
// world position, rotation and scale. Find looks a child up by name or by path a/b/c (a placeholder makes
// the missing ones, see GameObject).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each Transform's local position, rotation, scale and parent, and derives world values
	/// by walking up the parent chain, so a reparent that keeps world placement reads position,
	/// rotation and lossy scale before relinking the child lists and writes them back after.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform _parent;
		Vector3 _localPosition;
		Quaternion _localRotation = Quaternion.identity;
		Vector3 _localScale = Vector3.one;

		internal static Transform Of(Object o)
		{
			var go = o as GameObject;
			if (go != null) return go.transform;
			var c = o as Component;
			return c != null ? c.transform : null;
		}

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }

		public Vector3 localEulerAngles
		{
			get { return _localRotation.eulerAngles; }
			set { _localRotation = Quaternion.Euler(value); }
		}

		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
			set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
		}

		internal Quaternion rotation
		{
			get { return _parent == null ? _localRotation : Quaternion.Multiply(_parent.rotation, _localRotation); }
			set { _localRotation = _parent == null ? value : Quaternion.Multiply(Quaternion.Inverse(_parent.rotation), value); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		internal Vector3 lossyScale
		{
			get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			var v = Quaternion.Rotate(_localRotation, Vector3.Scale(_localScale, p)) + _localPosition;
			return _parent == null ? v : _parent.TransformPoint(v);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			var v = Quaternion.Rotate(Quaternion.Inverse(_localRotation), (_parent == null ? p : _parent.InverseTransformPoint(p)) - _localPosition);
			return new Vector3(Divide(v.x, _localScale.x), Divide(v.y, _localScale.y), Divide(v.z, _localScale.z));
		}

		static float Divide(float a, float b) { return b == 0f ? 0f : a / b; }

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value, true); }
		}

		internal Transform root
		{
			get { return _parent == null ? this : _parent.root; }
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == _parent) return;
			bool was = go.activeInHierarchy;
			if (worldPositionStays)
			{
				var p = position;
				var r = rotation;
				var s = lossyScale;
				SetParentRaw(parent);
				position = p;
				rotation = r;
				_localScale = parent == null ? s : new Vector3(Divide(s.x, parent.lossyScale.x), Divide(s.y, parent.lossyScale.y), Divide(s.z, parent.lossyScale.z));
			}
			else SetParentRaw(parent);
			if (was != go.activeInHierarchy) go.Changed(was);
		}

		internal void SetParentRaw(Transform parent)
		{
			if (_parent != null) _parent.children.Remove(this);
			_parent = parent;
			if (parent != null) parent.children.Add(this);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetAsFirstSibling()
		{
			if (_parent == null) return;
			_parent.children.Remove(this);
			_parent.children.Insert(0, this);
		}

		/// <summary>
		/// Unlike Unity, whose Find only returns null for a missing child, this stub creates the
		/// missing steps as new objects when the GameObject is a placeholder.
		/// </summary>
		public Transform Find(string n) { return FindPath(n, go.placeholder); }

		// Each step of the path names a direct child (an empty one names none: "a/b/" is a/b); a placeholder (make)
		// makes the missing ones.
		internal Transform FindPath(string path, bool make)
		{
			var t = this;
			foreach (var part in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
			{
				Transform next = null;
				foreach (var c in t.children)
					if (c.name == part && !c.destroyed) { next = c; break; }
				if (next == null)
				{
					if (!make || !t.go.placeholder || t.go.closed) return null;
					var child = new GameObject(part);
					child.placeholder = true;
					child.layer = t.go.layer;
					next = child.transform;
					next.SetParent(t, false);
				}
				t = next;
			}
			return t;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}
}
