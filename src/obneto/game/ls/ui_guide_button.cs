/*
 * Lets tutorial steps single out a button by name. Each enabled instance adds itself to a static
 * list and removes itself when disabled, so Find sees only active buttons and returns the first
 * whose _guideName matches. guideNode and guidePos fall back to the button's own transform when
 * they are not set.
 */
using UnityEngine;
using System.Collections.Generic;

namespace obneto.game.ls
{
    // 限制某个按钮使用模块
    public class UIGuideButton : MonoBehaviour
    {
        [SerializeField] string _guideName;
        [SerializeField] Transform _guideNode; // ui guide界面复制的节点
        [SerializeField] Transform _guidePos;  // 提示文本的定位点

        public string guideName
        {
            set { _guideName = value; }
        }

        public Transform guideNode
        {
            get { return _guideNode ? _guideNode : transform; }
        }

        public Transform guidePos
        {
            get { return _guidePos ? _guidePos : transform; }
        }

        // 静态函数
        public static UIGuideButton Find(string name)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (name == list[i]._guideName)
                    return list[i];
            }
            return null;
        }

        void OnEnable()
        {
            list.Add(this);
        }

        void OnDisable()
        {
            list.Remove(this);
        }

        static List<UIGuideButton> list = new List<UIGuideButton>();
    }
}
