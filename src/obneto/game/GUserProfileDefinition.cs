/*
 * Holds one account-wide tuning record of costs, limits, counts and status codes as settable
 * properties on top of AbstractDefinition. The constructor zeroes every int and creates initHero
 * as an empty list, so until a loader fills it, each limit and cost reads 0. Nothing here
 * validates the values or relates them to each other; each property is independent.
 */
namespace obneto.game
{
    using System.Collections.Generic;

    public class GUserProfileDefinition : AbstractDefinition
    {
        public GUserProfileDefinition()
        {
            this.initGold = 0;
            this.initHeroCountMax = 0;
            // The four pItemStatus codes all start at 0, so until distinct values are assigned
            // they compare equal, and a status test against them cannot tell one state from
            // another.
            this.pItemStatusAdd = 0;
            this.pItemStatusActivate = 0;
            this.pItemStatusFinish = 0;
            this.pItemStatusEnding = 0;
            // The three vipGiftStatus codes share the same zero start, so they likewise cannot be
            // told apart until loaded.
            this.vipGiftStatusIllegal = 0;
            this.vipGiftStatusCanBuy = 0;
            this.vipGiftStatusEnding = 0;
            // energyBuyNeedGold and energyBuyNeedGoldAdd are stored apart, and no price is
            // computed from them in this class.
            this.energyBuyNeedGold = 0;
            this.energyBuyNeedGoldAdd = 0;
            this.energyBuyAddGoldBlank = 0;
            this.soulCdClearNeedGold = 0;
            this.soulinviteFriendCd = 0;
            this.soulForceRdNeedGold = 0;
            this.soulForceNeedGold = 0;
            // Each soul setting with an Rd variant, such as soulForceNeedGold and
            // soulForceRdNeedGold, is a separate property with no shared value.
            this.soulForceRdNeedGoldAdd = 0;
            this.soulForceNeedGoldAdd = 0;
            this.soulRdCd = 0;
            this.soulCd = 0;
            this.soulRdTimesTotal = 0;
            this.soulCdTimesTotal = 0;
            this.soulMvpUp = 0;
            this.soulFriendUp = 0;
            this.soulWinUp = 0;
            this.soulRdUp = 0;
            this.soulRdClearNeedGold = 0;
            this.soulClearNeedGold = 0;
            this.forgeEquipFreeTimes = 0;
            // initHero is the only reference-type property and starts as an empty list, so it can
            // be iterated or added to at once; assigning null through its setter undoes that.
            this.initHero = new List<string>();
            this.levelMax = 0;
            this.checkHour = 0;
            this.changeNameNeedGold = 0;
            // The noticeTypeId codes all start at 0 and are equal until loaded, as with the status
            // codes above.
            this.noticeTypeIdOnline = 0;
            this.noticeTypeIdJiShi = 0;
            this.noticeTypeIdRoll = 0;
            this.noticeTypeIdFree = 0;
            // roleNameMax and roleNameMin both start at 0, and nothing checks that the minimum
            // does not exceed the maximum.
            this.roleNameMax = 0;
            this.roleNameMin = 0;
            this.friendsMax = 0;
            this.energyDrawTimesMax = 0;
            this.energyGiveTimesMax = 0;
            // energySpacing, energyRise and energyInit are plain ints with no range check, so a
            // zero or negative value is stored as given.
            this.energySpacing = 0;
            this.energyRise = 0;
            this.energyInit = 0;
            this.energyBuyNum = 0;
            this.creepAreacreepNum = 0;
            this.creepAreaRefreshGold = 0;
            this.creepAreaSearchLoopNum = 0;
            this.creepAreaSearchSpace = 0;
            this.creepAreaSearchResultNum = 0;
            this.creepAreaSearchNum = 0;
            this.heroCallNeedGold = 0;
            this.heroCallMoreNeedGold = 0;
            this.heroCallMoreNum = 0;
            this.talentChangeNeedGold = 0;
        }

        public int initGold { get; set; }

        public int initHeroCountMax { get; set; }

        public int pItemStatusAdd { get; set; }

        public int pItemStatusActivate { get; set; }

        public int pItemStatusFinish { get; set; }

        public int pItemStatusEnding { get; set; }

        public int vipGiftStatusIllegal { get; set; }

        public int vipGiftStatusCanBuy { get; set; }

        public int vipGiftStatusEnding { get; set; }

        public int energyBuyNeedGold { get; set; }

        public int energyBuyNeedGoldAdd { get; set; }

        public int energyBuyAddGoldBlank { get; set; }

        public int soulCdClearNeedGold { get; set; }

        public int soulinviteFriendCd { get; set; }

        public int soulForceRdNeedGold { get; set; }

        public int soulForceNeedGold { get; set; }

        public int soulForceRdNeedGoldAdd { get; set; }

        public int soulForceNeedGoldAdd { get; set; }

        public int soulRdCd { get; set; }

        public int soulCd { get; set; }

        public int soulRdTimesTotal { get; set; }

        public int soulCdTimesTotal { get; set; }

        public int soulMvpUp { get; set; }

        public int soulFriendUp { get; set; }

        public int soulWinUp { get; set; }

        public int soulRdUp { get; set; }

        public int soulRdClearNeedGold { get; set; }

        public int soulClearNeedGold { get; set; }

        public int forgeEquipFreeTimes { get; set; }

        public List<string> initHero { get; set; }

        public int levelMax { get; set; }

        public int checkHour { get; set; }

        public int changeNameNeedGold { get; set; }

        public int noticeTypeIdOnline { get; set; }

        public int noticeTypeIdJiShi { get; set; }

        public int noticeTypeIdRoll { get; set; }

        public int noticeTypeIdFree { get; set; }

        public int roleNameMax { get; set; }

        public int roleNameMin { get; set; }

        public int friendsMax { get; set; }

        public int energyDrawTimesMax { get; set; }

        public int energyGiveTimesMax { get; set; }

        public int energySpacing { get; set; }

        public int energyRise { get; set; }

        public int energyInit { get; set; }

        public int energyBuyNum { get; set; }

        public int creepAreacreepNum { get; set; }

        public int creepAreaRefreshGold { get; set; }

        public int creepAreaSearchLoopNum { get; set; }

        public int creepAreaSearchSpace { get; set; }

        public int creepAreaSearchResultNum { get; set; }

        public int creepAreaSearchNum { get; set; }

        public int heroCallNeedGold { get; set; }

        public int heroCallMoreNeedGold { get; set; }

        public int heroCallMoreNum { get; set; }

        public int talentChangeNeedGold { get; set; }
    }
}
