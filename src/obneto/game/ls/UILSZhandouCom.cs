/*
 * Holds the battle HUD references and builds the end-of-battle result screen. StartRquest copies
 * every group's statistics from LSBattleManager into a CSBattleResult. Guide and training battles,
 * and runs with no user profile, build an SCBattleResult locally with FillHonor; other battles
 * send the request and wait for the server's reply. In both cases the result goes through Create,
 * SetResult and Show. ViewDidLoad then fills rank, score and the result animation, and DoAnim
 * shows rewards and reveals honor icons one at a time. The continue button runs a callback chain:
 * box step, ladder change window, then the statistics window.
 */
using PathologicalGames;
using System;
using System.Collections;
using System.Collections.Generic;
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;
using Lockstep;
using msgmodel;

#region LSZhandouCom
namespace obneto.game.ls
{
    /// <summary>
    /// Inspector-assigned references for the in-battle UI; it holds no logic, and other code reads
    /// and drives these fields.
    /// </summary>
    public class UILSZhandouCom : MonoBehaviour
    {
        public SpawnPool mapPool;
        public UISprite mapNodePrefab;
        public UISprite mapBoxPrefab;
        public GameObject mapBossPrefab;

        public UILSMessageCom[] messageComs;
        public Animation animDaojishi;
        public UILabel[] labelDaojishi;
        public Transform transFormationButton;
        public Transform transSkillButton;
        public TweenAlphaPro tweenBeikong;
        public Transform transCanxue;
        public Transform transDuwu;
        public UILabel labelBingzhongTishi;

        public GameObject goSkillQuxiao;
        public UISprite widgetSkillQuxiao;

        public GameObject[] goWifi;

        //积分面板
        public GameObject nodeScorePanel;
        public ScoreNode[] nodeScorePanelNode;

        public GameObject nodeLiveCount;
        public UILabel nodeLiveLabel;

        //团战积分面板 
        public GameObject nodeTeamPanel;
        public ScoreNode[] nodeTeamPanelNode;

        //点爆boss面板
        public GameObject nodeBossPanel;
        public ScoreNode[] nodeBossPanelNode;

        //提示
        public UIWidget tipWidget;
        public Transform tipGuowang;
        public Transform tipDuiyou;
        public UILSSkillIcon skillIcon;

        //地图
        public Transform map_node;
        public UITexture map_bg;

        //行话节点
        public GameObject hanhuaNode;
        public GameObject hanhuaNodeButton;
        public GameObject hanhuaButtonsNode;
        public GameObject[] hanhuaButtons;
        public UILabel[] hanhuaButtonsLabel;

        public HanhuaTipIcon hanhuaTipIcon;

        public UIGrid hanhuaTipTextGrid;
        public HanhuaTipText hanhuaTipText;

        public Animation peibingAnim;

        public UILSZhenxingInfo zhenxingInfo;

        public Transform biaoqing;
        //倒计时
        public UILabel topTime;
        public UIPanel center;

        public GameObject gongji;
        public ParticleFields gongjiParticle;
        public UITweener[] gongjiTweens;
        public GameObject gongjiTouch;
        public UIRocker rocker;

        public GameObject renkou;
        public GameObject renkouSubNode;
        public UISpriteMask renkouIcon;
        public TweenFillPro renkouTiao1;
        public TweenFillPro renkouTiao2;
        public TweenFillPro renkouTiao3;
        public ParticleFields renkouEffect;

        public GameObject bossGo;
        public UILabel bossBloodLabel;
        public UISlider bossBloodSlider;
        public UILabel bossTime;

        /// <summary>
        /// NonSerialized keeps this field out of Unity's serialized data, so it cannot be set in
        /// the Inspector and only holds a value once assigned at runtime.
        /// </summary>
        [NonSerialized]
        public Transform guideShouzhiTip;
    }
    /// <summary>
    /// Serializable so the messageComs array can be filled in the Inspector.
    /// </summary>
    [System.Serializable]
    public class UILSMessageCom
    {
        public UILabel left;
        public UILabel right;
        public UILabel text;
        public GameObject root;
        public Animation anim;
    }

    /// <summary>
    /// Serializable for the same reason; one row of a score panel, used by nodeScorePanelNode,
    /// nodeTeamPanelNode and nodeBossPanelNode.
    /// </summary>
    [System.Serializable]
    public class ScoreNode
    {
        public Transform root;
        public UILabel labelName;
        public UILabel labelScore;
        public UILabel labelNum;
        public UISprite spriteColor;
    }

	public class UILSZhandoujieshu : UICtrl<UILSZhandoujieshuInfo>
	{
		/// <summary>
		/// Builds a fixed sample result for uid 1, with a full-box reward of 1000 and five honors
		/// of count 1000 each, and opens the window with it without any battle data.
		/// </summary>
		public static void Test()
		{
			var result = new SCBattleResult();
			result.rewardType = RewardType.RewardFullBox;
			result.rewardCount = 1000;
			result.highScoreCode = SCBattleResult.HighScore.False;
			
			var uid = 1;
			var sBatInfo = new SCBattleResult.PlayerBatInfo();
			sBatInfo.uid = uid;
			result.sBatInfo.Add(sBatInfo);
			{
				sBatInfo.honorRewardData.Add(new SCBattleResult.HonorReward
				{
					shortId = ProtoItemManager.getIItem<IBattleHonor>("战斗荣誉-第一滴血").shortId,
					count = 1000,
				});
				sBatInfo.honorRewardData.Add(new SCBattleResult.HonorReward
				{
					shortId = ProtoItemManager.getIItem<IBattleHonor>("战斗荣誉-积分最高").shortId,
					count = 1000,
				});
				sBatInfo.honorRewardData.Add(new SCBattleResult.HonorReward
				{
					shortId = ProtoItemManager.getIItem<IBattleHonor>("战斗荣誉-杀小兵最多").shortId,
					count = 1000,
				});
				sBatInfo.honorRewardData.Add(new SCBattleResult.HonorReward
				{
					shortId = ProtoItemManager.getIItem<IBattleHonor>("战斗荣誉-杀玩家最多").shortId,
					count = 1000,
				});
				sBatInfo.honorRewardData.Add(new SCBattleResult.HonorReward
				{
					shortId = ProtoItemManager.getIItem<IBattleHonor>("战斗荣誉-吃豆最多").shortId,
					count = 1000,
				});
			}

			var window = Create();
			window.SetResult(result, uid);
			window.Show();
		}

		/// <summary>
		/// Adds honor entries for the group whose uid equals playerId; if no group matches, nothing
		/// is added. Each "most" honor uses a strict greater-than test against every other group,
		/// so ties keep the honor: with scores 50, 50 and 30, both 50-score groups get the
		/// top-score honor. A group alone in the list gets every "most" honor. The last three
		/// honors depend only on the group's own first-blood flag, wushaCount and chaoshenCount.
		/// </summary>
		public static void FillHonor(List<CSBattleResult.Group> groups, SCBattleResult.PlayerBatInfo result, int playerId)
		{
			CSBattleResult.Group myGroup = null;
			for (int i = 0; i < groups.Count; i++)
			{
				var g = groups[i];
				if (g.uid == playerId)
				{
					myGroup = g;
					break;
				}
			}
			if (myGroup == null)
			{
				return;
			}

			var scoreCurMax = true;
			var killCountMax = true;
			var killHeroCountMax = true;
			var beDamagedValueMax = true;
			var damageValueMax = true;
			var eatHunCountMax = true;
			for (int i = 0; i < groups.Count; i++)
			{
				var g = groups[i];
				if (g == myGroup)
					continue;
				if (scoreCurMax && g.scoreCur > myGroup.scoreCur)
					scoreCurMax = false;
				if (killCountMax && g.killCount > myGroup.killCount)
					killCountMax = false;
				if (killHeroCountMax && g.killHeroCount > myGroup.killHeroCount)
					killHeroCountMax = false;
				if (beDamagedValueMax && g.beDamagedValue > myGroup.beDamagedValue)
					beDamagedValueMax = false;
				if (damageValueMax && g.damageValue > myGroup.damageValue)
					damageValueMax = false;
				if (eatHunCountMax && g.eatHunCount > myGroup.eatHunCount)
					eatHunCountMax = false;
			}

			if (scoreCurMax)
				AddHonor(result, "战斗荣誉-积分最高");
			if (killCountMax)
				AddHonor(result, "战斗荣誉-杀玩家最多");
			if (killHeroCountMax)
				AddHonor(result, "战斗荣誉-杀小兵最多");
			if (beDamagedValueMax)
				AddHonor(result, "战斗荣誉-承受伤害最多");
			if (damageValueMax)
				AddHonor(result, "战斗荣誉-造成伤害最多");
			if (eatHunCountMax)
				AddHonor(result, "战斗荣誉-吃豆最多");

			if (myGroup.isFirstBlood == CSBattleResult.Group.FirstBlood.True)
				AddHonor(result, "战斗荣誉-第一滴血");
			if (myGroup.wushaCount > 0)
				AddHonor(result, "战斗荣誉-拿过五杀");
			if (myGroup.chaoshenCount > 0)
				AddHonor(result, "战斗荣誉-拿过超神");
		}

		/// <summary>
		/// Looks up the honor by its string id and appends it with count 0. An id with no matching
		/// item is skipped silently.
		/// </summary>
		private static void AddHonor(SCBattleResult.PlayerBatInfo result, string id)
		{
			var iHonor = ProtoItemManager.getIItem<IBattleHonor>(id);
			if (iHonor != null)
			{
				result.honorRewardData.Add(new SCBattleResult.HonorReward
				{
					shortId = iHonor.shortId,
					count = 0,
				});
			}
		}

		public static void StartRquest()
		{
			var bm = LSBattleManager.instance;
			// The copy fixes the order used for each group's index field. On the local path,
			// ViewDidLoad turns a group's position in this order into its displayed rank, so
			// position 0 shows as rank 1.
			var groupCtrls = new List<GroupCtrl>(bm.groupCtrlsSorts);
			var player = bm.groupCtrlInCtrl;
			var type = LSBattleManager.curType;
			var userProfile = UserManager.GetUserProfile();

			var request = new CSBattleResult();
			var groups = request.groups;
			for (int i = 0; i < groupCtrls.Count; i++)
			{
				var g = groupCtrls[i];
				var groupCS = new CSBattleResult.Group
				{
					uid = g.uid,
					index = i,
					scoreCur = g.scoreCur,
					scoreMax = g.scoreMax,
					beKillCount = g.beKillCount,
					killCount = g.killCount,
					name = g.name,
					killHeroCount = g.killHeroCount,
					wushaCount = g.wushaCount,
					chaoshenCount = g.chaoshenCount,
					damageValue = g.damageValue,
					beDamagedValue = g.beDamagedValue,
					eatHunCount = g.eatHunCount,
					isFirstBlood = g.isFirstBlood ? CSBattleResult.Group.FirstBlood.True : CSBattleResult.Group.FirstBlood.False,
					damageBossValue = g.damageBossValueInt,
				};
				// teamIndex is set only for groups that belong to a team; other groups keep the
				// default.
				if (g.team != null)
				{
					groupCS.teamIndex = g.team.num;
				}
				groups.Add(groupCS);
			}

			//引导关卡战斗直接跳过服务器交互
			if (LSBattleManager.curType == LSBattleType.Guide || LSBattleManager.curType == LSBattleType.Train || userProfile == null)
			{
				Pools.SpawnMusic(BattleLSScene.music_gameover, false);

				var result2 = new SCBattleResult();
				result2.groups.AddRange(groups);
				if (LSBattleManager.curType == LSBattleType.Guide)
				{
					result2.highScoreCode = SCBattleResult.HighScore.True;
					result2.rewardType = RewardType.RewardBox;
					var iBox = ProtoItemManager.getIItem<obneto.game.model.IBox>("新手引导_宝箱");
					var iItem = ProtoItemManager.getIItem<obneto.game.model.IItem>(iBox.openItem);
					result2.rewardShortId = iBox.shortId;
					result2.batExtraRewardGoldCount = 100;
				}
				else
				{
					result2.rewardType = RewardType.RewardEmpty;
				}

				for (int i = 0; i < groups.Count; i++)
				{
					var g = groups[i];
					var sBatInfo = new SCBattleResult.PlayerBatInfo();
					sBatInfo.uid = g.uid;
					FillHonor(groups, sBatInfo, sBatInfo.uid);
					result2.sBatInfo.Add(sBatInfo);
				}

				var window = Create();
				// The local player's uid selects that player's rank and honors from the result.
				window.SetResult(result2, LSBattleManager.instance.groupCtrlInCtrl.uid);
				window.Show();
			}
			else
			{
				// Local and LocalGuide battles are tagged Local and carry no roomId; every other
				// type sends the current room's id.
				if (type == LSBattleType.Local || type == LSBattleType.LocalGuide)
				{
					request.networkType = NetworkType.Local;
				}
				else
				{
					request.roomId = LSBattleManager.curParam.roomId;
					request.networkType = NetworkType.Online;
				}
				if (userProfile != null)
				{
					request.player_guid = userProfile.player_guid;
				}
				request.scene_id = LSBattleManager.iScene.shortId;
				request.uid = LSBattleManager.curParam.ctrlUid;

				// The hash is taken once the groups list is complete and before unitAdds is
				// attached. The same value is later passed to PushDebugData together with the
				// reply.
				var hash = request.GetGroupsHashCode();
				request.hash = hash;
				Debugger.Log("battle hash: " + request.hash);
				
				// Unit counts go into the request. For analytics, one event is sent per unit, so a
				// unit type with count 3 sends three identical events. Captain counts only produce
				// events and are not added to the request.
				request.unitAdds = new CSBattleResult.UnitAddArray();
				if (player.countBing != null)
				{
					foreach (var kpv in player.countBing)
					{
						request.unitAdds.array.Add(new CSBattleResult.UnitAdd
						{
							shortId = kpv.Key.shortId,
							count = kpv.Value,
						});
						for (int i = 0; i < kpv.Value; i++)
						{
							TDGA.SendEvent("兵种统计", kpv.Key.id);
						}
					}
				}
				if (player.countCaptain != null)
				{
					foreach (var kpv in player.countCaptain)
					{
						for (int i = 0; i < kpv.Value; i++)
						{
							TDGA.SendEvent("队长统计", kpv.Key.id);
						}
					}
				}
				LSMessage.Send(request, delegate (SCBattleResult result)
				{
					// A null reply makes the player leave the battle without seeing a result.
					// PushDebugData runs after the window is shown, and any exception it throws is
					// caught and logged so it cannot break the callback.
					if (result != null)
					{
						Pools.SpawnMusic(BattleLSScene.music_gameover, false);

						var window = Create();
						window.SetResult(result, LSBattleManager.instance.groupCtrlInCtrl.uid);
						window.Show();

						try
						{
							BattleCheck.PushDebugData(request, result, hash, player);
						}
						catch (Exception e)
						{
							Debugger.Log("BattleCheck.PushDebugData error. e = " + e);
						}
					}
					else
					{
						LSBattleManager.Leave(false);
					}
				}, true);
			}
		}

		public static UILSZhandoujieshu Create()
		{
			return UICtrl.Create<UILSZhandoujieshu>(BattleLSScene.ui_zhandoujieshu);
		}

		/// <summary>
		/// Must be called before the view loads, because ViewDidLoad and DoAnim read both values
		/// and dereference _result.
		/// </summary>
		public void SetResult(SCBattleResult result, int uid)
		{
			_result = result;
            _groupCtrlInCtrlUid = uid;
		}

		private SCBattleResult _result = null;
		private int _groupCtrlInCtrlUid;
		/// <summary>
		/// Stored by ViewDidLoad so that DoAnim can choose its wait time.
		/// </summary>
		private int _shengduan;
		/// <summary>
		/// Set by ShowNext so its chain of follow-up windows runs only once.
		/// </summary>
		private bool _hasShow = false;

		public override void ViewDidLoad()
		{
			_info.anim.Play();
			_info.transUnit.gameObject.SetActive(false);
			
			// -1 means the uid was not found; otherwise index is the 1-based position in groups.
			// In team mode a found group uses teamIndex + 1 instead, so teamIndex 0 shows as rank
			// 1.
			int index = -1;
			CSBattleResult.Group group = null;

			int uid = _groupCtrlInCtrlUid;

			var groups = _result.groups != null ? _result.groups : new List<CSBattleResult.Group>();
			for (int i = 0; i < groups.Count; i++)
			{
				if (groups[i].uid == uid)
				{
					index = i + 1;
					group = _result.groups[i];
					break;
				}
			}

			//团战
			if (LSBattleManager.fightType == CSReqFight.Type.TeamMode && group != null)
			{
				index = group.teamIndex + 1;
			}

			var strIndex = LSData.Local("第   {0}   名", index);
			for (int i = 0; i < _info.labelMingci.Length; i++)
			{
				_info.labelMingci[i].text = strIndex;
			}

			// When the uid is not found, the score labels show a dash. Each label is optional and
			// is written only when assigned.
			if (index == -1)
			{
				//断线玩家
				if (_info.labelFenshu)
				{
					_info.labelFenshu.text = "-";
				}
				if (_info.labelZuigao)
				{
					_info.labelZuigao.text = "-";
				}
			}
			else
			{
				if (_info.labelFenshu)
				{
					_info.labelFenshu.text = LSData.ToStringFast(group.scoreCur);
				}
				if (_info.labelZuigao)
				{
					_info.labelZuigao.text = LSData.ToStringFast(group.scoreMax);
				}
			}
			if (_result.highScoreCode == SCBattleResult.HighScore.True)
			{
				_info.goXingao.SetActive(true);
			}
			else
			{
				_info.goXingao.SetActive(false);
			}

			UIEventListener.Get(_info.buttonJixu, true).onClick = ShowNext;
			UIEventListener.Get(_info.buttonXuanyao, true).onClick = delegate (GameObject go) {
				var window = UIShareZhandoujieshu.Create();
				window.curLadder = ProtoItemManager.getIItem<ILadder>(_result.curLadderShortId);
				window.SetResult(_result, UILSZhanliyilanNinde.GetShengduan(_result));
				window.iScene = LSBattleManager.iScene;
				window.Capture();
			};

			// Guide battles always play the win clip. Otherwise a positive value plays the win
			// clip and shows the promotion label, a negative value plays the defeat clip and shows
			// the demotion label, and zero plays the draw clip. Both labels are hidden first, so
			// at most one is visible.
			var shengduan = UILSZhanliyilanNinde.GetShengduan(_result);
			_info.anim.playAutomatically = false;
			_info.labelDuanweitisheng.SetActive(false);
			_info.labelDuanweixiajiang.SetActive(false);
			if (LSBattleManager.curType == LSBattleType.Guide)
			{
				_info.anim.Play("an_zhandoujieshu_shengli");
			}
			else if (shengduan > 0)
			{
				_info.anim.Play("an_zhandoujieshu_shengli");
				_info.labelDuanweitisheng.SetActive(true);
			}
			else if (shengduan < 0)
			{
				_info.anim.Play("an_zhandoujieshu_shibai");
				_info.labelDuanweixiajiang.SetActive(true);
			}
			else
			{
				_info.anim.Play("an_zhandoujieshu_pingju");
			}

			this._shengduan = shengduan;
			StartCoroutine(DoAnim());
		}

		/// <summary>
		/// Accepts any LSJiangli; both SCBattleResult and SCSurvivalModeBatResult are passed here.
		/// All four reward widgets are hidden first, then re-enabled by reward type. A box shows
		/// only when its item exists and its color is a valid index into baoxiangList, and then
		/// only that entry stays active. Extra gold above zero shows its amount; zero or less shows
		/// jinbiMax instead.
		/// </summary>
		public static void ShowReward(LSJiangli result, UILSZhandoujieshuJiangliInfo info, MonoBehaviour root)
		{
            info.jinbi.gameObject.SetActive(false);
            info.jinbiMax.SetActive(false);
            info.baoxiangMax.SetActive(false);
            info.baoxiang.gameObject.SetActive(false);

			switch (result.rewardType)
			{
				case RewardType.RewardBox:
					var iBox = ProtoItemManager.getIItem<IBox>(result.rewardShortId);
					if (iBox != null && iBox.color >= 0 && iBox.color < info.baoxiangList.Length)
					{
                        info.baoxiang.gameObject.SetActive(true);
                        for (int i = 0; i < info.baoxiangList.Length; i++)
						{
							info.baoxiangList[i].SetActive(false);
						}
						info.baoxiangList[iBox.color].SetActive(true);
					}
					break;
				case RewardType.RewardFullBox:
				case RewardType.RewardFullGold:
					info.baoxiangMax.SetActive(true);
					break;
			}
			if (result.batExtraRewardGoldCount > 0)
			{
				info.jinbi.gameObject.SetActive(true);
				info.jinbiText.text = LSData.ToStringFast(result.batExtraRewardGoldCount);
			}
            else
            {
                info.jinbiMax.SetActive(true);
            }
        }

		/// <summary>
		/// Coroutine started from ViewDidLoad. Only honors whose item exists get an icon. The
		/// list's first entry reuses the transUnit template, and each later entry is instantiated
		/// under the same parent; all start hidden. After the result animation delay (3.6666667
		/// seconds for a nonzero value, 4.1666665 for zero), icons are revealed one per
		/// animTimeHonorIcon interval, each with a sound.
		/// </summary>
		private IEnumerator DoAnim()
		{
			ShowReward(_result, _info.jiangliInfo, this);

			//荣誉
			List<SCBattleResult.HonorReward> myrewards = null;
			for (int i = 0; i < _result.sBatInfo.Count; i++)
			{
				if (_result.sBatInfo[i].uid == _groupCtrlInCtrlUid)
				{
					myrewards = _result.sBatInfo[i].honorRewardData;
					break;
				}
			}

			_info.gridChengjiu.gameObject.SetActive(true);
			var count = myrewards != null ? myrewards.Count : 0;
			var rewards = new List<SCBattleResult.HonorReward>(count);
			for (int i = 0; i < count; i++)
			{
				var reward = myrewards[i];
				var iHonor = ProtoItemManager.getIItem<IBattleHonor>(reward.shortId);
				if (iHonor != null)
				{
					rewards.Add(reward);
					var unit = i == 0 ? _info.transUnit : Pools.InstantiateUI(_info.transUnit, _info.transUnit.parent);
					unit.gameObject.SetActive(false);
					var play = unit.Find("icon");
					play.GetComponent<UISprite>().spriteName = iHonor.icon;
					// Pressing the icon shows the honor's localized description in the tip;
					// releasing hides it again.
					UIEventListener.Get(play.gameObject, true).onPress
						= delegate (GameObject go, bool isPress)
						{
							ShowTip(isPress, _info.tipWidget, LSData.Local(iHonor.description)
							, play.transform
							, _info.tipText);
						};
				}
			}
			_info.gridChengjiu.Reposition();

			var animTimeWait = _shengduan < 0 ? 3.6666667f
				: (_shengduan > 0 ? 3.6666667f : 4.1666665f);
			yield return new WaitForSeconds(animTimeWait);

			var labeTime = _info.animTimeLabel;
			var wait = new WaitForSeconds(_info.animTimeHonorIcon);
			for (int i = 0; i < rewards.Count; i++)
			{
				// Icons are revealed by child position under the shared parent, so this relies on
				// the parent holding them in the order they were added.
				_info.transUnit.parent.GetChild(i).gameObject.SetActive(true);
				Pools.SpawnSound(BattleLSScene.sound_zd_rongyu, false);

				yield return wait;
			}
		}

		private void ShowNext(GameObject go)
		{
			// ShowBaoxiangdonghua calls its callback at once, so the ladder window is created
			// before this window hides. The flag stops repeated clicks from opening the follow-up
			// windows twice.
			if (!_hasShow)
			{
				ShowBaoxiangdonghua(_result, delegate (LSJiangli a)
				{
					ShowDuanweishengji(_result, delegate ()
					{
						ShowZhanliyilan();
					});
				});

				Hide();

				_hasShow = true;
			}
		}

		/// <summary>
		/// Calls nextAction immediately with the same reward and always returns false.
		/// </summary>
		public static bool ShowBaoxiangdonghua(LSJiangli jiangli, Action<LSJiangli> nextAction)
		{
			nextAction(jiangli);
			return false;
		}

		/// <summary>
		/// Either lookup may leave its ladder unset when the id has no matching item; both values
		/// are passed to Create unchanged. If Create returns null, nextAction runs at once;
		/// otherwise it runs when the window's hide animation finishes.
		/// </summary>
		public static void ShowDuanweishengji(LSJiangli jiangli, Action nextAction)
		{
			Debugger.Log(string.Format("star: {0} => {1}, ladder: {2} => {3}",
				jiangli.lastStar, jiangli.curStar, jiangli.lastLadderShortId, jiangli.curLadderShortId));

			ILadder lastLadder;
			ProtoItemManager.TryGetIItem(jiangli.lastLadderShortId, out lastLadder);
			ILadder ladder;
			ProtoItemManager.TryGetIItem(jiangli.curLadderShortId, out ladder);
			var window = UILSDuanweishengji.Create(jiangli.lastStar, jiangli.curStar, lastLadder, ladder);
			if (window != null)
			{
				window.onAnimHideFinish = nextAction;
				window.Show();
			}
			else
			{
				nextAction();
			}
		}

		/// <summary>
		/// Team mode opens the team statistics window. Otherwise a boss scene uses CreateBoss and
		/// any other scene uses the regular window.
		/// </summary>
		void ShowZhanliyilan()
		{
			if (LSBattleManager.fightType == CSReqFight.Type.TeamMode)
			{
				var window = UILSZhanliyilanTuanzhan.Create();
				window.result = _result;
				window.Show();
			}
			else
			{
				UILSZhanliyilanNinde window;
				if (LSBattleManager.isBossScene)
				{
					window = UILSZhanliyilanNinde.CreateBoss();
				}
				else
				{
					window = UILSZhanliyilanNinde.Create();
				}
				window.result = _result;
				window.Show();
			}
		}

        /// <summary>
        /// Places tipWidget above transPos, working in the coordinate space of the tip's parent.
        /// Horizontally the tip is clamped to keep a 20-unit margin: with width 200 and
        /// screenWidthHalf 640, an icon at x 600 would reach 700, so x becomes 640 - 20 - 100 =
        /// 520. Vertically it is raised by the widget height plus 20.
        /// </summary>
        public static void ShowTip(bool isPress, UIWidget tipWidget, string description, Transform transPos, UILabel tipText)
        {
            tipWidget.gameObject.SetActive(isPress);
            if (isPress)
            {
                tipText.text = description;
                var width = tipWidget.width / 2;
                var v3 = transPos.TransformPoint(Vector3.zero);
                //tipWidget 的父节点
                v3 = tipWidget.transform.parent.InverseTransformPoint(v3);
                if (v3.x - width < -UI.screenWidthHalf)
                {
                    v3.x = -UI.screenWidthHalf + 20 + width;
                }
                if (v3.x + width > UI.screenWidthHalf)
                {
                    v3.x = UI.screenWidthHalf - 20 - width;
                }

                //退回 Label 之后 Icon 会贴到 Label 上面，故额外加 20
                v3.y += tipWidget.height + 20;

                tipWidget.transform.localPosition = v3;
            }
        }
    }
}

#endregion
