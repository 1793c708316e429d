/*
 * Abstract contract with two color-card operations, each taking a Transform.
 */
namespace obneto.game.model
{
	using UnityEngine;
	using msgmodel;

	public abstract class ItemColor
	{
		public abstract Transform GetColorCardTF(Transform tf);
	
		public abstract void SetColorCard(Transform tf);
	}
}
