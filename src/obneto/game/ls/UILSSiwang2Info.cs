/*
 * Holds the scene references for UILSSiwang2; it has no logic of its own.
 */
using System;
using UnityEngine;

namespace obneto.game.ls
{
    public class UILSSiwang2Info : MonoBehaviour
    {
        // adapt
        public Animation anim;

        // top
        public XLUIGrid gridName;
        public UILabel labelName;
        public XLUIGrid gridFen;
        public UILabel labelFen;

        // list
        public UIGrid unitGrid;
        public UILSSiwang2Unit unitPrefab;
        public UIGrid kingGrid;
        public UILSSiwang2Unit kingPrefab;

        // tab
        public GameObject[] tabButtons;
        /// <summary>
        /// Tabs are indexed in step: one background and one label per tab button.
        /// </summary>
        public UISprite[] tabBgs;
        public UILabel[] tabLabels;
        public Color tabBgSelectColor;
        public Color tabBgUnselectColor;
        public Color tabLabelSelectColor;
        public Color tabLabelUnselectColor;

        // select
        public UISprite[] unitSpriteList;
        public GameObject[] unitButtonList;
        public Transform[] unitPosList;
        public UISprite unitSpriteSelect;
        public Colors[] unitColors;
        public UILabel[] unitSpaces;

        public UISprite kingSprite;
        public Transform kingPos;
        public GameObject[] kingColors;

        // foot
        public GameObject buttonFuhuo;
        public GameObject uisiwangPool;

        [Serializable]
        public struct Colors
        {
            public GameObject[] colors;
        }
    }
}
