/*
 * Plays a sound by name from battle/sound, keeping one AssetName per name in a dictionary shared
 * by every instance so that later calls reuse it.
 */
using UnityEngine;
using System.Collections.Generic;

namespace obneto.game.ls{
	public class BatAnimPlaySound:MonoBehaviour {
		//播放音效
		public void Play(string sound) {
			AssetName aName;
			if (!_dict.TryGetValue(sound, out aName)) {
				aName=new AssetName("battle/sound", sound);
				_dict[sound]=aName;
			}
			Pools.SpawnSound(aName, false);
		}
		private static Dictionary<string, AssetName> _dict = new Dictionary<string, AssetName>();
	}
}
