/*
 * Plays a treasure-box opening animation, reveals the rewards one card at a time, and ends on a
 * grid that lists every reward. Create sorts the rewards and stores them. ViewDidLoad builds a
 * full-screen tap catcher, fills the first card and starts the opening clip. Each tap, or the
 * Android back key, moves a small state machine in ButtonCloseClick forward. A tap during a clip
 * only skips that clip to its end. Otherwise the next card is shown, then the summary grid, and
 * finally the window hides and completes ShowByAsync. SetIchiptoIunitIking must run before any
 * item reward is displayed, because the card logic reads the static map it builds.
 */
using System.Collections.Generic;
using UnityEngine;
using msgmodel;

namespace obneto.game
{
    public class UIOpenboxAnim : UICtrl
    {
        /// <summary>
        /// Sorted ascending by reward type in Create. cardIndex walks this list from the front.
        /// </summary>
        private List<msgmodel.Reward> listreward;
        private Animation anim;

        /// <summary>
        /// Values of statIndex. Stat_Open covers both the opening clip and the first tap after it.
        /// Update and ButtonCloseClick move it to Stat_Finish.
        /// </summary>
        private const int Stat_Open=0;//未开始
        private const int Stat_Jump=1;
        private const int Stat_End=2;//结束
        private const int Stat_Finish = 3;//完成


        /// <summary>
        /// These names must match clips on the Animation component that AnimLocig fetches.
        /// </summary>
        private const string Anim_Open = "baoxiang";
        private const string Anim_Jump = "baoxiang_dian";
        private const string Anim_End = "baoxiang_jiesuan";

        private UISprite cardIconSprite, tiaoSprite, tiaoiconSprite;
        private UILabel destxtLabel, tiaonumLabel, cardNameLabel, cardNumLabel, rewardNumLabel;
        private GameObject tiao, tiaoguang;
        private UIGrid grid;
        private Transform endshowtf;

        private Dictionary<int, float> animTime;
        private int statIndex=0;
        /// <summary>
        /// Index of the next reward to show. UpdateUIDataonJump increments it after filling a card,
        /// so while card 0 is visible this is already 1.
        /// </summary>
        private int cardIndex=0;
        private int tempW, tempH;//信息卡的尺寸（如果是皮肤需要缩小再设置回来）

        private BoxColor boxcolor;
        private UserProfile user;

        /// <summary>
        /// When the caller sets this, it is completed and cleared as the window hides, so the
        /// caller can wait for the popup to close.
        /// </summary>
        public AsyncOperation ShowByAsync;

        #region 皮肤
        /// <summary>
        /// 皮肤的宽度和高度
        /// </summary>
        private const int skinW = 110, skinH = 110;

        /// <summary>
        /// 芯片id-兵/兵王/皮肤的id
        /// </summary>
        private static Dictionary<int, int> _ichipid2iunitiking = null;

        #endregion

        /// <summary>
        /// The caller's list is sorted in place, so the caller also sees the new order. The back
        /// key is routed to the same handler as a tap, so it advances the sequence and does not
        /// close the window at once.
        /// </summary>
        public static UIOpenboxAnim Create(List<Reward> list, BoxColor color)
        {
            UIOpenboxAnim ui = UICtrl.Create<UIOpenboxAnim>("ui/store/ui_baoxiang");
            // Subtracting the enum values orders by type ascending, e.g. types 2, 0, 1 become 0,
            // 1, 2.
            list.Sort((Reward x,Reward y) => { return (int)x.type - (int)y.type; });
            ui.listreward = list;
            ui.boxcolor = color;
            ui.doAndroidKeyEscape = () =>
            {
                ui.ButtonCloseClick(null);
            };
            return ui;
        }

        /// <summary>
        /// InitButtons must run first because it looks up the labels and sprites that
        /// UpdateUIDataonJump writes. Card 0 is filled before the opening clip starts.
        /// </summary>
        public override void ViewDidLoad()
        {
            user = UserManager.GetUserProfile(); //用户信息
            animTime = new Dictionary<int, float>();
            this.animTime.Add(0, 0.5f);
            this.animTime.Add(1, 0.5f);
            this.animTime.Add(2, 0.5f);
            this.InitButtons();
            this.UpdateUIDataonJump();
            this.AnimLocig();
        }

        private void InitButtons()
        {
            // The catcher is 20 units larger than the screen in each direction, and its collider
            // matches the widget, so a tap anywhere reaches it.
            int w = UI.screenWidth + 20, h = UI.screenHeight + 20;
            GameObject swallow = new GameObject("bgbutton");
            Transform swallowTf = swallow.transform;
            swallow.layer = (int)PhysicsLayer.UI;
            swallowTf.SetParent(transform, false);
            swallowTf.localPosition = Vector3.zero;
            swallowTf.localScale = Vector3.one;
            UIWidget widget = swallow.AddComponent<UIWidget>();
            widget.SetDimensions(w, h);
            widget.depth = (int)V.Depth.Mask;
            BoxCollider bc = swallow.AddComponent<BoxCollider>();
            bc.isTrigger = true;
            bc.size = new Vector3(w, h);
            _swallowGo = swallow;

            // Every tap on the catcher goes to ButtonCloseClick, the only driver of the state
            // machine.
            UIEventListener.Get(swallow, true).onClick = ButtonCloseClick;

            // Activates the box model for boxcolor in both the opening group and the jump group.
            this.Find("anim/bx/" + BoxUtil.GetBoxGoName(boxcolor)).gameObject.SetActive(true);
            this.Find("anim/bx_dian/" + BoxUtil.GetBoxGoName(boxcolor)).gameObject.SetActive(true);
            this.cardNumLabel = this.Find("anim/ka_shu/shu").GetComponent<UILabel>();
            this.cardIconSprite = this.Find("anim/ka/icon").GetComponent<UISprite>();
            this.cardNameLabel = this.Find("anim/ka/name").GetComponent<UILabel>();
            this.tiao = this.Find("anim/tiao").gameObject;
            this.tiaoguang = this.Find("anim/tiao/tiao_guang").gameObject;
            this.tiaoSprite = this.tiao.transform.Find("tiao").GetComponent<UISprite>();
            this.tiaonumLabel = this.tiao.transform.Find("shu").GetComponent<UILabel>();
            this.tiaoiconSprite = this.tiao.transform.Find("icon").GetComponent<UISprite>();
            this.grid = this.Find("anim/ka_jiesuan_grid").GetComponent<UIGrid>();
            this.destxtLabel = this.Find("anim/txt").GetComponent<UILabel>();
            this.rewardNumLabel = this.Find("anim/shu").GetComponent<UILabel>();
            // Template row that UpdateUIDataonEnd clones once per reward.
            this.endshowtf = grid.transform.Find("ka_jiesuan");
        }

        #region 逻辑

        /// <summary>
        /// Fills the single card view from listreward[cardIndex], or does nothing once every reward
        /// has been shown.
        /// </summary>
        private void UpdateUIDataonJump()
        {
            if (cardIndex >= listreward.Count)
            {
                return;
            }
            Reward reward = listreward[cardIndex];
            //剩余的数量
            this.cardNumLabel.text = (listreward.Count - cardIndex - 1)+"";
            this.cardIconSprite.spriteName = TopResoures.GetBoxrewardIcon(reward, cardIconSprite);
            this.ResetSpritWHBySkin(this.cardIconSprite,reward);
            this.cardNameLabel.text = this.GetLabelname(reward);
            bool canChange = false, canLevel = false;
            // Only item rewards get the chip progress bar and the compose or upgrade hint.
            if (reward.type == RewardType.RewardItem)
            {
                /*获取当前的信息*/
                model.IItem i=tcp.pro.ProtoItemManager.getIItem<model.IItem>(reward.id);
                Item pi = user.GetPItembyItemid(i.shortId);//玩家有多少
                //找到芯片对应的原型id
                int unitid = _ichipid2iunitiking[i.shortId];
                model.IUnit iunit = tcp.pro.ProtoItemManager.getIItem<model.IUnit>(unitid);
                int numC = 0;
                // The target id is tried as a unit, then as a king, then as a unit skin.
                if (iunit==null)
                {
                    model.IKing king = tcp.pro.ProtoItemManager.getIItem<model.IKing>(unitid);
                    if (king==null)
                    {
                        //兵王的皮肤
                        model.IUnitSkin skin = tcp.pro.ProtoItemManager.getIItem<model.IUnitSkin>(unitid);
                        msgmodel.UnitSkin skinp = user.GetPUniyskinbyItemid(skin.shortId);
                        numC = skin.chipNum;
                        // Skins have no levels, so only composing is possible: the skin is not
                        // owned and enough chips are held.
                        canChange = skinp == null && pi.num >= numC;
                    }
                    else
                    {
                        //玩家是否拥有兵王信息
                        msgmodel.King pking = user.GetPKingbyItemid(king.shortId);
                        //需要的碎片数量
                        numC = pking != null ? king.upgradeChip[pking.level - 1] : king.chipNum;
                        // upgradeChip is indexed by level - 1, so a level-1 king uses element 0.
                        // Upgrading is flagged only below levelMax. An unowned king needs chipNum
                        // chips to compose instead.
                        canLevel = pking != null && pking.level < king.levelMax && pi.num >= numC;
                        canChange = pking == null && pi.num >= numC;
                    }
                }
                else
                {
                    //玩家的兵信息
                    Soldier llp = user.GetPSoldierbyItemid(iunit.shortId);
                    //需要的碎片数量
                    numC = llp != null ? iunit.upgradeChip[llp.level - 1] : iunit.chipNum;
                    // Same rule for soldiers. canLevel needs ownership and canChange needs
                    // non-ownership, so at most one of them is true.
                    canLevel = llp != null && llp.level < iunit.levelMax && pi.num >= numC;
                    canChange = llp == null && pi.num >= numC;
                }
                //设置碎片
                NGUITools.SetActiveChildren(tiao, true);
                // Example: 30 chips held of 50 needed gives 0.6. Holding more than needed gives a
                // value above 1.
                this.tiaoSprite.fillAmount = (float)pi.num / (float)numC;
                this.tiaonumLabel.text = string.Format("{0}/{1}", pi.num, numC);
                this.tiao.gameObject.SetActive(true);
                this.tiaoiconSprite.spriteName = i.smallIcon;
            }
            else
            {
                // Diamonds, gold and other rewards hide the bar and never show a hint.
                canChange = false;
                canLevel = false;
                NGUITools.SetActiveChildren(tiao, false);
                this.tiao.gameObject.SetActive(false);
            }
            this.rewardNumLabel.text = string.Format("x{0}",reward.num);
            cardIndex++;
            // The hint is cleared first, so a card with no hint does not keep the text of the
            // previous card.
            this.destxtLabel.gameObject.SetActive(false);
            this.destxtLabel.text = string.Empty;
            if (canChange)
            {
                this.destxtLabel.gameObject.SetActive(true);
                this.destxtLabel.text = "可以合成了！".GetText();
            }
            if (canLevel)
            {
                this.destxtLabel.gameObject.SetActive(true);
                this.destxtLabel.text = "可以升级了！".GetText();
            }
            // The bar glow marks the same condition as the hint text.
            tiaoguang.SetActive(canLevel || canChange);
        }

        /// <summary>
        /// Returns an empty string for any reward type other than item, diamond or gold.
        /// </summary>
        public string GetLabelname(Reward reward)
        {
            string name = string.Empty;
            if (reward.type == RewardType.RewardItem)
            {
                model.IItem i = tcp.pro.ProtoItemManager.getIItem<model.IItem>(reward.id);
                name = i.name.GetText();
            }else if (reward.type == RewardType.RewardDiamond)
            {
                name = "钻石".GetText();
            }
            else if (reward.type == RewardType.RewardGold)
            {
                name = "金币".GetText();
            }
            return name;
        }

        /// <summary>
        /// Called once, when the state first becomes Stat_End. It clones the template for each
        /// reward in list order.
        /// </summary>
        private void UpdateUIDataonEnd()
        {
            for (int i = 0; i < listreward.Count; i++)
            {
                var go = Pools.InstantiateUI(endshowtf, grid.transform);
                Reward reward = listreward[i];
                go.gameObject.SetActive(true);
                UISprite icon = go.Find("icon").GetComponent<UISprite>();
                icon.spriteName = TopResoures.GetBoxrewardIcon(reward,icon);
                this.ResetSpritWHBySkin(icon, reward);
                go.Find("name").GetComponent<UILabel>().text = this.GetLabelname(reward);
                go.Find("shu").GetComponent<UILabel>().text = string.Format("x{0}",reward.num);
            }
            // The template is hidden so it is not laid out as an extra entry. The clones were
            // activated individually.
            this.endshowtf.gameObject.SetActive(false);
            this.grid.Reposition();
        }
        /// <summary>
        /// 宽高如果是皮肤的需要修改一下，然后再变回来
        /// </summary>
        /// <param name="sprite"></param>
        /// <param name="reward"></param>
        private void ResetSpritWHBySkin(UISprite sprite,Reward reward)
        {
            // tempW == 0 means the size has not been saved yet. The first sprite passed here is
            // the card icon from ViewDidLoad, so the grid icons later take its size too.
            if (tempW == 0)//使用temp 保存一下一开始的状态(目测在大UI中用),如果是小ui动画可能会出现问题
            {
                tempW = sprite.width;
                tempH = sprite.height;
            }
            sprite.width = tempW;
            sprite.height = tempH;
            //如果是皮肤的话要延长宽高
            if (reward.type != RewardType.RewardItem)
            {
                return;
            }
            obneto.game.model.IItem i= tcp.pro.ProtoItemManager.getIItem<model.IItem>(reward.id);
            // Only items of type UNITSKIN are resized to 110 by 110. Every other sprite keeps the
            // saved size.
            if (i.type != ((int)ItemType.UNITSKIN))
            {
                return;
            }
            sprite.width = skinW;
            sprite.height = skinH;
        }

        #endregion

        /// <summary>
        /// Example with 3 rewards: at load card 0 is shown. After the opening clip, taps show card
        /// 1 (Stat_Jump), then card 2, then the grid (Stat_End). The next tap closes the window.
        /// With 1 reward, the first tap after the opening goes straight to the grid.
        /// </summary>
        private void ButtonCloseClick(GameObject go)
        {
            if (this.statIndex == Stat_Open)
            {
                if (this.anim.IsPlaying(Anim_Open))
                {
                    // Setting normalizedTime to 1 jumps the clip to its end. The return means this
                    // tap only skips the clip.
                    this.anim[Anim_Open].normalizedTime = 1;
                    return;
                }
                if (cardIndex < listreward.Count)
                {
                    this.UpdateUIDataonJump();
                    this.statIndex = Stat_Jump;
                    this.anim.Play(Anim_Jump);
                    return;
                }
                this.anim.Play(Anim_End);
                this.statIndex = Stat_End;
                this.UpdateUIDataonEnd();
                return;
            }
            if (this.statIndex == Stat_Jump)
            {
                if (anim.IsPlaying(Anim_Jump))
                {
                    this.anim[Anim_Jump].normalizedTime = 1;
                    return;
                }
                if (cardIndex < listreward.Count)
                {
                    this.anim.Play(Anim_Jump);
                    this.UpdateUIDataonJump();
                    return;
                }
                this.anim.Play(Anim_End);
                this.statIndex = Stat_End;
                this.UpdateUIDataonEnd();
                return;
            }
            // Skipping the end clip sets Stat_Finish and falls through to the next check, so a
            // single tap both skips the clip and hides the window.
            if (this.statIndex == Stat_End && this.anim.IsPlaying(Anim_End))
            {
                this.anim[Anim_End].normalizedTime = 1;
                this.statIndex = Stat_Finish;
            }
            if (this.statIndex == Stat_Finish)
            {
                this.Hide();
                if (ShowByAsync!=null)
                {
                    // Cleared after completion so it is completed only once.
                    ShowByAsync.SetDone();
                    ShowByAsync = null;
                }
            }
        }


        /// <summary>
        /// The null check makes later calls do nothing, so the opening clip starts only once.
        /// </summary>
        private void AnimLocig()
        {
            if (this.anim == null)
            {
                this.anim = base.GetComponent<Animation>();
                this.anim.Play(Anim_Open);
            }
        }

        /// <summary>
        /// When the end clip stops by itself, the state moves to Stat_Finish, so the next tap hides
        /// the window.
        /// </summary>
        private void Update()
        {
            if (this.statIndex == Stat_End)
            {
                if (!this.anim.isPlaying)
                {
                    this.statIndex = Stat_Finish;
                }
            }
        }

        /// <summary>
        /// Rebuilds the static map from chip item shortId to the shortId of its unit, king or skin.
        /// Entries with no chipItem are skipped. Dictionary.Add throws if two of these entries
        /// share one chip item.
        /// </summary>
        public static void SetIchiptoIunitIking()
        {
            _ichipid2iunitiking = new Dictionary<int, int>();
            var iunits = obneto.game.tcp.pro.ProtoItemManager.getGroup<System.Collections.Generic.List<model.IUnit>>("IUnits");
            for (int i = 0; i < iunits.Count; i++)
            {
                model.IUnit unit = iunits[i];
                if (string.IsNullOrEmpty(unit.chipItem))
                    continue;
                model.IItem ichip = obneto.game.tcp.pro.ProtoItemManager.getIItem<model.IItem>(unit.chipItem);
                _ichipid2iunitiking.Add(ichip.shortId, unit.shortId);
            }
            //兵王
            var iunits2 = obneto.game.tcp.pro.ProtoItemManager.getGroup<System.Collections.Generic.List<model.IKing>>("IKings");
            for (int i = 0; i < iunits2.Count; i++)
            {
                model.IKing unit = iunits2[i];
                if (string.IsNullOrEmpty(unit.chipItem))
                    continue;
                model.IItem ichip = obneto.game.tcp.pro.ProtoItemManager.getIItem<model.IItem>(unit.chipItem);
                _ichipid2iunitiking.Add(ichip.shortId, unit.shortId);
            }
            //skin
            List<model.IUnitSkin> iuskins = tcp.pro.ProtoItemManager.getGroup<List<model.IUnitSkin>>("IUnitSkins");
            for (int i = 0; i < iuskins.Count; i++)
            {
                model.IUnitSkin skin = iuskins[i];
                if (string.IsNullOrEmpty(skin.chipItem))
                    continue;
                model.IItem ichip = obneto.game.tcp.pro.ProtoItemManager.getIItem<model.IItem>(skin.chipItem);
                _ichipid2iunitiking.Add(ichip.shortId, skin.shortId);
            }

        }



    }
}
