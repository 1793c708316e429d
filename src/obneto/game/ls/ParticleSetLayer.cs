/*
 * Marker component that requires a ParticleSystem on the same object.
 */
using UnityEngine;

namespace obneto.game.ls{
	[RequireComponent( typeof(ParticleSystem) )]//依赖粒子系统组件
	public class ParticleSetLayer : MonoBehaviour {
	}
}
