/*
 * Shows the rank-change screen after a match: Create checks the two ladders and star counts, and
 * ViewDidLoad fills both rank slots and the ranking rule text, then starts two coroutines side by
 * side. One plays the show clip followed by a promotion or demotion clip; the other sets up the
 * star display and steps the stars or a counter from the old value to the new one. The share
 * button captures a share image of the new rank and the back button hides the screen.
 */
using System.Collections;
using System.Collections.Generic;
using obneto.game.model;
using obneto.game.tcp.pro;
using msgmodel;
using UnityEngine;

namespace obneto.game.ls
{
    public class UILSDuanweishengji : UICtrl<UILSDuanweishengjiInfo>
    {
        /// <summary>
        /// DoStarAnim rewrites lastStar to the new ladder's starting count; lastStarBak keeps the
        /// value passed to Create.
        /// </summary>
        public int lastStarBak;
        public int lastStar;
        public int curStarBak;
        public int curStar;
        public ILadder lastLadder;
        public ILadder curLadder;

        /// <summary>
        /// Looks up two ladders by fixed keys and shows a change from 0 to 3 stars between them.
        /// </summary>
        public static void Test()
        {
            ILadder lastL=ProtoItemManager.getIItem<ILadder>("黄金-3");
            ILadder curL=ProtoItemManager.getIItem<ILadder>("黄金-2");
            UILSDuanweishengji.Create(0, 3, lastL, curL).Show();
        }

        public static UILSDuanweishengji Create(int lastStar, int curStar, ILadder lastLadder, ILadder curLadder)
        {
            // Returns null when a ladder is missing or nothing changed, so callers must check
            // before Show; ladders are compared by reference.
            if (lastLadder==null || curLadder==null || (lastStar==curStar && lastLadder==curLadder))
            {
                return null;
            }
            UILSDuanweishengji ctrl=UICtrl.Create<UILSDuanweishengji>(BattleLSScene.ui_duanweishengji);
            ctrl.lastStar=lastStar;
            ctrl.lastStarBak=lastStar;
            ctrl.curStar=curStar;
            ctrl.curStarBak=curStar;
            ctrl.lastLadder=lastLadder;
            ctrl.curLadder=curLadder;

            return ctrl;
        }

        public override void ViewDidLoad()
        {
            UILSDuanweishengjiInfo info = _info;
            info.ViewDidLoad();

			Pools.SpawnSound(BattleLSScene.sound_zd_duanweishengji,false);
            ILadder[] ladders=new ILadder[]{lastLadder, curLadder};

            for (int i=0; i<ladders.Length; i++)
            {
                ILadder ladder=ladders[i];
                info.spritesDuanwei[i].spriteName=ladder.bigIcon;
                for (int j=0; j<3; j++)
                {
                    // spritesduanweiShu holds three markers per slot, slot 0 for the old ladder
                    // and slot 1 for the new; only the marker matching smallLevel shows, so
                    // smallLevel 2 in slot 1 activates index 4, and values outside 1 to 3 show
                    // none.
                    info.spritesduanweiShu[j+i*3].SetActive((j+1)==ladder.smallLevel);
                }
                info.labelDuanwei[i].text=LSData.Local(ladder.name);
            }

            // A drop in level, or fewer stars at the same level, counts as a loss and shows -1
            // with the old ladder's reduce threshold; anything else shows +1 with its add
            // threshold, taking the team or free value by fight type.
            if (lastLadder.level>curLadder.level || (lastStar>curStar && lastLadder.level==curLadder.level))
            {
                if (LSBattleManager.fightType==CSReqFight.Type.TeamMode)
                {
                    info.labelPaiming.text=LSData.Local("团队排名低于{0}：", lastLadder.reduceTeam);
                }else{
                    info.labelPaiming.text=LSData.Local("排名低于{0}：", lastLadder.reduceFree);
                }
                info.labelPaimingjiaxing.text="-1";
            }else{
                if (LSBattleManager.fightType==CSReqFight.Type.TeamMode)
                {
                    info.labelPaiming.text=LSData.Local("团队排名前{0}：", lastLadder.addTeam);
                }else{
                    info.labelPaiming.text=LSData.Local("排名前{0}：", lastLadder.addFree);
                }
                info.labelPaimingjiaxing.text="+1";
            }
            
            info.buttonFanhui.SetOnClick(OnButtonFanhui);
            info.buttonXuanyao.SetOnClick(OnButtonXuanyao);

            StartCoroutine(DoCtrlAnim());
            StartCoroutine(DoStarAnim());
        }

        private IEnumerator DoCtrlAnim()
        {
            UILSDuanweishengjiInfo info = _info;
            info.ctrlAnim.Play(info.ctrlAnimClipShow.name);
            // Waits frame by frame for the show clip to end; with equal levels no second clip
            // plays.
            while (info.ctrlAnim.isPlaying)
            {
                yield return null;
            }
            if (lastLadder.level>curLadder.level)
            {
                info.ctrlAnim.Play(info.ctrlAnimClipJianduan.name);
            }else if (lastLadder.level<curLadder.level)
            {
                info.ctrlAnim.Play(info.ctrlAnimClipJiaduan.name);
            }
        }

        private IEnumerator DoStarAnim()
        {
            UILSDuanweishengjiInfo info = _info;
            List<Animation> listStar=new List<Animation>();

            // On a level change the stars start from the edge of the new ladder: 0 when promoted,
            // full (needStar) when demoted, and the animation counts from there to curStar.
            if (lastLadder.level<curLadder.level)
            {
                lastStar=0;
            }else if (lastLadder.level>curLadder.level)
            {
                lastStar=curLadder.needStar;
            }
            // A negative needStar means the ladder shows a star count instead of star slots.
            if (curLadder.needStar<0)
            {
                info.goDashi.SetActive(true);
                info.labelDashi.text="×"+lastStar;
            }else{
                info.gridXing.gameObject.SetActive(true);
                // Only the first needStar slots are shown, and their animations are collected in
                // order so listStar indices match goXings and animatedXings.
                for (int i=0; i<info.goXings.Length; i++)
                {
                    if (i<curLadder.needStar)
                    {
                        info.goXings[i].SetActive(true);
                        listStar.Add(info.animXings[i]);
                    }else{
                        info.goXings[i].SetActive(false);
                    }
                }
                info.gridXing.Reposition();

                // Stars below lastStar start lit and the rest start transparent, ready to be
                // animated.
                if (lastStar<curStar)
                {
                    for (int i=0; i<listStar.Count; i++)
                    {
                        if (i<lastStar)
                        {
                            info.animatedXings[i].color=Color.white;
                        }else{
                            info.animatedXings[i].color=Color.clear;
                        }
                    }
                }else{
                    for (int i=0; i<listStar.Count; i++)
                    {
                        if (i<lastStar)
                        {
                            info.animatedXings[i].color=Color.white;
                        }else{
                            info.animatedXings[i].color=Color.clear;
                        }
                    }
                }
            }

            yield return new WaitForSeconds(0.41666666f);

            WaitForSeconds wait=new WaitForSeconds(0.25f);
            // Each step waits 0.25 seconds. In count mode the label moves one step at a time from
            // lastStar toward curStar, playing the lose or gain clip at each change.
            if (curLadder.needStar<0)
            {
                if (lastStar>curStar)
                {
                    for (int i=lastStar-1; i>=curStar; i--)
                    {
                        info.labelDashi.text="×"+i;
                        info.animDashi.Stop();
                        info.animDashi.Play(info.clipDuanweiJianxing.name);
                        yield return wait;
                    }
                }else if (lastStar<curStar)
                {
                    for (int i=lastStar+1; i<=curStar; i++)
                    {
                        info.labelDashi.text="×"+i;
                        info.animDashi.Stop();
                        info.animDashi.Play(info.clipDuanweiJiaxing.name);
                        yield return wait;
                    }
                }
            }else{
                if (lastStar<curStar)
                {
                    for (int i=0; i<listStar.Count; i++)
                    {
                        if (i>=lastStar && i<curStar)
                        {
                            info.animXings[i].Play(info.clipDuanweiJiaxing.name);
                            yield return wait;
                        }
                    }
                }else{
                    // Losses run from the highest star down. Example: demoted into a ladder with
                    // needStar 5 and curStar 3, lastStar is 5, so stars 4 then 3 play the lose
                    // clip.
                    for (int i=listStar.Count-1; i>=0; i--)
                    {
                        if (i>=curStar && i<lastStar)
                        {
                            info.animXings[i].Play(info.clipDuanweiJianxing.name);
                            yield return wait;
                        }
                    }
                }
            }

        }
         
        /// <summary>
        /// Fills the share view with the new rank and scene, then captures it at once; Capture
        /// builds the view before taking the image.
        /// </summary>
        private void OnButtonXuanyao(GameObject go)
        {
            UIShareDuanweishengji ui = UIShareDuanweishengji.Create();
            ui.curLadder=curLadder;
            ui.curStar=curStar;
            ui.iScene=LSBattleManager.iScene;
            ui.Capture();
        }
        
        private void OnButtonFanhui(GameObject go)
        {
            Hide();
        }
    }
}
