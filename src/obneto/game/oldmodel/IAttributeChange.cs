/*
 * Config row naming one attribute with its chinese text, a change type code and a joinBattleScore.
 * The constructor clears all of them and tags ownerProperty as "pAttributeChanges".
 */
namespace obneto.game.oldmodel
{
    public class IAttributeChange : AbstractIItem
    {
        public IAttributeChange()
        {
            this.attribute = string.Empty;
            this.chinese = string.Empty;
            this.attributeChangeType = 0;
            this.joinBattleScore = 0;
            base.ownerProperty = "pAttributeChanges";
        }

        public string attribute { get; set; }

        public string chinese { get; set; }

        public int attributeChangeType { get; set; }

        public int joinBattleScore { get; set; }
    }
}
