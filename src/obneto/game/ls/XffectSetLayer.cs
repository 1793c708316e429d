/*
 * On the first enable only, sets the sibling Xffect to 2D-sprite use; _hasSet stops later enables
 * from repeating it.
 */
using UnityEngine;
using Xft;

namespace obneto.game.ls
{
	[RequireComponent(typeof(XffectComponent))]
	public class XffectSetLayer : MonoBehaviour 
	{
		public SceneLayer layer;

		bool _hasSet;
		XffectComponent _xft;

		void Awake(){
			_xft = GetComponent<XffectComponent>();
		}

		void OnEnable(){
			if(!_hasSet) {
				_xft.UseWith2DSprite = true;

				var scene = Manager.GetScene<BattleLSScene>();
				_hasSet = true;
			}
		}
	}
}
