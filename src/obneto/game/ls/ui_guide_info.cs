/*
 * Holds the guide prefab's references: finger hints and their animations, buttonAssist, message
 * anchors and label, and the tween objects a message restarts. UIGuide and UIGuideMessage read
 * them through _info.
 */
using UnityEngine;

namespace obneto.game.ls
{
    public class UIGuideInfo : MonoBehaviour
    {
        public Transform shou;              // 手指按钮
        public Animation shouAnim;          // 指按动画
        public Transform shouZhuan;
        public Animation shouZhuanAnim;
        public Transform shouAnzhu;
        public Animation shouAnzhuAnim;
        public Transform buttonAssist;      // 辅助按钮

        public Transform msgPerR;
        public Transform msgPerL;
        public Transform msgPerU;
        public Transform msgPerD;
        public Transform msg;               // 提示消息框
        public Transform msgLock;
        public UILabel msgLabel;
        public GameObject[] msgTweens;
    }
}
