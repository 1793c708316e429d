/*
 * Named physics layer numbers; Pools uses UI to find the interface UIRoot.
 */
namespace obneto.game
{
	// 物理层
	public enum PhysicsLayer
	{
		UI = 5,
	}
}
