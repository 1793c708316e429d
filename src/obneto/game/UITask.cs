/*
 * Fills the achievements screen, two tabbed pages of task rows, from the user's daily task and
 * task lists plus their table entries. Rows are cloned once per task uid and reused. Each row
 * shows its reward and one of three states: claim, go or claimed. Claiming sends the request that
 * matches the task's kind and, on success, marks the task claimed locally. It then redraws the
 * current page and recomputes the tab and bottom red points.
 */
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace obneto.game
{
    /// <summary>
    /// 成就界面(底部"成就")：每日任务与成就两页。完成的领奖励(CSReceiveDailyTaskReward / CSReceiveTaskReward)，
    /// 没完成的可前往(JumpManager)；页签有可领的时候有红点。
    /// </summary>
    public class UITask : MainView
    {
        /// <summary>
        /// The page constants also index toptags, in the order MVFinishInit adds the two tabs.
        /// </summary>
        public const int Type_Daily = 0;
        public const int Type_Task = 1;

        private UITag uiToptag;
        private List<GameObject> toptags = new List<GameObject>();
        /// <summary>
        /// Rows of both pages share this dictionary keyed by task uid, so daily and achievement
        /// uids must not collide.
        /// </summary>
        private Dictionary<ulong, Transform> items = new Dictionary<ulong, Transform>();

        public override void MVFinishInit()
        {
            base.MVFinishInit();
            toptags.Add(Find("center/anim_center/toptag/anniu_meiri").gameObject);
            toptags.Add(Find("center/anim_center/toptag/anniu_chengjiu").gameObject);
            // Type_Daily and UpdateCenter are passed to the tag; DoMVShow runs the same
            // UpdateCenter with the tag's selectIndex.
            uiToptag = UITag.CreatTag(toptags, new Color32(210, 210, 210, 155), new Color32(84, 20, 28, 255), new Color32(255, 255, 255, 60), new Color32(254, 207, 28, 255), null, null, Type_Daily, UpdateCenter);
            GetGrid(Type_Daily).transform.Find("item").gameObject.SetActive(false);
            GetGrid(Type_Task).transform.Find("item").gameObject.SetActive(false);
        }

        public override void DoMVShow()
        {
            base.DoMVShow();
            UpdateCenter(uiToptag.selectIndex);
        }

        /// <summary>
        /// 页签的红点：type 为 Type_Daily 或 Type_Task
        /// </summary>
        public void UpdateRedpoint(int type, bool isShow)
        {
            // type indexes toptags, so only 0 and 1 are valid.
            toptags[type].transform.Find("tishi").gameObject.SetActive(isShow);
        }

        UIGrid GetGrid(int type)
        {
            // Any type other than Type_Daily maps to the achievement page.
            string page = type == Type_Daily ? "meiri" : "chengjiu";
            return Find("center/anim_center/" + page + "/scrollview/scrollview/grid").GetComponent<UIGrid>();
        }

        void UpdateCenter(int type)
        {
            user = UserManager.GetUserProfile();
            Find("center/anim_center/meiri").gameObject.SetActive(type == Type_Daily);
            Find("center/anim_center/chengjiu").gameObject.SetActive(type == Type_Task);
            UIGrid grid = GetGrid(type);
            // Every cached row of both pages is hidden first, so rows of tasks no longer in the
            // lists stay hidden; the loops below show only the current ones.
            foreach (Transform cached in items.Values) cached.gameObject.SetActive(false);
            if (type == Type_Daily)
            {
                for (int i = 0; i < user.dailytasks.Count; i++)
                {
                    DailyTaskData task = user.dailytasks[i];
                    IDailyTask itask = ProtoItemManager.getIItem<IDailyTask>(task.itemId);
                    Transform item = UpdateItem(grid, task.uid, itask, itask.name, itask.description, itask.jumpType, task.GetStat());
                    // Progress is the value over the first target, or over 0 when there is no
                    // target: a value of 3 with targets [5] shows "3/5".
                    item.Find("jindu").GetComponent<UILabel>().text = string.Format("{0}/{1}", task.value, itask.taskTargetValue1.Count > 0 ? itask.taskTargetValue1[0] : 0);
                }
            }
            else
            {
                for (int i = 0; i < user.tasks.Count; i++)
                {
                    Task task = user.tasks[i];
                    ITask itask = ProtoItemManager.getIItem<ITask>(task.itemId);
                    Transform item = UpdateItem(grid, task.uid, itask, itask.name, itask.description, itask.jumpType, task.stat);
                    // Stars follow the table level: level 2 shows star1 and star2, 3 or more shows
                    // all three, and 0 shows none.
                    for (int j = 1; j <= 3; j++)
                    {
                        item.Find("star/star" + j).gameObject.SetActive(j <= itask.level);
                    }
                }
            }
            grid.Reposition();
        }

        Transform UpdateItem(UIGrid grid, ulong uid, ITaskOrIDaily itask, string name, string description, string jumpType, Task.TaskStat stat)
        {
            Transform item;
            if (!items.TryGetValue(uid, out item))
            {
                item = Pools.InstantiateUI(grid.transform.Find("item"), grid.transform);
                items.Add(uid, item);
            }
            item.gameObject.SetActive(true);
            item.Find("icon").GetComponent<UISprite>().spriteName = itask.GetIcon();
            item.Find("name").GetComponent<UILabel>().text = LanguageUtil.GetText(name);
            // The description text is formatted with the target values as strings.
            item.Find("des").GetComponent<UILabel>().text = LanguageUtil.GetFormatText(description, itask.GetTaskTargetValue1().ConvertAll(v => v.ToString()).ToArray());

            // Gold, diamond and cup rewards carry only an amount; any other reward type is read as
            // an item, whose shortId becomes the reward id for the icon lookup.
            Reward reward = new Reward { type = (RewardType)itask.GetRewardType() };
            switch (reward.type)
            {
                case RewardType.RewardGold:
                    reward.num = itask.GetCoin();
                    break;
                case RewardType.RewardDiamond:
                    reward.num = itask.GetDiamond();
                    break;
                case RewardType.RewardCup:
                    reward.num = itask.GetMedal();
                    break;
                default:
                    reward.id = ProtoItemManager.getIItem<IItem>(itask.GetItemId()).shortId;
                    reward.num = itask.GetItemNum();
                    break;
            }
            UISprite rewardIcon = item.Find("jiangli/icon").GetComponent<UISprite>();
            rewardIcon.spriteName = TopResoures.GetIconStr(reward, rewardIcon);
            item.Find("jiangli/shu").GetComponent<UILabel>().text = "x" + reward.num;

            GameObject receive = item.Find("an_lingqu").gameObject;
            GameObject go = item.Find("an_qianwang").gameObject;
            // One button or mark per state: Complete shows claim, Active shows go, and
            // ReceiveReward shows the claimed mark; any other state shows none of them.
            receive.SetActive(stat == Task.TaskStat.Complete);
            go.SetActive(stat == Task.TaskStat.Active);
            item.Find("yilingqu").gameObject.SetActive(stat == Task.TaskStat.ReceiveReward);
            UIDataCachedULong.Get(receive).ulongvalue = uid;
            UIEventListener.Get(receive, true).onClick = ButtonReceiveClick;
            // Assigning onClick replaces the old handler, so a reused row always jumps by its
            // current task's jumpType.
            UIEventListener.Get(go, true).onClick = (g) => JumpManager.JumpUI(jumpType, null, null);
            return item;
        }

        void ButtonReceiveClick(GameObject go)
        {
            ulong uid = UIDataCachedULong.Get(go).ulongvalue;
            // A uid not found among the daily tasks is treated as an achievement, which decides
            // both the request type and the reply type.
            DailyTaskData daily = user.GetPDailytasksItem(uid);
            IProtoObject cs = daily != null
                ? (IProtoObject)new CSReceiveDailyTaskReward() { player_guid = user.player_guid, taskUid = uid }
                : new CSReceiveTaskReward() { player_guid = user.player_guid, taskUid = uid };
            IProtoObject sc = daily != null ? (IProtoObject)new SCReceiveDailyTaskReward() : new SCReceiveTaskReward();
            GTCPMessage.CreatMsg(cs, sc, true, (scMsg) =>
            {
                IProtoObject reply = scMsg.GetSCProtoB();
                // The code is read from the reply type chosen with the request, so the cast
                // matches.
                ResponseCode code = daily != null ? ((SCReceiveDailyTaskReward)reply).code : ((SCReceiveTaskReward)reply).code;
                string mes = string.Empty;
                if (ResponseCodeUtil.ResponseCodeMes(scMsg, code, out mes))
                {
                    // The local state is set to claimed so that the redraw shows the mark without
                    // reloading.
                    if (daily != null)
                    {
                        daily.stat = DailyTaskData.DailyTaskStat.ReceiveReward;
                    }
                    else
                    {
                        user.GetPTasksItem(uid).stat = Task.TaskStat.ReceiveReward;
                    }
                    // Redraws the page still selected, where the claimed row now shows its mark.
                    UpdateCenter(uiToptag.selectIndex);
                    UpdateAllRedpoint();
                }
                else
                {
                    Manager.ShowNewmessage(mes);
                }
            }).SendMessage();
        }

        /// <summary>
        /// 领过之后重算页签和底部按钮的红点
        /// </summary>
        void UpdateAllRedpoint()
        {
            // A tab is red while any of its tasks is Complete, meaning it can be claimed; the
            // bottom button is red if either tab is.
            bool daily = user.dailytasks.Exists(t => t.stat == DailyTaskData.DailyTaskStat.Complete);
            bool task = user.tasks.Exists(t => t.stat == Task.TaskStat.Complete);
            UpdateRedpoint(Type_Daily, daily);
            UpdateRedpoint(Type_Task, task);
            UIMain main = UIMain.GetUIMain();
            if (main != null)
            {
                main.SetBottomRpShow(main.GetBottomButton("chengjiu"), daily || task);
            }
        }
    }
}
