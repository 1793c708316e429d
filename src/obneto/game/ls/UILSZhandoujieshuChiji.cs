/*
 * Shows the survival-mode result screen. StartRequest sends the request. The reply is handled in a
 * scene coroutine after a 1.5 second delay: a non-null result opens this window, and null leaves
 * the battle. ViewDidLoad fills rank, kills, score change and rewards. The return button hides the
 * window and runs the ladder chain, and leaving the battle ends it.
 */
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;
using System.Collections;
using UnityEngine;
using Lockstep;
using System;

namespace obneto.game.ls
{
    public class UILSZhandoujieshuChiji : UICtrl<UILSZhandoujieshuChijiInfo>
    {
        private static Action<SCSurvivalModeBatResult> _nextAction;
        private static Action _quitAction;

        public static void StartRequest(CSSurvivalModeBatResult request)
        {
            LSMessage.Send(request, delegate (SCSurvivalModeBatResult result)
            {
                Scheduler.StartCoroutinInScene(RequestDone(result));
            }, true);
        }

        private static IEnumerator RequestDone(SCSurvivalModeBatResult result)
        {
            yield return new WaitForSeconds(1.5f);
            if (result != null)
            {
                Pools.SpawnMusic(BattleLSScene.music_gameover, false);

                var window = Create();
                window.result = result;
                window.Show();
            }
            else
            {
                LSBattleManager.Leave(false);
            }
        }

        public static UILSZhandoujieshuChiji Create()
        {
            return UICtrl.Create<UILSZhandoujieshuChiji>(BattleLSScene.ui_zhandoujieshu_chiji);
        }

        public SCSurvivalModeBatResult result { get; set; }

        public override void ViewDidLoad()
        {
            _info.anim.playAutomatically = false;
            // Any positive value plays the win clip; zero and negative values both play the
            // failure clip, since this screen has no draw clip.
            var shengduan = UILSZhanliyilanNinde.GetShengduanChiji(result);
            if (shengduan > 0)
            {
                _info.anim.Play("an_zhandoujieshu_chiji_shengli");
            }
            else
            {
                _info.anim.Play("an_zhandoujieshu_chiji_shibai");
            }

            var strIndex = LSData.Local("第   {0}   名", result.nRankIndex);
            for (int i = 0; i < _info.labelMingci.Length; i++)
            {
                _info.labelMingci[i].text = strIndex;
            }
            _info.miediLabel.text = result.killPlayer.ToString();
            // A non-negative change is shown in green with a plus sign. A negative change is shown
            // in red with its own minus sign, so a score of 1200 with a change of -15 reads as
            // 1200 followed by -15 in red, in parentheses.
            if (result.chickenScoreAdd >= 0)
            {
                _info.labelFenshu.text = string.Format("{0}([00ff00]+{1}[-])", result.chickenScore, result.chickenScoreAdd);
            }
            else
            {
                _info.labelFenshu.text = string.Format("{0}([ff0000]{1}[-])", result.chickenScore, result.chickenScoreAdd);
            }
            // Only rank 1 gets the win message; every other rank gets the good-luck line.
            _info.desLabel.text = result.nRankIndex == 1 ? LSData.Local("大吉大利，晚上吃鸡！") : LSData.Local("祝下次好运！");

            UILSZhandoujieshu.ShowReward(result, _info.jiangliInfo, this);

            UIEventListener.Get(_info.buttonFanhui, true).onClick = OnFanhuiClick;
            UIEventListener.Get(_info.buttonXuanyao, true).onClick = OnXuanyaoClick;
        }

        private void OnXuanyaoClick(GameObject go)
        {
            var window = UIShareZhandoujieshu.Create();
            var userProfile = UserManager.GetUserProfile();
            if (userProfile != null)
            {
                // The ladder comes from the current profile and stays unset when there is no
                // profile.
                window.curLadder = ProtoItemManager.getIItem<ILadder>(userProfile.ladderId);
            }
            window.SetResult(result, UILSZhanliyilanNinde.GetShengduanChiji(result));
            window.iScene = LSBattleManager.iScene;
            window.Capture();
        }

        void OnFanhuiClick(GameObject go)
        {
            // The window hides before the chain starts. The chain ends by leaving the battle
            // instead of opening a statistics window.
            Hide();
            UILSZhandoujieshu.ShowBaoxiangdonghua(result, delegate (LSJiangli a)
            {
                UILSZhandoujieshu.ShowDuanweishengji(result, delegate ()
                {
                    LSBattleManager.Leave(false);
                });
            });
        }
    }
}
