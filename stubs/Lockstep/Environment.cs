// Replaces the lockstep library the game was built on (stubs/Lockstep): the scene's saved environment.
// An EnvironmentSaver in the scene holds the bodies, objects and agents placed in the editor (OnSave, an
// editor step, stored them); at each battle start LockstepManager has every saver apply them (OnApply, then
// OnLateApply once all have applied).
using System;
using UnityEngine;

namespace Lockstep
{
	public class EnvironmentSaver : MonoBehaviour
	{
		protected virtual void OnSave() { }
		protected virtual void OnApply() { }
		protected virtual void OnLateApply() { }

		internal void Apply() { OnApply(); }
		internal void LateApply() { OnLateApply(); }
	}

	// A scene object that prepares itself when the environment is applied.
	public class EnvironmentObject : MonoBehaviour
	{
		public virtual void Initialize() { }
		public virtual void LateInitialize() { }
	}

	[Serializable]
	public class EnvironmentBodyInfo
	{
		public UnityLSBody Body;
		public Vector3d Position;
		public Vector2d Rotation;
	}

	[Serializable]
	public class EnvironmentAgentInfo
	{
		public LSAgent Agent;
		public Vector3d Position;
		public Vector2d Rotation;
	}
}
