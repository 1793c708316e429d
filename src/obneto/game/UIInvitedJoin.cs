/*
 * Shows a team invitation popup for each received invite and sends the accept or decline reply to
 * the server. Create fills in the popup's data and sets a deadline. ViewDidLoad binds the
 * inviter's name, ladder, head and sex icon, and wires up the two buttons. Update hides the popup
 * once real time passes the deadline. Each created popup stays in a shared static list until it is
 * hidden, so accepting one invite closes all the others at once, while declining closes only its
 * own.
 */
namespace obneto.game
{
    using msgmodel;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    using obneto.game.model;
    using obneto.game.tcp.pro;
    using obneto.game.ls;

    public class UIInvitedJoin : UICtrl
    {
        private const int AutoDisDisableTime = 5;
        private TeamPlayer invitedPlayer;
        /// <summary>
        /// Holds the popups that are shown and not yet hidden; Create adds to it and Hide removes
        /// from it.
        /// </summary>
        private static List<UIInvitedJoin> listAll = new List<UIInvitedJoin>();
        private Transform pannel;
        private int teamId;

        private float autoDisDisableTime;

        public static UIInvitedJoin Create(msgmodel.TeamPlayer player, int teamid)
        {
            UIInvitedJoin menuCtrl = Create<UIInvitedJoin>(MainUI.ui_main_zuduiyaoqing);
            menuCtrl.invitedPlayer = player;
            menuCtrl.teamId = teamid;
            menuCtrl.depthType = DepthType.Notice;
            // Deadline in unscaled seconds since startup: a popup created at 100.0 hides once the
            // clock reaches 105.0.
            menuCtrl.autoDisDisableTime = Time.realtimeSinceStartup + AutoDisDisableTime;
            listAll.Add(menuCtrl);
            menuCtrl.doAndroidKeyEscape = () =>
            {
                menuCtrl.Hide();
            };
            return menuCtrl;
        }

        public static void HideAll()
        {
            // Walks from the end because Hide removes the popup from this list, which would shift
            // the later indices under a forward loop.
            for (int i = listAll.Count - 1; i >= 0; i--)
            {
                UIInvitedJoin menu = listAll[i];
                menu.Hide();
                listAll.Remove(menu);
            }
        }

        public override void ViewDidLoad()
        {
            pannel = Find("bottonRight/anim");
            pannel.Find("name").GetComponent<UILabel>().text = invitedPlayer.playerName;
            ILadder ladder = ProtoItemManager.getIItem<ILadder>(invitedPlayer.ladderId);
            LadderInfoLogic.InitLadderLabel(pannel.Find("duanwei").gameObject, ladder, 9);
            pannel.Find("touxiang").GetComponent<UISprite>().spriteName = invitedPlayer.headId;

            pannel.Find("touxiang/xingbie").GetComponent<UISprite>().spriteName = UISelfInfoEdit.GetSexIcon(invitedPlayer.sex);

            UIEventListener.Get(pannel.Find("an_queren").gameObject).onClick = ButtonYesClick;
            UIEventListener.Get(pannel.Find("an_jujue").gameObject).onClick = ButtonNoClick;
        }

        private void ButtonYesClick(GameObject go)
        {
            SendMsg(CSInviteReply.Type.Yes);
            HideAll();
        }

        private void ButtonNoClick(GameObject go)
        {
            SendMsg(CSInviteReply.Type.No);
            Hide();
        }

        private void SendMsg(CSInviteReply.Type type)
        {
            // The inviting player's guid is sent as the leader guid.
            UIInvitedJoin.SendMsg(type, invitedPlayer.playerGuid, teamId);
        }

        public static void SendMsg(CSInviteReply.Type type, ulong leaderuid, int teamid)
        {
            GTCPMessage.CreatMsg(new CSInviteReply
            {
                leaderGuid = leaderuid,
                beInvitedGuid = UserManager.GetUserProfile().player_guid,
                teamId = teamid,
                code = type,
                version = LSBattleManager.BattleVersion,
            }, new SCInviteReply(), true, s =>
            {
                SCInviteReply msg = (SCInviteReply)s.GetSCProtoB();
                string mes = string.Empty;
                // On success, an accepted invite opens the team battle screen; on failure, the
                // response text is shown instead.
                if (ResponseCodeUtil.ResponseCodeMes(s, msg.code, out mes))
                {
                    if (type == CSInviteReply.Type.Yes)
                    {
                        UIMain.GetUIMain().ButtonTeamBattleClick(null);
                    }
                }
                else {
                    Manager.ShowNewmessage(mes);
                }
            }).SendMessage();
        }

        private void Update()
        {
            if (Time.realtimeSinceStartup >= autoDisDisableTime)
            {
                Hide();
            }
        }

        public override void Hide()
        {
            base.Hide();
            // Keeps HideAll from reaching popups that are already hidden.
            listAll.Remove(this);
        }
    }
}
