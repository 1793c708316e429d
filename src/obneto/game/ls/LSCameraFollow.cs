/*
 * Camera rig behaviour that follows the captain of a chosen group and zooms the orthographic
 * camera out as the group spreads. Init must run first to cache the transform, the camera and the
 * starting orthographic size, which is the base every zoom is added to. ResetSmoothTime starts a
 * half-second lerp from the current position to the captain. After that lerp, OnLateVisualize
 * tracks the captain with a very short SmoothDamp, and UpdateOrthographicSize eases the size
 * toward base plus any extra zoom.
 */
using Lockstep;
using UnityEngine;

namespace obneto.game.ls
{
	public class LSCameraFollow : BehaviourHelper
	{
		private Camera _cam;

        private Transform cachedTrans;

        private float _baseOrthographicSize;

        private GroupCtrl _followGroup;

        private UnityEngine.Vector3 _velocity;

        private float _smoothTimeMax;

        private float _smoothTime;

        private UnityEngine.Vector3 _smoothLastPos;

        private UnityEngine.Vector3 _tmpV3;

		private float _floatVelocity;

		private float _lastAddCount;

		public LSCameraFollow()
		{
		}

		public void Init(UnityEngine.Camera camera)
		{
			this.cachedTrans = base.transform;
			this._cam = camera;
			this._baseOrthographicSize = this._cam.orthographicSize;
		}

		public GroupCtrl followGroup
		{
			set
			{
				this._followGroup = value;
				// Only the elapsed time is reset, and the blend reuses the current _smoothLastPos
				// and _smoothTimeMax. While _smoothTimeMax is still 0, the lerp branch is skipped,
				// and the camera is placed immediately because OnLateVisualize runs here.
				this._smoothTime = 0f;
				this.OnLateVisualize();
			}
		}

		public void ResetSmoothTime()
		{
			if (this._followGroup == null)
			{
				return;
			}
			// Needs at least one hero and a captain that tests true; otherwise any blend already
			// running continues.
			int num = this._followGroup.heroCount;
			if (num > 0)
			{
				HeroAgent captain = this._followGroup.captain;
				if (captain)
				{
					this._smoothTime = 0f;
					this._smoothLastPos = this.cachedTrans.localPosition;
					this._smoothTimeMax = 0.5f;
				}
			}
		}

		protected override void OnLateVisualize()
		{
			if (this._followGroup == null)
			{
				return;
			}
			int heroSpaceCalc = this._followGroup.heroSpaceCalc;
			if (heroSpaceCalc >= 0)
			{
				HeroAgent captain = this._followGroup.captain;
				if (captain)
				{
					UnityEngine.Vector3 localPosition = captain.transform.localPosition;
					if (this._smoothTime < this._smoothTimeMax)
					{
						// For example, 0.25 s into a 0.5 s blend, the camera sits halfway between
						// its start position and the captain.
						this.cachedTrans.localPosition = UnityEngine.Vector3.Lerp(this._smoothLastPos, localPosition, this._smoothTime / this._smoothTimeMax);
						this._smoothTime += UnityEngine.Time.deltaTime;
					}
					else
					{
						// A smooth time of 0.01 s keeps the camera almost locked onto the captain.
						this.cachedTrans.localPosition = UnityEngine.Vector3.SmoothDamp(this.cachedTrans.localPosition, localPosition, ref this._tmpV3, 0.01f);
					}
					// The camera zooms out only when heroSpaceCalc is above 3. The extra size is
					// the sum of the two group additions times 0.08; for example, 5 + 5 gives 0.8.
					// Otherwise the size eases back to the base.
					if (heroSpaceCalc > 3)
					{
						float num = (this._followGroup.addOrthographicSize + this._followGroup.addOrthographicSize2) * 0.4f * 0.2f;
						this.UpdateOrthographicSize(this._followGroup, num, true);
						this._lastAddCount = num;
					}
					else
					{
						this.UpdateOrthographicSize(this._followGroup, 0f, true);
						this._lastAddCount = 0f;
					}
				}
			}
		}

		private void UpdateOrthographicSize(GroupCtrl groupCtrl, float addCount, bool smooth)
		{
			float num;
			if (smooth)
			{
				// The damping time scales with Time.timeScale; for example, at a timeScale of 0.5
				// the smooth time is 0.15 s.
				num = UnityEngine.Mathf.SmoothDamp(this._cam.orthographicSize, this._baseOrthographicSize + addCount, ref this._floatVelocity, 0.3f * UnityEngine.Time.timeScale);
			}
			else
			{
				num = this._baseOrthographicSize + addCount;
			}
			// The camera's size is written only when the value has changed.
			if (num != this._cam.orthographicSize)
			{
				this._cam.orthographicSize = num;
			}
		}
	}
}
