/*
 * Reward popup. InsertData adds up gold, diamond and cup amounts, an optional text and extra
 * reward entries; Load then plays the popup animation and shows either the text or up to four
 * reward icons in the layout that fits their count. A coroutine waits for the animation to end,
 * clears all stored data and layouts, and hides the popup, so each showing starts from empty
 * values.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using msgmodel;
using obneto.game.tcp.pro;

namespace obneto.game
{
    //大厅奖励展示UI.
    public class UIReward : UICtrl
    {
        public string text = string.Empty;
        public Reward gold;
        public Reward diamond;
        public Reward cup;
        public List<Reward> chips;

        Transform trans1;
        Transform trans2;
        Transform trans3;
        Transform trans4;
        Transform transS;

        //工厂类，根据名字创建这个UI
        public static UIReward Create()
        {
            return UICtrl.Create<UIReward>("ui/common/ui_jiangli_tanchu");
        }

        public override void ViewDidLoad()
        {
            Load();
        }

        /// <summary>
        /// Inserts the data.
        /// </summary>
        /// <param name="gold">Gold number.</param>
        /// <param name="diamond">Diamond number.</param>
        /// <param name="cup">Cup number.</param>
        /// <param name="text">String.</param>
        /// <param name="chips">Chips.</param>
        public void InsertData(int gold, int diamond, int cup, string text, List<Reward> chips)
        {
            // InitPars creates the three totals and the entry list once per cycle, keyed on gold
            // being null, which Finish resets.
            InitPars();
            // Only positive amounts are added, and they add to earlier calls in the same cycle, so
            // two calls with gold 100 give 200.
            if (gold > 0)
            {
                this.gold.num += gold;
            }
            if (diamond > 0)
            {
                this.diamond.num += diamond;
            }
            if (cup > 0)
            {
                this.cup.num += cup;
            }
            if (!string.IsNullOrEmpty(text))
            {
                this.text = text;
            }
            if(chips != null && chips.Count > 0)
            {
                // New extra entries replace any list given earlier instead of joining it.
                this.chips = chips;
            }
        }

        private void InitPars()
        {
            if (this.gold == null)
            {
                this.gold = new Reward();
                this.gold.type = RewardType.RewardGold;
                this.diamond = new Reward();
                this.diamond.type = RewardType.RewardDiamond;
                this.cup = new Reward();
                this.cup.type = RewardType.RewardCup;
                this.chips = new List<Reward>();
            }
        }


        /// <summary>
        /// Load this instance.
        /// </summary>
        public void Load()
        {
            trans1 = Find("jiangli/1");
            trans2 = Find("jiangli/2");
            trans3 = Find("jiangli/3");
            trans4 = Find("jiangli/4");
            transS = Find("jiangli/txt");

            this.gameObject.SetActive(true);
            // Stopping first makes the animation restart from the beginning if it is already
            // playing.
            GetComponent<Animation>().Stop("an_jiangli_tanchu");
            GetComponent<Animation>().Play("an_jiangli_tanchu");

            // A non-empty text means no reward icons are shown.
            if (!string.IsNullOrEmpty(this.text))
            {
                transS.gameObject.SetActive(true);
                transS.Find("text").GetComponent<UILabel>().text = this.text;
            }
            else
            {
                List<Reward> chips = new List<Reward>();
                if (gold != null && gold.num > 0) chips.Add(gold);
                if (diamond != null && diamond.num > 0) chips.Add(diamond);
                if (cup != null && cup.num > 0) chips.Add(cup);
                if (this.chips != null && this.chips.Count > 0) chips.AddRange(this.chips);

                // Entries past four are dropped. Gold, cup and two extra items make four and use
                // jiangli/4; with two more entries, still only the first four appear.
                int count = chips.Count <= 4 ? chips.Count : 4;
				if (count > 0)
				{
					Transform trans = null;
					if(count == 1)
					{
						trans = trans1;
					}
					if(count == 2)
					{
						trans = trans2;
					}
					if(count == 3)
					{
						trans = trans3;
					}
					if(count == 4)
					{
						trans = trans4;
					}
					
					trans.gameObject.SetActive(true);
					
					for (int i = 0; i < count; i++) {
						Reward chip = chips[i];
						Transform child = trans.Find(string.Format("icon{0}", i));
                        child.gameObject.GetComponent<UISprite>().spriteName = TopResoures.GetIconStr(chip, child.gameObject.GetComponent<UISprite>(), null);
                        // Item rewards also show a backing under the icon plus the colored card
                        // that the reward picks.
                        if (chip.type == RewardType.RewardItem)
                        {
                            child.Find("item_di").gameObject.SetActive(true);
                            chip.GetShowColorCard(child.Find("item_di")).gameObject.SetActive(true);
                        }
						// The amount is shown with an x prefix and formatted by
						// NumberUtil.GetNumSWithK.
						child.Find("text").GetComponent<UILabel>().text = "x" + NumberUtil.GetNumSWithK(chip.num);
					}
				}
				
			}

            base.StartCoroutine(Finish());
        }

		IEnumerator Finish () {
			// Waits one clip length of the popup animation before clearing.
			yield return new WaitForSeconds (GetComponent<Animation> () ["an_jiangli_tanchu"].clip.length);

			// Resetting gold to null lets the next InsertData start new totals.
			text = string.Empty;
			gold = null;
			diamond = null;
			cup = null;
			chips = null;

			if(trans1 != null) trans1.gameObject.SetActive(false);
			if(trans2 != null) trans2.gameObject.SetActive(false);
			if(trans3 != null) trans3.gameObject.SetActive(false);
			if(trans4 != null) trans4.gameObject.SetActive(false);

			if(transS != null) transS.gameObject.SetActive(false);

			Hide ();
		}
    }
}
