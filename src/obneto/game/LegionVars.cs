/*
 * Holds the Inspector-assigned objects of the legion screen for UILegion. These are the own-legion
 * and recommended-legion panels that UpdateBySecond toggles, the three tab headers and their
 * centre panels, and the grids with the hidden row templates cloned into them.
 */
using UnityEngine;

namespace obneto.game
{
    public class LegionVars:MonoBehaviour
    {
        public GameObject legionInfo;
        public GameObject legionPush;
        public GameObject buttonLegionPushUpdate;
        public GameObject buttonCreateLegion;
        public UIGrid gridPush;
        public Transform itemPush;
        public Transform searchInputLegion;
        public GameObject buttonSearchLegion;
        public GameObject topTagMsg;
        public GameObject topTagMem;
        public GameObject topTagBox;
        public GameObject centerMsg;
        public GameObject centerMem;
        public GameObject centerBox;
        public UIGrid gridLegionMsg;
        public UIGrid gridLegionMem;
        public UIGrid gridLegiomBox;
        public Transform itemLegionMsg;
        public Transform itemLegionMem;
        public Transform itemLegionBox;
    }
}
