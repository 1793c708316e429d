/*
 * Widgets of one recommended-legion slot; legionId keeps the guid that a click on the slot
 * requests.
 */
using System;
using UnityEngine;

namespace obneto.game
{
    public class PushLegionsVars:MonoBehaviour
    {
        public UILabel legionName;
        public UISprite legionIcon;
        public UILabel legionLimit;
        public UILabel legionTeamNums;
        public UILabel legionPoints;
        public UInt64 legionId;
    }
}
