/*
 * Extends obneto.game.ls.UIGuideInfo with three extra public Transform references.
 */
using UnityEngine;

namespace obneto.game
{
    public class UIMainGuideInfo : obneto.game.ls.UIGuideInfo
    {
        public Transform bg;
        public Transform bgCenter;
        public Transform cloneTransform;
    }
}
