// Stands in for the Unity engine (stubs/UnityEngine): Component and Behaviour, the parts of a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }

		internal override string GetName() { return go.name; }
		internal override void SetName(string value) { go.name = value; }

		/// <summary>
		/// GetComponent and GetComponentInChildren on a placeholder object make the component asked
		/// for when there is none, whereas Unity gives null.
		/// </summary>
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return (T)(object)go.InChildrenOrMake(typeof(T)); }
		public T[] GetComponentsInChildren<T>() { return go.InChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.InChildren<T>(includeInactive); }
		public void GetComponentsInChildren<T>(bool includeInactive, List<T> result) { go.GetComponentsInChildren(includeInactive, result); }

		public void SendMessage(string methodName) { go.Send(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { go.Send(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { go.Send(methodName, null, options); }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				var mb = this as MonoBehaviour;
				if (mb == null || go == null || !go.activeInHierarchy) return;
				if (value) mb.Activate(); else mb.Deactivate(false);
			}
		}
	}
}
