/*
 * On enable, activates the assigned Xffect if one is set.
 */
using UnityEngine;
using Xft;

namespace obneto.game.ls
{
    public class XffectSetActive : MonoBehaviour
    {
        public XffectComponent xft;

        public void OnEnable()
        {
            if (xft) { xft.Active(); }
        }
    }
}
