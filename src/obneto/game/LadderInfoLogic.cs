/*
 * Maps ladder ranks to display colors and fills in a rank badge prefab. The static constructor
 * walks every ILadder in the "ILadders" group once. For each one it registers a background color
 * and a name color under both its id and its shortId, choosing the pair by the first of eight
 * fixed substrings the id contains. InitLadderLabel clears a container and clones the badge prefab
 * into it. It then turns on the layout picked by starType and fills in stars, icon, Roman-numeral
 * level, localized name and name color from those tables. GetLadderBGColor and GetLadderNameColor
 * expose the same tables to other callers.
 */
using System.Collections.Generic;
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;
using obneto.game.ls;
using System;

namespace obneto.game
{
    public class LadderInfoLogic
    {
        #region 常量

        /// <summary>
        /// Layout codes: a value n selects the prefab child "duanwei_n" in InitLadderLabel, and
        /// only codes 1, 2, 4 and 6 draw stars.
        /// </summary>
        public const int NoStar_NameRightbottom_Small = 0;
        public const int StarBottom_NameTop_Big_AddS = 1;
        public const int StarRightBottom_NameRightTop_Small = 2;
        public const int NoStar_NameBottom_Small = 3;
        public const int StarRightright_NameRight_Small = 4;
        public const int NoStar_NameRight_Small = 5;
        public const int StarUp_NameMiddle_Small_Adds = 6;
        public const int NoStar_NameRight_Small2 = 7;
        public const int NoStar_NameRight_Small3 = 8;
        public const int NoStar_NoName_Small = 9;
        public const int NoStar_NoName_Big = 10;
        public const int NoStar_NameBottom_Big = 11;

        #endregion

        /// <summary>
        /// Keyed by object so that a ladder can be found by either its id or its shortId. The
        /// values are packed integer colors, turned into Unity colors by LSData.ConvertColor.
        /// </summary>
        static Dictionary<object, int> LadderBGColor;
        static Dictionary<object, int> LadderNameColor;
        /// <summary>
        /// Runs once, before the first use of the class. Dictionary.Add throws ArgumentException on
        /// a repeated key, so ids and shortIds must be distinct across all ladders, including one
        /// ladder's shortId against another's id. A ladder whose id contains none of the eight
        /// substrings gets no entry.
        /// </summary>
        static LadderInfoLogic()
        {
            List<ILadder> list = ProtoItemManager.getGroup<List<ILadder>>("ILadders");
            LadderBGColor = new Dictionary<object, int>();
            LadderNameColor = new Dictionary<object, int>();
            for (int i = 0; i < list.Count; i++)
            {
                ILadder ladder = list[i];
                // The branches are tested in order and only the first matching substring sets the
                // colors, so each ladder is registered at most once.
                if (ladder.id.Contains("塑料"))
                {
                    LadderBGColor.Add(ladder.id, 0x9bca9d);
                    LadderBGColor.Add(ladder.shortId, 0x9bca9d);
                    LadderNameColor.Add(ladder.id, 0xaadab6);
                    LadderNameColor.Add(ladder.shortId, 0xaadab6);
                }
                else if (ladder.id.Contains("青铜"))
                {
                    LadderBGColor.Add(ladder.id, 0xe6a261);
                    LadderBGColor.Add(ladder.shortId, 0xe6a261);
                    LadderNameColor.Add(ladder.id, 0xffa35c);
                    LadderNameColor.Add(ladder.shortId, 0xffa35c);
                }
                else if (ladder.id.Contains("白银"))
                {
                    LadderBGColor.Add(ladder.id, 0xd4d4d4);
                    LadderBGColor.Add(ladder.shortId, 0xd4d4d4);
                    LadderNameColor.Add(ladder.id, 0xd8d8d8);
                    LadderNameColor.Add(ladder.shortId, 0xd8d8d8);
                }
                else if (ladder.id.Contains("黄金"))
                {
                    LadderBGColor.Add(ladder.id, 0xffea53);
                    LadderBGColor.Add(ladder.shortId, 0xffea53);
                    LadderNameColor.Add(ladder.id, 0xffb900);
                    LadderNameColor.Add(ladder.shortId, 0xffb900);
                }
                else if (ladder.id.Contains("白金"))
                {
                    LadderBGColor.Add(ladder.id, 0xb9bdd6);
                    LadderBGColor.Add(ladder.shortId, 0xb9bdd6);
                    LadderNameColor.Add(ladder.id, 0xd6f876);
                    LadderNameColor.Add(ladder.shortId, 0xd6f876);
                }
                else if (ladder.id.Contains("钻石"))
                {
                    LadderBGColor.Add(ladder.id, 0xb7eaee);
                    LadderBGColor.Add(ladder.shortId, 0xb7eaee);
                    LadderNameColor.Add(ladder.id, 0x51ccff);
                    LadderNameColor.Add(ladder.shortId, 0x51ccff);
                }
                else if (ladder.id.Contains("大师"))
                {
                    LadderBGColor.Add(ladder.id, 0xffa9a9);
                    LadderBGColor.Add(ladder.shortId, 0xffa9a9);
                    LadderNameColor.Add(ladder.id, 0xff3535);
                    LadderNameColor.Add(ladder.shortId, 0xff3535);
                }
                else if (ladder.id.Contains("最强王者"))
                {
                    LadderBGColor.Add(ladder.id, 0xfdc1fe);
                    LadderBGColor.Add(ladder.shortId, 0xfdc1fe);
                    LadderNameColor.Add(ladder.id, 0xf931ff);
                    LadderNameColor.Add(ladder.shortId, 0xf931ff);
                }
            }
        }

        /// <summary>
        /// Clears ladderXP, clones the badge into it and returns the clone's root. The ladder's id
        /// must have been registered by the static constructor, otherwise the name-color lookup
        /// throws KeyNotFoundException. starNum counts filled stars; addS is text for the layouts
        /// that have an "adds" label; ButtonClick, when given, makes the badge clickable.
        /// </summary>
        public static GameObject InitLadderLabel(GameObject ladderXP, ILadder ladder, int starType = NoStar_NameRightbottom_Small,
            int starNum = 0, UIEventListener.VoidDelegate ButtonClick = null, string addS = null)
        {
            // Removes any earlier badge so that repeated calls on the same container replace it
            // instead of stacking clones.
            NGUITools.DestroyChildren(ladderXP.transform);
            Transform child = Pools.InstantiateUINoCloneName(MainUI.ui_ladderxing, ladderXP.transform);
            // The layout child is named from the code, for example starType 7 gives "duanwei_7".
            GameObject duanweiBG = child.Find("duanwei_" + starType).gameObject;
            duanweiBG.SetActive(true);
            // Without a ladder, the call logs an error and returns early, leaving the chosen
            // layout visible but unfilled.
            if (ladder == null)
            {
                Debug.LogError("ladder = null");
                return duanweiBG;
            }
            if (starType == 1 || starType == 2 || starType == 4 || starType == 6)
            {
                // needStar > 0 draws that many star slots. For example, needStar 3 and starNum 2
                // shows slots 1 to 3 with the inner "star" filled in slots 1 and 2 only. needStar
                // 0 draws nothing.
                if (ladder.needStar > 0)
                {
                    GameObject starBG = duanweiBG.transform.Find("star").gameObject;
                    starBG.SetActive(true);
                    // Hides every slot first so that only slots 1 to needStar become visible
                    // below.
                    NGUITools.SetActiveChildren(starBG, false);
                    for (int i = 1; i <= ladder.needStar; i++)
                    {
                        GameObject starChild = starBG.transform.Find("star" + i).gameObject;
                        starChild.SetActive(true);
                        starChild.transform.Find("star").gameObject.SetActive(i <= starNum);
                    }
                    // Re-lays out the grid so the visible slots close up after others were hidden.
                    starBG.GetComponent<UIGrid>().Reposition();
                }
                else if (ladder.needStar < 0)
                {
                    GameObject starBG = duanweiBG.transform.Find("starmore").gameObject;
                    starBG.transform.Find("starnum").GetComponent<UILabel>().text = string.Format("X{0}", starNum);
                    starBG.SetActive(true);
                }
            }

            Transform iconTransfrom = duanweiBG.transform.Find("laddericon");
            // Layouts 1, 10 and 11 use the large icon; all others use the small one.
            if (starType == StarBottom_NameTop_Big_AddS || starType == NoStar_NoName_Big || starType == NoStar_NameBottom_Big)
            {
                iconTransfrom.GetComponent<UISprite>().spriteName = ladder.bigIcon;
            }
            else
            {
                iconTransfrom.GetComponent<UISprite>().spriteName = ladder.icon;
            }
            // smallLevel is shown as a Roman numeral through NumberUtil.GetRomeNum.
            duanweiBG.transform.Find("ladderlevel").GetComponent<UILabel>().text = NumberUtil.GetRomeNum(ladder.smallLevel);
            UILabel ladderName = duanweiBG.transform.Find("laddername").GetComponent<UILabel>();

            LanguageUtil.UpdateLadderText(ladderName, ladder.name);
            ladderName.color = LSData.ConvertColor(LadderNameColor[ladder.id]);
            // addS is written only for layouts 1 and 6, which have an "adds" label; other layouts
            // ignore it.
            if (starType == StarBottom_NameTop_Big_AddS || starType == StarUp_NameMiddle_Small_Adds)
            {
                duanweiBG.transform.Find("adds").GetComponent<UILabel>().text = addS;
            }
            // The click target is shown and wired only when a callback is passed, so badges
            // without one stay inert.
            if (ButtonClick != null)
            {
                GameObject button = duanweiBG.transform.Find("button").gameObject;
                if (button != null)
                {
                    button.SetActive(true);
                    UIEventListener.Get(button).onClick = ButtonClick;
                }
            }
            return child.gameObject;
        }

        /// <summary>
        /// Accepts either a ladder id or a shortId. An unregistered key throws
        /// KeyNotFoundException, the same as GetLadderNameColor.
        /// </summary>
        public static int GetLadderBGColor(object id)
        {
            return LadderBGColor[id];
        }

        public static int GetLadderNameColor(object id)
        {
            return LadderNameColor[id];
        }
    }
}
