/*
 * Opens the battle guide popup and shows only the child node whose name matches the one given at
 * creation; the OK button and the close button both just hide it.
 */
using Lockstep;
using UnityEngine;
using Debugger = obneto.Debugger;

namespace obneto.game.ls
{
    public class UIZhandouYindao : UICtrl<UIZhandouYindaoInfo>
    {
        public string nodeName;

        public UIZhandouYindao()
        {
        }

        public static UIZhandouYindao Create(string name)
        {
            UIZhandouYindao ProtagonistSelectPack = Create<UIZhandouYindao>(BattleLSScene.ui_zhandou_yindao);
            // nodeName is stored after the controller is created and is read in ViewDidLoad to
            // pick the visible node.
            ProtagonistSelectPack.nodeName = name;
            return ProtagonistSelectPack;
        }

        public override void ViewDidLoad()
        {
            for (var i = 0; i < _info.nodes.Length; i++)
            {
                // Each node is toggled by exact name match, so a name with no match hides every
                // node and duplicate names show several.
                _info.nodes[i].gameObject.SetActive(_info.nodes[i].name == nodeName);
            }

            UIEventListener.Get(_info.buttonClose).onClick = Close;
            UIEventListener.Get(_info.buttonOK).onClick = Close;
        }

        void Close(GameObject go)
        {
            Hide();
        }
    }

    public class UIZhandouYindaoInfo : MonoBehaviour
    {
        public GameObject[] nodes;
        public GameObject buttonOK;
        public GameObject buttonClose;
    }
}
