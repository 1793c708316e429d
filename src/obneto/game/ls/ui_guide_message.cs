/*
 * Shows one timed message above the captain, using the same prefab and UIGuideInfo as UIGuide. It
 * does not block touches, because swallowTouch is false. ShowMessage fills and animates the box,
 * LateUpdate keeps it at the captain's king-name point, and a coroutine hides the whole UI after
 * the given number of seconds.
 */
using UnityEngine;
using System.Collections;
using Debugger = obneto.Debugger;

namespace obneto.game.ls
{
    public class UIGuideMessage : UICtrl<UIGuideInfo>
    {
        LSBattleManager _manager;
        BattleLSSceneTouch _sceneTouch;
        UILSZhenxing _zhenxingTouch;
        #region 通用
        // 对话消息
        float _showMessageEndTime;
        // 平滑移动
        Vector3 _velocityPosition;
        #endregion
        #region OnCtor
        // 生成
        public static UIGuideMessage Create()
        {
            return Create<UIGuideMessage>(BattleLSScene.ui_guide);
        }

        public override void OnCtor(string path)
        {
            base.OnCtor(path);
            swallowTouch = false;
        }
        #endregion
        #region ViewDidLoad
        /// <summary>
        /// Read through _manager on every access, so they work only after ViewDidLoad has set it.
        /// </summary>
        GroupCtrl _groupCtrl { get { return _manager.groupCtrlInCtrl; } }
        HeroAgent _captain { get { return _groupCtrl.captain; } }

        public override void ViewDidLoad()
        {
            _sceneTouch = Manager.GetScene<BattleLSScene>().sceneTouch;
            _manager = LSBattleManager.instance;
            _zhenxingTouch = _manager.uiZhandou.zhenxing;
        }
        #endregion
        #region LateUpdate
        void LateUpdate()
        {
            UpdateMessagePos();
        }
        #endregion
        #region 通用
        public void UpdateMessagePos()
        {
            var go = _info.msg.gameObject;
            Vector3 pos;
            if (go.activeSelf
                && _captain
                && _captain.GetKingNamePosition(out pos))
            {
                pos = Manager.GetUI<BattleLSUI>().TranformWorldPos(pos);
                go.transform.position = pos;
            }
        }

        // 显示消息框
        public void ShowMessage(string msg, float time)
        {
            _info.msg.gameObject.SetActive(true);
            _info.msgLabel.text = LSData.Local(msg);
            for (int i = 0; i < _info.msgTweens.Length; i++)
                _info.msgTweens[i].SendMessage("Begin");
            UpdateMessagePos();

            // Every call starts its own coroutine. WaitForSeconds uses scaled time, so the delay
            // stretches as timeScale drops and never ends while it is zero.
            StartCoroutine(HideMessage(time));
        }

        public IEnumerator HideMessage(float time)
        {
            yield return new WaitForSeconds(time);
            Hide();
        }
        #endregion
    }
}
