/*
 * Inspector-filled references for the survival-mode result screen. UILSZhandoujieshuChiji reads
 * them in ViewDidLoad to drive the animation, rank labels, kill and score text, reward widgets and
 * its two buttons.
 */
using UnityEngine;
namespace obneto.game.ls
{
    public class UILSZhandoujieshuChijiInfo : MonoBehaviour
    {
        public Animation anim;
        public UILabel[] labelMingci;
        public UILabel labelFenshu;
        public UILabel desLabel;
        public GameObject[] spriteBei;
        public UILabel miediLabel;

        public GameObject goHuode;
        public UISprite spriteHuode;
        public UILabelAnim labelHuode;

        public XLUIGrid gridHuode;

        public GameObject goMax;

        public GameObject buttonFanhui;
        public GameObject buttonXuanyao;

        public UILSZhandoujieshuJiangliInfo jiangliInfo;
    }
}
