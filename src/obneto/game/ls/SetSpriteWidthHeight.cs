/*
 * Sizes a UISprite as factors of its size at the first SetDimensions call; for example, 100 by 40
 * with dim (0.5, 2) gives 50 by 80.
 */
using UnityEngine;

namespace obneto.game.ls{
	public class SetSpriteWidthHeight : MonoBehaviour {
		public  UISprite sprite;
		private bool     _init;
		private int      _initWidth;
		private int      _initHeight;

		public void SetDimensions (Vector2 dim) {
			if (!_init) {
				_initWidth  = sprite.width;
				_initHeight = sprite.height;
				_init       = true;
			}
			sprite.SetDimensions((int)(dim.x * _initWidth), (int)(dim.y * _initHeight));
		}
	}
}
