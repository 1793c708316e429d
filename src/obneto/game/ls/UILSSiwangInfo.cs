/*
 * Holds the scene references for UILSSiwang: the labels, the tip, the revive and skill sections,
 * the hero-type picker and the group rows.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class UILSSiwangInfo : MonoBehaviour
    {
        // top
        public XLUIGrid gridName;
        public UILabel labelName;
        public XLUIGrid gridFen;
        public UILabel labelFen;
        public UIWidget tip;
        public UILabel tipLabel;

        // middle
        // 复活
        public GameObject fuhuo_node;
        public GameObject fuhuo_buttonFuhuo;
        public UILSSiwangUnit fuhuo_unit;

        // 技能
        public GameObject skill_node;
        public UIGrid skill_grid;
        public UILSSiwangUnit skill_unit;
        public UICenterOnChild uiCenterOnChild;

        /////////////////////特殊玩法
        // 玩家选兵
        public GameObject xuanbingGo;
        public UILabel[] xuanbingSubTexts;
        public UISprite[] xuanbingSprites;
        public GameObject[] xuanbingButtons;
        public Animation xuanbingTanchuAnim;
        public Transform xuanbingTanchuTrans;
        /// <summary>
        /// Indexed in step with LSData.allBingUnits when a pick is made.
        /// </summary>
        public GameObject[] xuanbingTanchuButtons;

        // 队列
        public Line[] liebiaoLines;

        [System.Serializable]
        public class Line
        {
            public GameObject go;
            public UISprite[] sprites;
        }
    }
}
