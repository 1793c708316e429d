/*
 * Builds the panel shown when a group has been defeated: it shows the attacker name and the
 * group's maximum score, lists the kings from _kingList as pooled UILSSiwangUnit entries, and
 * offers a row of hero-type slots with a pop-up picker. ViewDidLoad does all the setup in order.
 * It creates the SpawnPool, fills the labels, spawns the king list, wires the slot and picker
 * buttons, and then refreshes the group rows and the slots. Picking a slot and then picking from
 * the pop-up go through _currentSelectHeroTypeIndex, which pairs the two clicks. Clicking a king
 * entry makes it the current king and ends in ButtonFuhuoClick, which hides the panel.
 */
using System;
using System.Collections.Generic;
using obneto.game.model;
using Lockstep;
using PathologicalGames;
using UnityEngine;

namespace obneto.game.ls
{
    public class UILSSiwang : UICtrl<UILSSiwangInfo>
    {
        public GroupCtrl src;
        public string attackerName;

        /// <summary>
        /// King highlighted with xuanzhong in the list and shown by RefreshCurHeroUnit; OnUnitClick
        /// replaces it.
        /// </summary>
        private IKing _kingCur;
        private List<IKing> _kingList;
        private SpawnPool _pool;

        private List<IUnit> _heroTypes;
        /// <summary>
        /// Slot waiting for a pick from the pop-up; -1 means no slot is waiting, and
        /// OnHeroTypeTanchuButtonDown ignores picks while it is -1.
        /// </summary>
        private int _currentSelectHeroTypeIndex = -1;

        public static UILSSiwang Create()
        {
            return Create<UILSSiwang>(BattleLSScene.ui_siwang);
        }

        public override void ViewDidLoad()
        {
            // The pool has to exist before RefreshHeroList, because every list entry and its hero
            // model are spawned from it.
            _pool = gameObject.AddComponent<SpawnPool>();
            _info.labelName.text = attackerName;
            _info.gridName.enabled = true;
            _info.gridName.Reposition();
            _info.labelFen.text = LSData.ToStringFast(src.scoreMax);
            _info.gridFen.enabled = true;
            _info.gridFen.Reposition();
            _info.skill_node.SetActive(true);
            RefreshHeroList();
            for (var i = 0; i < _info.xuanbingTanchuButtons.Length; i++)
            {
                UIEventListener.Get(_info.xuanbingTanchuButtons[i]).onClick = OnHeroTypeTanchuButtonDown;
            }

            // Only slots that have a hero type get a click handler, so slots beyond
            // _heroTypes.Count stay inert.
            for (var i = 0; i < _info.xuanbingButtons.Length; i++)
            {
                if (i < _heroTypes.Count)
                {
                    UIEventListener.Get(_info.xuanbingButtons[i]).onClick = OnHeroTypeButtonDown;
                }
            }

            // The pop-up starts hidden, and OnHeroTypeButtonDown uses its active state to decide
            // whether to play the opening animation.
            _info.xuanbingTanchuAnim.gameObject.SetActiveIfNot(false);

            RefreshLiebiao();
            RefreshHeroType();
        }

        void RefreshLiebiao()
        {
            var lines = _info.liebiaoLines;
            var groups = LSBattleManager.instance.groupCtrlsSorts;
            for (int i = 0; i < lines.Length; i ++)
            {
                var line = lines[i];
                if (i < groups.Count)
                {
                   line.go.SetActiveIfNot(true);
                    var group = groups[i];
                    var heroTypes = group.GetHeroTypeSeq();
                    var sprites = line.sprites;
                    for (int j = 0; j < sprites.Length; j ++)
                    {
                        if (j < heroTypes.Count)
                        {
                            sprites[j].gameObject.SetActiveIfNot(true);
                        }
                        else
                        {
                            sprites[j].gameObject.SetActiveIfNot(false);
                        } 
                    }
                }
                else
                {
                    line.go.SetActiveIfNot(false);
                }
            }
        }

        void RefreshHeroType()
        {
            // With no hero types the whole selection section is hidden.
            if (_heroTypes == null)
            {
                _info.xuanbingGo.SetActiveIfNot(false);
                return;
            }
            _info.xuanbingGo.SetActiveIfNot(true);
            // Text, sprite and slot at the same index belong together, so xuanbingSprites must be
            // at least as long as xuanbingSubTexts.
            for (int i = 0; i <_info.xuanbingSubTexts.Length; i++)
            {
                if (i < this._heroTypes.Count)
                {
                    _info.xuanbingSubTexts[i].gameObject.SetActiveIfNot(true);
                    _info.xuanbingSprites[i].gameObject.SetActiveIfNot(true);
                    _info.xuanbingSprites[i].spriteName = this._heroTypes[i].iconSpriteName;
                }
                else
                {
                    _info.xuanbingSubTexts[i].gameObject.SetActiveIfNot(false);
                    _info.xuanbingSprites[i].gameObject.SetActiveIfNot(false);
                }
            }
        }

        void OnHeroTypeTanchuButtonDown(GameObject go)
        {
            // A button's position in xuanbingTanchuButtons is used directly as an index into
            // LSData.allBingUnits.
            var index = Array.IndexOf(_info.xuanbingTanchuButtons, go);
            if (index >= 0)
            {
                if (this._currentSelectHeroTypeIndex >= 0)
                {
                    _info.xuanbingTanchuAnim.gameObject.SetActiveIfNot(false);
                    // Fills the waiting slot, then clears the wait so that the next pick needs a
                    // new slot press.
                    this._heroTypes[this._currentSelectHeroTypeIndex] = LSData.allBingUnits[index];
                    this.RefreshHeroType();
                    this._currentSelectHeroTypeIndex = -1;
                }
            }
        }

        void OnHeroTypeButtonDown(GameObject go)
        {
            var index = Array.IndexOf(this._info.xuanbingButtons, go);
            if (index >= 0)
            {
                // Pressing the slot that is already waiting does nothing. Pressing a different
                // slot only moves the pop-up, and the animation replays only if the pop-up was
                // hidden.
                if (this._currentSelectHeroTypeIndex != index)
                {
                    this._currentSelectHeroTypeIndex = index;
                    var ani = this._info.xuanbingTanchuAnim;
                    if (!ani.gameObject.activeSelf)
                    {
                        ani.gameObject.SetActiveIfNot(true);
                        ani.Play();
                    }
                    var position = _info.xuanbingTanchuTrans.localPosition;
                    // Lines the pop-up up under the pressed slot, with slot 1 centred. Slot 0
                    // gives -127, slot 1 gives 0 and slot 2 gives 127.
                    float offsetX = (index - 1) * 127f;
                    _info.xuanbingTanchuTrans.localPosition = new Vector3(offsetX, position.y, position.z);
                }
            }    
        }

        /// <summary>
        /// Gathers the shortId of each chosen hero type in slot order, then hides the panel.
        /// </summary>
        void ButtonFuhuoClick(GameObject go)
        {
            List<int> skillids = null;
            if(this._heroTypes != null)
            {
                skillids = new List<int>();
                for (int i = 0; i < this._heroTypes.Count; i ++)
                {
                    skillids.Add(this._heroTypes[i].shortId);
                }
            }
            Hide();
        }

        void ButtonFanhuiClick(GameObject go)
        {
            LSBattleManager.Leave(true);
        }

        void RefreshCurHeroUnit()
        {
            _info.fuhuo_unit.Refresh(_kingCur, _pool, panel);
            _info.fuhuo_unit.SetPress(OnUnitPress);
        }

        void OnChangeClick(GameObject go)
        {
            ChangeOther();
        }

        void ChangeOther()
        {
            // Flips both nodes on their own. Because ViewDidLoad turns skill_node on, the two stay
            // opposite only if fuhuo_node starts inactive.
            _info.fuhuo_node.SetActive(!_info.fuhuo_node.activeSelf);
            _info.skill_node.SetActive(!_info.skill_node.activeSelf);
        }

        void RefreshHeroList()
        {
            ///////////////////// 技能列表
            Transform trans = null;
            // Each king gets a fresh pooled copy of skill_unit under skill_grid. The entry that
            // matches _kingCur is marked and remembered for centring.
            for (var i = 0; i < _kingList.Count; ++i)
            {
                var King = _kingList[i];
                var info = Pools.Spawn<UILSSiwangUnit>(_pool, _info.skill_unit.gameObject);
                info.transform.ResetParent(_info.skill_grid.transform);
                info.gameObject.SetActive(true);
                info.Refresh(King, _pool, panel);
                info.SetCallback(OnUnitClick);
                info.SetPress(OnUnitPress);
                info.SetColor(src.GetColor());
                if (King == _kingCur)
                {
                    info.xuanzhong.SetActiveIfNot(true);
                    trans = info.transform;
                }
                else
                {
                    info.xuanzhong.SetActiveIfNot(false);
                }
            }

            _info.skill_grid.Reposition();
            // Centring runs only when the current king was found in the list.
            if (trans)
            {
                _info.uiCenterOnChild.CenterOn(trans);
            }
        }

        void OnUnitClick(UILSSiwangUnit unit)
        {
            _kingCur = unit.iKing;
            // A click both selects the king and runs the same path as the fuhuo button, so the
            // panel closes right away.
            ButtonFuhuoClick(null);
        }

        void OnUnitPress(UILSSiwangUnit unit, bool isPress)
        {
            // Releasing the press hides the tip, so the tip is visible only while a skill icon is
            // held.
            if (!isPress)
            {
                _info.tip.gameObject.SetActive(false);
                return;
            }

            // 计算位置
            var widget = _info.tip.transform;
            _info.tip.gameObject.SetActive(true);
            // Half the tip width, used to keep both of its edges on screen.
            var width = _info.tip.width / 2;
            // Converts the icon's world position into the tip parent's local space so that it can
            // be compared with the screen half-width.
            var goPos = unit.jineng.transform.TransformPoint(Vector3.zero);
            goPos = widget.parent.InverseTransformPoint(goPos);
            // Clamps with a 20-unit margin. With screenWidthHalf 640, half-width 100 and x = -600,
            // the left edge -700 is off screen, so x becomes -640 + 20 + 100 = -520.
            if (goPos.x - width < -UI.screenWidthHalf) goPos.x = -UI.screenWidthHalf + 20 + width;
            if (goPos.x + width > UI.screenWidthHalf) goPos.x = UI.screenWidthHalf - 20 - width;
            // Only the horizontal position follows the icon; the tip keeps its own height.
            goPos.y = widget.localPosition.y;
            widget.localPosition = goPos;

            _info.tipLabel.text = LSData.Local(unit.iKing.iSkill.description);
        }
    }
}
