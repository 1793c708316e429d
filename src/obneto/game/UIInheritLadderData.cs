/*
 * Inspector references for the inherited ladder popup. UIInheritLadder reads anim and buttonOK,
 * and fills anim itself when it is left empty.
 */
using System.Collections.Generic;
using UnityEngine;
using msgmodel;

namespace obneto.game
{
    public class UIInheritLadderData : MonoBehaviour
    {
        public Animation anim;
        public UISprite ladderIcon;
        public List<Transform> ladderIconNum;
        public Transform buttonOK;
        public Transform starsMore;
        public UILabel starsMoreNum;
        public UIGrid starsGrid;
        public List<Transform> stars;
        public UILabel ladderName;
    }
}
