/*
 * Scene references for the team result screen. The three tab arrays are indexed in parallel by
 * team index, and the row type adds a contribution label and bar to the per-player row.
 */
using UnityEngine;
using msgmodel;

namespace obneto.game.ls
{
    /// <summary>
    /// 战斗结算界面
    /// </summary>
    public class UILSZhanliyilanTuanzhanInfo : MonoBehaviour
    {
        public UILabel labelPaiming;

        public GameObject goZailaiyiju;

        public GameObject goFanhui;

        public GameObject[] spriteJiangbei;

        public UIGrid gridScrollView;

        public UILSZhanliyilanTuanzhanUnit prefab;

        public UIWidget tipWidget;
        public UILabel tipText;

        public GameObject[] tabButtons;
        public GameObject[] tabButtonsBg1;
        public GameObject[] tabButtonsBg2;
    }

    public class UILSZhanliyilanTuanzhanUnit : UILSZhanliyilanNindeUnit
    {
        public UILabel gongxian;
        public UISlider gongxianPercent;
    }
}
