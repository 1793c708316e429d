/*
 * On each enable, deactivates and then reactivates the sibling Xffect without toggling its
 * GameObject; on disable, it deactivates it.
 */
using UnityEngine;
using Xft;

namespace obneto.game.ls
{
	[RequireComponent(typeof(XffectComponent))]
	public class XffectAutoActive : MonoBehaviour 
	{
		XffectComponent _xft;

		void Awake(){
			_xft = GetComponent<XffectComponent>();
		}

		void OnEnable(){
			_xft.DeActiveWithoutSetActive();
			_xft.ActiveWithoutSetActive();
		}

		void OnDisable(){
			_xft.DeActiveWithoutSetActive();
		}
	}
}
