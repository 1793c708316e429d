/*
 * Serves two layouts. The legion-level labels and buttons are used by the own-legion panel in
 * UILegion and by UILegionInfo. The mem-prefixed fields are filled by UILegion.UpdateMems on each
 * member row cloned from the row template.
 */
using obneto.game;
using UnityEngine;

namespace obneto.game
{
    public class LegionMemVars:MonoBehaviour
    {
        public UILabel legionName;
        public UILabel legionScore;
        public UISprite legionIcon;
        public UILabel legionType;
        public UILabel legionLadder;
        public UILabel legionMemNums;
        public UILabel legionNotice;
        public UILabel legionWeekDonation;
        public GameObject ButtonSendMail;
        public GameObject ButtonNoSendMail;
        public GameObject ButtonLegionSetting;
        public GameObject ButtonLegionInvite;
        public GameObject ButtonLegionShare;
        public GameObject ButtonLegionQuit;
        public GameObject ButtonLegionJoin;
        public GameObject ButtonClose;
        /// <summary>
        /// Per-member row fields, set only on the row clones built by UpdateMems.
        /// </summary>
        public UILabel memName;
        public UILabel memDonation;
        public IUCountryIcon memCountry;
        public UISprite memIcon;
        public UILabel memPos;
        public GameObject memLadder;
        public UILabel memIndex;
        public UISprite memIndexBG;
        /// <summary>
        /// Guid of the member this row currently shows; it is rewritten each time the pooled row is
        /// reused for that guid.
        /// </summary>
        public ulong memPlayerguid;
        public UIGrid scrollviewGrid;
        public Transform scrollviewItem;
    }
}
