/*
 * Scene references for the per-player result screen and for each row in its list, assigned in the
 * inspector and read by the screen's controller. The row class is also the base of the team
 * screen's row, so the shared honor and follow/like helpers can fill either kind of row.
 */
using UnityEngine;
using obneto.game.tcp.pro;

namespace obneto.game.ls
{
    /// <summary>
    /// 战斗结算界面
    /// </summary>
    public class UILSZhanliyilanNindeInfo : MonoBehaviour
    {
        public UILabel labelPaiming;

        public GameObject goZailaiyiju;

        public GameObject goFanhui;

        /// <summary>
        /// Trophy objects indexed by SetJiangbei: 0 for a drop, 1 for no change, and 2 for a rise.
        /// </summary>
        public GameObject[] jiangbei;

        public UIGrid gridScrollView;

        public UILSZhanliyilanNindeUnit prefab;

        public UIWidget tipWidget;
        public UILabel tipText;
    }

    public class UILSZhanliyilanNindeUnit : MonoBehaviour
    {
        public GameObject bg;
        public UILabel labelName;
        public UILabel bingli;
        public UILabel miedi;

        public GameObject numbg0;
        public GameObject numbg1;
        public GameObject numbg2;
        public UILabel num3;
        public UILabel num3up;

        public UISprite touxiang;

        public GameObject zanOn;
        public GameObject zanOff;

        public GameObject guanzhuOn;
        public GameObject guanzhuOff;

        public UIGrid chengjiuGrid;
        /// <summary>
        /// Template for honor icons. Its parent holds every icon slot in the row.
        /// </summary>
        public UISprite chengjiuPrefab;

        public UILabel bossLabel;
        public UISprite bossSprite;
    }
}
