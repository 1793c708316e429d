/*
 * Returns the texture whose entry matches the current language, taking the first match in
 * inspector order.
 */
using UnityEngine;
using System;

namespace obneto.game.ls{
	public class LangTextures : MonoBehaviour {
		[Serializable]
		private class LangTexture {
			public msgmodel.GMLanguageType lang;
			public Texture2D               tex;
		}

		[SerializeField]
		private LangTexture[] _langTextures;

		public Texture2D texture { 
			get { 
				for (int i = 0; i < _langTextures.Length; i++) {
					if (Const.Language == _langTextures[i].lang) {
						return _langTextures[i].tex;
					}

				}
				// With no match, it falls back to the second entry when there are at least two
				// entries; otherwise it returns null.
				var id=1;
				if (id > 0 && id < _langTextures.Length) {
					return _langTextures[id].tex;
				}
				return null;
			}
		}
	}
}
