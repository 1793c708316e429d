/*
 * Inspector-assigned references for a battle-end result panel and its reward block. Both classes
 * only hold fields for other code to read and have no logic of their own.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class UILSZhandoujieshuInfo : MonoBehaviour
    {
        public Animation anim;

        /// <summary>
        /// Timing values for the panel's animation steps. The defaults are 1 + 1/6 (about 1.167),
        /// 1, and 1/5 (0.2).
        /// </summary>
        public float animTimeWait = 1f + 1f / 6f;
        public float animTimeLabel = 1;
        public float animTimeHonorIcon = 1 / 5f;

        public UILabel[] labelMingci;

        public UILabel labelFenshu;

        public UILabel labelZuigao;

        public GameObject goXingao;

        public GameObject buttonJixu;

        public GameObject buttonXuanyao;

        public GameObject goHuode;

        public UISprite spriteHuode;

        public UILabelAnim labelHuode;

        public XLUIGrid gridHuode;

        public UIGrid gridChengjiu;

        public Transform transUnit;

        public UISprite spriteBei;

        public UIWidget tipWidget;
        public UILabel tipText;
        public UILSZhandoujieshuJiangliInfo jiangliInfo;

        public GameObject labelDuanweitisheng;
        public GameObject labelDuanweixiajiang;
    }

    /// <summary>
    /// Holds the coin and chest widgets of the reward area, including the objects shown when each
    /// reward is at its maximum.
    /// </summary>
    public class UILSZhandoujieshuJiangliInfo : MonoBehaviour
    {
        public GameObject jinbi;
        public UILabel jinbiText;
        public GameObject jinbiMax;

        public UIGrid baoxiang;
        public GameObject[] baoxiangList;
        public GameObject baoxiangMax;
    }

}
