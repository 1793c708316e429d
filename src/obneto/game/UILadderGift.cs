/*
 * Shows a timed gift pack for the player's current ladder gift. Create looks up the gift record
 * and up to three reward records from the profile's ladder gift id. ViewDidLoad builds one grid
 * cell per reward, then the price button and the countdown label. Update refreshes the countdown
 * about once per second and hides the panel when server time reaches the profile's deadline. The
 * profile and gift data are captured in Create, so Create must run before ViewDidLoad reads them.
 */
using UnityEngine;


namespace obneto.game
{
	public class UILadderGift : UICtrl
	{
		private Transform ban;

		private obneto.game.model.ILadderGift data;

		private UIGrid grid;

		private UILabel topLeft;

		private UILabel timeLabel;

		/// <summary>
		/// Filled in Create from the gift's reward1, reward2 and reward3 fields in that order,
		/// skipping empty ids. It holds zero to three entries and sets how many grid cells are
		/// shown.
		/// </summary>
		private System.Collections.Generic.List<obneto.game.model.IReward> listRewards;

		/// <summary>
		/// Last realtimeSinceStartup at which the countdown ran; Update compares against it so the
		/// refresh runs about once per second.
		/// </summary>
		private float timer;

		private msgmodel.UserProfile user;

		public static UILadderGift Create()
		{
			UILadderGift uILadderGift = UICtrl.Create<UILadderGift>(MainUI.ui_fightmode_ladderGift);
			uILadderGift.user = UserManager.GetUserProfile();
			uILadderGift.touchSideRemoveSelf = true;
			obneto.game.model.ILadderGift iLadderGift = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.ILadderGift>(uILadderGift.user.ladderGift_id);
			uILadderGift.data = iLadderGift;
			// Seeding with the current time makes the first Update refresh wait about a second;
			// ViewDidLoad fills the label right away instead.
			uILadderGift.timer = Time.realtimeSinceStartup;
			uILadderGift.listRewards = new System.Collections.Generic.List<obneto.game.model.IReward>();
			uILadderGift.doAndroidKeyEscape = delegate
			{
				uILadderGift.ButtonCloseClick(null);
			};
			if (!string.IsNullOrEmpty(iLadderGift.reward1))
			{
				uILadderGift.listRewards.Add(obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.IReward>(iLadderGift.reward1));
			}
			if (!string.IsNullOrEmpty(iLadderGift.reward2))
			{
				uILadderGift.listRewards.Add(obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.IReward>(iLadderGift.reward2));
			}
			if (!string.IsNullOrEmpty(iLadderGift.reward3))
			{
				uILadderGift.listRewards.Add(obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.IReward>(iLadderGift.reward3));
			}
			return uILadderGift;
		}

		public override void ViewDidLoad()
		{
			this.ban = base.Find("anim/ban");
			this.ban.Find("biaoti").GetComponent<UILabel>().text = obneto.game.tcp.pro.LanguageUtil.GetText(this.data.name);
			this.grid = this.ban.Find("Grid").GetComponent<UIGrid>();
			this.topLeft = this.ban.Find("di_5bei/5bei_txt").GetComponent<UILabel>();
			this.topLeft.text = obneto.game.tcp.pro.LanguageUtil.GetFormatText("{0}倍", new string[]
			{
				this.data.valueRate + string.Empty
			});
			// The template cell already in the grid is reused for the first reward and cloned
			// under the grid for each further one; with no rewards it is left as it is.
			Transform template = this.grid.transform.Find("xiaoban");
			System.Collections.Generic.List<Transform> list = new System.Collections.Generic.List<Transform>();
			for (int i = 0; i < this.listRewards.Count; i++)
			{
				Transform itemTf = null;
				if (i == 0)
				{
					itemTf = template;
				}
				else
				{
					itemTf = Pools.InstantiateUI(template, this.grid.transform);
				}
				obneto.game.model.IReward reward = this.listRewards[i];
				msgmodel.Reward rewardMsg = new msgmodel.Reward
				{
					type = (msgmodel.RewardType)reward.rewardType
				};
				Transform icon = itemTf.Find("icon");
				Transform box = itemTf.Find("box");
				Transform whiteFrame = itemTf.Find("bai");
				Transform blueFrame = itemTf.Find("lan");
				Transform purpleFrame = itemTf.Find("zi");
				Transform orangeFrame = itemTf.Find("cheng");
				// All four frames are switched off first, so each cell, reused or cloned, shows
				// only the frame chosen below.
				whiteFrame.gameObject.SetActive(false);
				blueFrame.gameObject.SetActive(false);
				purpleFrame.gameObject.SetActive(false);
				orangeFrame.gameObject.SetActive(false);
				// Types 0 to 3 draw a sprite icon and type 4 shows the box object instead; any
				// other type shows neither.
				icon.gameObject.SetActive(reward.rewardType == 0 || reward.rewardType == 1 || reward.rewardType == 2 || reward.rewardType == 3);
				box.gameObject.SetActive(reward.rewardType == 4);
				if (reward.rewardType == 3)
				{
					// For type 3 the frame comes from the item record through GetColorCardTF, and
					// its shortId is cached on the cell for the item description click handler.
					rewardMsg.id = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.IItem>(reward.rewardItem).shortId;
					icon.GetComponent<UISprite>().spriteName = TopResoures.GetIconStr(rewardMsg, icon.GetComponent<UISprite>(), null);
					obneto.game.model.IItem iItem = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.IItem>(reward.rewardItem);
					iItem.GetColorCardTF(itemTf).gameObject.SetActive(true);
					UIDataCachedInt.Get(itemTf.gameObject).intvalue = iItem.shortId;
					UIEventListener.Get(itemTf.gameObject, true).onClick = new UIEventListener.VoidDelegate(this.ButItemdesShow);
				}
				else if (reward.rewardType == 1 || reward.rewardType == 0)
				{
					icon.GetComponent<UISprite>().spriteName = TopResoures.GetBoxrewardIcon(rewardMsg, null);
					whiteFrame.gameObject.SetActive(true);
				}
				else if (reward.rewardType == 4)
				{
					obneto.game.model.IBoxList boxList = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.IBoxList>(reward.rewardItem);
					// The box shortId goes into the reward message used to draw the box and into
					// the cell's cached int, which the box description handler reads on click.
					rewardMsg.id = (int)((ulong)boxList.shortId);
					TopResoures.GetIconStr(rewardMsg, null, box);
					whiteFrame.gameObject.SetActive(true);
					UIDataCachedInt.Get(itemTf.gameObject).intvalue = boxList.shortId;
					UIEventListener.Get(itemTf.gameObject, true).onClick = new UIEventListener.VoidDelegate(this.ButBoxdesShow);
				}
				itemTf.Find("shu").GetComponent<UILabel>().text = "x" + reward.rewardNum;
			}
			// Reposition runs after every clone exists, so the grid lays out the final number of
			// cells.
			this.grid.Reposition();
			this.UpdateTimeLabel();
			obneto.game.model.ICharge iCharge = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.ICharge>(this.data.charge);
			string text = obneto.game.tcp.pro.LanguageUtil.GetText(iCharge.button);
			// A non-empty price string from the SDK replaces the charge record's localized button
			// text.
			if (!string.IsNullOrEmpty(G6SDKManage.GetCurrencyS(iCharge.productIdentifier)))
			{
				text = G6SDKManage.GetCurrencyS(iCharge.productIdentifier);
			}
			this.ban.Find("anniu_goumai/shuliang_ziyuan").GetComponent<UILabel>().text = text;
			// The charge id is stored on the button object, and ButtonBuyClick reads it back from
			// the object that was clicked.
			UIDataCachedStr.Get(this.ban.Find("anniu_goumai").gameObject).cacheS = iCharge.id;
			UIEventListener.Get(this.ban.Find("anniu_goumai").gameObject, true).onClick = new UIEventListener.VoidDelegate(this.ButtonBuyClick);
			UIEventListener.Get(this.ban.Find("an_quxiao").gameObject, true).onClick = new UIEventListener.VoidDelegate(this.ButtonCloseClick);
		}

		private void ButBoxdesShow(GameObject go)
		{
			IconbutDesUtil.Showboxdes(go);
		}

		private void ButItemdesShow(GameObject go)
		{
			IconbutDesUtil.Showitemdes(go);
		}

		private void UpdateTimeLabel()
		{
			if (this.timeLabel == null)
			{
				this.timeLabel = this.ban.Find("biaoti_shuoming").GetComponent<UILabel>();
			}
			int currentServerTimeSecond = TimeUtil.GetCurrentServerTimeSecond();
			// Seconds left until the profile deadline. For example, 5000 gives 1 hour (5000 /
			// 3600) and 23 minutes (5000 / 60 = 83, 83 % 60 = 23). Zero or less shows dashes in
			// both slots.
			int remaining = this.user.ladderGift_activetime - currentServerTimeSecond;
			if (remaining > 0)
			{
				int hours = remaining / 3600;
				int minutes = remaining / 60 % 60;
				int seconds = remaining % 60;
				this.timeLabel.text = obneto.game.tcp.pro.LanguageUtil.GetFormatText("活动剩余时间：{0}小时{1}分", new string[]
				{
					hours + string.Empty,
					minutes + string.Empty
				});
			}
			else
			{
				this.timeLabel.text = obneto.game.tcp.pro.LanguageUtil.GetFormatText("活动剩余时间：{0}小时{1}分", new string[]
				{
					"-",
					"-"
				});
			}
		}

		private void ButtonBuyClick(GameObject go)
		{
			string cacheS = UIDataCachedStr.Get(go).cacheS;
			obneto.game.model.ICharge iCharge = obneto.game.tcp.pro.ProtoItemManager.getIItem<obneto.game.model.ICharge>(cacheS);
			G6SDKManage.PayLJ(iCharge, null);
		}

		private void Update()
		{
			// realtimeSinceStartup ignores Time.timeScale, so the countdown keeps ticking even
			// when game time is slowed or paused.
			if (Time.realtimeSinceStartup - this.timer > 1f)
			{
				this.timer = Time.realtimeSinceStartup;
				// Once the deadline is reached the panel hides, and the label is still refreshed
				// after that, showing dashes.
				if (TimeUtil.GetCurrentServerTimeSecond() >= this.user.ladderGift_activetime)
				{
					this.ButtonCloseClick(null);
				}
				this.UpdateTimeLabel();
			}
		}

		private void ButtonCloseClick(GameObject go)
		{
			this.Hide();
		}
	}
}
