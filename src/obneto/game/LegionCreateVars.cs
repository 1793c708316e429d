/*
 * Holds the Inspector-assigned widgets of the legion create and edit dialog. UILegionCreate reads
 * them as _info, shows either the create or the edit button and name field depending on the mode,
 * and wires each button to a handler.
 */
using obneto.game;
using UnityEngine;

namespace obneto.game
{
    public class LegionCreateVars:MonoBehaviour
    {
        public GameObject ButtonClose;
        public GameObject ButtonShowIcons;
        public GameObject ButtonLegionTypeLeft;
        public GameObject ButtonLegionTypeRight;
        public GameObject ButtonLegionLadderLeft;
        public GameObject ButtonLegionLadderRight;
        public GameObject ButtonLegionCreate;
        public UILabel LegionCreateName;
        public UILabel LegionEditName;
        public UISprite LegionIcon;
        public UILabel LegionNotice;
        public UILabel DiamonNeeded;
        public UILabel LegionType;
        public UILabel LegionLadder;
        public GameObject ButtonLegionEdit;
        public UILabel PannelTitle;
    }
}
