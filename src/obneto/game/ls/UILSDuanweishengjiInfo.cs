/*
 * Holds the object references for the rank-change screen; the paired arrays use index 0 for the
 * previous rank and 1 for the new one, and the three star arrays are index-aligned per star slot.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class UILSDuanweishengjiInfo : MonoBehaviour
    {
        public Animation ctrlAnim;
        public AnimationClip ctrlAnimClipShow;
        public AnimationClip ctrlAnimClipJiaduan;
        public AnimationClip ctrlAnimClipJianduan;

        public UISprite[] spritesDuanwei;
        public GameObject[] spritesduanweiShu;
        public UILabel[] labelDuanwei;
        public UILabel labelPaiming;
        public UILabel labelPaimingjiaxing;

        public UIGrid gridXing;
        public GameObject[] goXings;
        public Animation[] animXings;
        public AnimatedColor[] animatedXings;

        public GameObject goDashi;
        public UILabel labelDashi;
        public Animation animDashi;

        public AnimationClip clipDuanweiJiaxing;
        public AnimationClip clipDuanweiJianxing;
        public UIButtonColor buttonXuanyao;
        public UIButtonColor buttonFanhui;

        public void ViewDidLoad()
        {
            // Autoplay is turned off so clips start only when the controller plays them, in its
            // own order.
            ctrlAnim.playAutomatically=false;
            for (int i=0; i<animXings.Length; i++)
            {
                animXings[i].playAutomatically=false;
            }
            animDashi.playAutomatically=false;
        }
    }
}
