/*
 * Shows the end-of-guide panel with a language-specific logo. On load it hides every child of the
 * logo root, shows the logo for the current language, and starts a coroutine that hides the panel
 * once its animation has finished.
 */
using System.Collections;
using msgmodel;
using UnityEngine;

namespace obneto.game.ls
{
	public class UIYindaojieshu : UICtrl<UIYindaojieshuInfo>
	{
		public UIYindaojieshu ()
		{
		}

        public static UIYindaojieshu Create ()
		{
            return Create<UIYindaojieshu>(BattleLSScene.ui_yindaojieshu);
		}

		public override void ViewDidLoad ()
		{
            for (int i = 0; i < _info.logoRoot.childCount; i++)
            {
                _info.logoRoot.GetChild(i).gameObject.SetActive(false);
            }
            // Simplified and traditional Chinese each have their own logo; every other language
            // falls back to the English one.
            if (Const.Language == GMLanguageType.Chinese)
            {
                _info.logo_cn.SetActive(true);
            }
            else if (Const.Language == GMLanguageType.Chinese_zh_tw)
            {
                _info.logo_fanti.SetActive(true);
            }
            else
            {
                _info.logo_en.SetActive(true);
            }
			StartCoroutine (Run ());
		}

		IEnumerator Run ()
		{
			// Waiting one clip length and then polling isPlaying each frame also covers an
			// animation that runs past its clip; Hide runs only after playback has stopped.
			yield return new WaitForSeconds (_info.anim.clip.length);

            while (_info.anim.isPlaying)
            {
                yield return null;
            }

            Hide();
		}
	}

    public class UIYindaojieshuInfo : MonoBehaviour
    {
        public Animation anim;
        public Transform logoRoot;
        public GameObject logo_cn;
        public GameObject logo_en;
        public GameObject logo_fanti;
    }
}
