/*
 * References for the loading screen set in the Inspector: the panel, background, tip and percent
 * labels, the progress fill tween, the fade tweens, and the hide fade time in seconds.
 */
using UnityEngine;

namespace obneto.game
{
    public class UIRootLoadingInfo : MonoBehaviour
    {
        public Transform transUILoading;
        public Transform transBg;
        public UILabel labelTip;
        public TweenFillPro tweenProcess;
        public UILabel labelProcess;
        public TweenAlphaPro fade;
        public TweenAlphaPro tweenRoot;
        public float hideFadeTime = 0.4f;
    }

}
