/*
 * UI7DayGift fills seven fixed gift slots from the profile's per-day states and the configured
 * reward strings. Reward slots get icon handlers, and each claim button carries its 1-based day
 * index. A claim sends CSPickUpDay7Gifts and closes the panel on success; closing runs the
 * optional callback before hiding. IconbutDesUtil routes icon clicks to preview screens. Item
 * icons resolve through three lazily built maps, from chip item shortId to king, soldier or skin
 * id, and box icons open the box store screen. ClearData drops the maps so that the next access
 * rebuilds them.
 */
using UnityEngine;
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;
using System.Collections.Generic;
using System;

namespace obneto.game
{
    //领取七日礼包界面
    public class UI7DayGift : UICtrl
    {
        /// <summary>
        /// Set in ViewDidLoad; UpdateGifts relies on it, so it must be set first.
        /// </summary>
        Transform gridTF;
        /// <summary>
        /// Optional, and may stay null; Close invokes it before Hide.
        /// </summary>
        Action closeCallback;

        public UI7DayGift()
        {

        }

        /// <summary>
        /// Tapping outside the panel removes it. The Android back key goes through
        /// ButtonCloseClick, so it also runs closeCallback.
        /// </summary>
        public static UI7DayGift Create(Action closeCB)
        {
            var rs = Create<UI7DayGift>(MainUI.ui_7ridenglu);
            rs.touchSideRemoveSelf = true;
            if (closeCB != null)
            {
                rs.closeCallback = closeCB;
            }

            rs.doAndroidKeyEscape = () =>
            {
                rs.ButtonCloseClick(null);
            };

            return rs;
        }

        public override void ViewDidLoad()
        {
            this.gridTF = this.Find("anim/ban/Grid");
            UIEventListener.Get(this.Find("anim/ban/an_quxiao").gameObject).onClick = ButtonCloseClick;
            this.UpdateGifts();

        }

        /// <summary>
        /// Walks slots xiaoban0 to xiaoban6. A slot is shown only when the configuration has an
        /// entry at its index; for example, with 5 entries, slots 5 and 6 are hidden. gotstate[i]
        /// is read for every shown slot, so the profile list needs at least as many entries as the
        /// configuration.
        /// </summary>
        private void UpdateGifts()
        {

            List<Day7GiftState> gotstate = UserManager.GetUserProfile().day7Gifts;
            List<string> awardConfigurations = GlobalDefinition.ClientParmeter.day7Gifts; ;

            for (int i = 0; i < 7; i++)
            {
                UnityEngine.Transform tf = this.gridTF.Find("xiaoban" + i);
                UnityEngine.Transform boxTF = tf.Find("box");
                UnityEngine.Transform iconTF = tf.Find("icon");
                UnityEngine.Transform xutr = tf.Find("shu");//数量
                UnityEngine.Transform ling = tf.Find("anniu/an_lingqu");
                UnityEngine.Transform weiling = tf.Find("anniu/an_weilingqu");
                UnityEngine.Transform yiling = tf.Find("anniu/an_yilingqu");

                if (awardConfigurations.Count > i)
                {
                    tf.gameObject.SetActive(true);
                    Day7GiftState state = gotstate[i];
                    string reward_part = awardConfigurations[i];


                    // The configured string is resolved to an IReward definition, then turned into
                    // a Reward with its type, id and count.
                    model.IReward _Irenwad = ProtoItemManager.getIItem<IReward>(reward_part);
                    Reward reward = Reward.InitByIreward(_Irenwad);

                    // Item rewards show their colour card frame; any other type shows the "bai"
                    // child instead.
                    if (reward.type == RewardType.RewardItem)
                        reward.GetShowColorCard(tf).gameObject.SetActive(true);
                    else
                        tf.Find("bai").gameObject.SetActive(true);


                    // Exactly one claim-state button matches each of the three states; a state
                    // outside them leaves all three hidden.
                    weiling.gameObject.SetActive(state == Day7GiftState.Day7GiftState_CanNotGet);
                    yiling.gameObject.SetActive(state == Day7GiftState.Day7GiftState_HasGet);
                    ling.gameObject.SetActive(state == Day7GiftState.Day7GiftState_CanGet);
        

                    // The box child is shown for box rewards, and the icon child for everything
                    // else.
                    boxTF.gameObject.SetActive(reward.type == RewardType.RewardBox);
                    iconTF.gameObject.SetActive(reward.type != RewardType.RewardBox);

                    // For a box, the icon is drawn into boxTF, and reward.id is cached on the slot
                    // so that Showboxdes can look the box up on click.
                    if (reward.type == RewardType.RewardBox)
                    {
                        //box
                        TopResoures.GetIconStr(reward, null, boxTF);
                        var uibinddatatype = UIDataCachedInt.Get(tf.gameObject);
                        uibinddatatype.intvalue = reward.id;
                        UIEventListener.Get(tf.gameObject, true).onClick = ButtonShowboxdesClick;
                    }
                    else if (reward.type == RewardType.RewardItem)
                    {
                        //卡
                        iconTF.GetComponent<UISprite>().spriteName = TopResoures.GetIconStr(reward, iconTF.GetComponent<UISprite>(), null);
                        // reward.id is cached for Showitemdes, which treats it as a chip item
                        // shortId.
                        var uibinddatatype = UIDataCachedInt.Get(tf.gameObject);
                        uibinddatatype.intvalue = reward.id;
                        UIEventListener.Get(tf.gameObject, true).onClick = ButtonShowitemdesClick;
                    }
                    else if (reward.type == RewardType.RewardDiamond || reward.type == RewardType.RewardEmpty)
                    {
                        //图标钻石.
                        iconTF.GetComponent<UISprite>().spriteName = TopResoures.GetBoxrewardIcon(reward, iconTF.GetComponent<UISprite>());
                    }

                   
                    // For example, num 50 displays "x50".
                    xutr.GetComponent<UILabel>().text = "x" + reward.num;
                    // The claim button stores the 1-based day: slot 0 stores 1 and slot 6 stores
                    // 7. ButtonReceiveClick sends that value.
                    var uibinddata = UIDataCachedInt.Get(ling.gameObject);
                    uibinddata.intvalue = i + 1;

                    UIEventListener.Get(ling.gameObject, true).onClick = ButtonReceiveClick;//领取按钮
                    
                }
                else
                {

                    tf.gameObject.SetActive(false);
                }
            }
            // Lays the grid out again after slots have been shown or hidden.
            this.gridTF.GetComponent<UIGrid>().Reposition();

            
        }

        void ButtonShowitemdesClick(GameObject go)
        {

           
            IconbutDesUtil.Showitemdes(go);


        }

        void ButtonShowboxdesClick(GameObject go)
        {


            IconbutDesUtil.Showboxdes(go);
           

        }


        /// <summary>
        /// Sends the stored day index with the player's guid. When ResponseCodeUtil accepts the
        /// reply, the panel closes through Close, so closeCallback runs. Otherwise the message it
        /// produced is shown and the panel stays open.
        /// </summary>
        void ButtonReceiveClick(GameObject go)
        {
            var uibinddata = UIDataCachedInt.Get(go);
            var day_index = uibinddata.intvalue;
            GTCPMessage.CreatMsg(new CSPickUpDay7Gifts
            {
                player_guid = UserManager.GetUserProfile().player_guid,
                day_index = day_index
            }, new SCPickUpDay7Gifts(), true, (scMsg) =>
            {
                String MessageTips = string.Empty;
                SCPickUpDay7Gifts _tips = (SCPickUpDay7Gifts)scMsg.GetSCProtoB();
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, _tips.code, out MessageTips))
                {
                    this.Close();
                }
                else
                {
                    Manager.ShowNewmessage(MessageTips);
                }



            }, null).SendMessage();

        }

        void ButtonCloseClick(GameObject go)
        {
            Close();
        }

        /// <summary>
        /// The callback runs before Hide, and it runs on every close path, including a successful
        /// claim.
        /// </summary>
        void Close()
        {
            if (closeCallback != null)
            {
                closeCallback();
            }

            Hide();
        }


    }

    //物品宝箱描述工具使用的
    public class IconbutDesUtil
    {
        /// <summary>
        /// Each map goes from a chip item's shortId to the id of the soldier unit, king or unit
        /// skin that the chip belongs to.
        /// </summary>
        static Dictionary<int, string> _chiptoSoldier;
        static Dictionary<int, string> _chiptoKing;
        static Dictionary<int, string> _chiptoSkin;
        /// <summary>
        /// Builds all three maps together, and only when _chiptoSoldier is null. Only units of type
        /// Bing that have a chipItem are mapped. Dictionary.Add throws if two entries share a chip
        /// shortId.
        /// </summary>
        static void _initAll()
        {
            if (_chiptoSoldier == null)
            {
                _chiptoSoldier = new System.Collections.Generic.Dictionary<int, string>();
                _chiptoKing = new System.Collections.Generic.Dictionary<int, string>();
                _chiptoSkin = new System.Collections.Generic.Dictionary<int, string>();
                var iUnits = ProtoItemManager.getGroup<List<IUnit>>("IUnits");
                for (int index = 0; index < iUnits.Count; index++)
                {
                    IUnit _unit = iUnits[index];
                    if (_unit.unitTypeEnum == IUnit.UnitType.Bing && string.IsNullOrEmpty(_unit.chipItem) == false)
                    {
                        IItem _item = ProtoItemManager.getIItem<IItem>(_unit.chipItem);
                        _chiptoSoldier.Add(_item.shortId, _unit.id);

                    }
                }

                List<IKing> _Iking = ProtoItemManager.getGroup<List<IKing>>("IKings");
                for (int i = 0; i < _Iking.Count; i++)
                {
                    IKing iking = _Iking[i];
                    if (string.IsNullOrEmpty(iking.chipItem) == false)
                    {
                        IItem _item = ProtoItemManager.getIItem<IItem>(iking.chipItem);
                        IconbutDesUtil._chiptoKing.Add(_item.shortId, iking.id);
                    }

                }

                var iUnitskin = ProtoItemManager.getGroup<List<IUnitSkin>>("IUnitSkins");
                for (int i = 0; i < iUnitskin.Count; i++)
                {
                    var unitskin = iUnitskin[i];
                    if (string.IsNullOrEmpty(unitskin.chipItem) == false)
                    {
                        IItem _item = ProtoItemManager.getIItem<IItem>(unitskin.chipItem);
                        IconbutDesUtil._chiptoSkin.Add(_item.shortId, unitskin.id);
                    }

                }

            }

        }
        /// <summary>
        /// Each of the three properties calls _initAll first, so the first read of any one of them
        /// builds all three maps.
        /// </summary>
        public static Dictionary<int, string> chiptoSoldier
        {
            get
            {
                _initAll();
                return _chiptoSoldier;
            }
        }
        public static Dictionary<int, string> chiptoKing
        {
            get
            {
                _initAll();
                return _chiptoKing;
            }
        }
        public static Dictionary<int, string> chipToSkin
        {
            get
            {
                _initAll();
                return _chiptoSkin;
            }
        }
        /// <summary>
        /// Nulls all three maps together, so the next property access rebuilds them from
        /// ProtoItemManager. When _chiptoKing is already null, nothing is changed.
        /// </summary>
        public static void ClearData()
        {
            if (IconbutDesUtil._chiptoKing != null)
            {
                IconbutDesUtil._chiptoKing = null;
                IconbutDesUtil._chiptoSoldier = null;
                IconbutDesUtil._chiptoSkin = null;

            }
        }
        //显示碎片描述--跳转到界面
        static internal void Showitemdes(GameObject go)
        {
            var cachedata = go.GetComponent<UIDataCachedInt>();
            if (cachedata == null)
            {
                Debug.LogError("cachedata == null");
                return;
            }

            var itemId = cachedata.intvalue;
            if (IconbutDesUtil.chiptoKing.ContainsKey(itemId) == true)
            {

                //kingid;
                var kingid = IconbutDesUtil.chiptoKing[itemId];
                UIKingPerview.Create(kingid, null).Show();

            }
            else if (IconbutDesUtil.chiptoSoldier.ContainsKey(itemId) == true)
            {
                //soldierid;
                var soldierid = IconbutDesUtil.chiptoSoldier[itemId];
                UISoldierPerview.Create(soldierid, null).Show();

            }
            else if (IconbutDesUtil.chipToSkin.ContainsKey(itemId) == true)
            {
                var skinid = IconbutDesUtil.chipToSkin[itemId];
                var skin = obneto.game.tcp.pro.ProtoItemManager.getIItem<model.IUnitSkin>(skinid);
                UIStore.UIStoreUnitskinPerview.Create(skin.shortId, true).Show();
            }
        }

        //显示宝箱的描述--跳转到界面
        static internal void Showboxdes(GameObject go)
        {
            var cachedata = go.GetComponent<UIDataCachedInt>();
            if (cachedata == null)
            {
                Debug.LogError("cachedata == null");
                return;
            }
            var cardId = cachedata.intvalue;//卡的Id
            var boxlist = ProtoItemManager.getIItem<IBoxList>(cardId);
            UIBuyStorebox.Create(boxlist, true).Show();
        }
    }
}
