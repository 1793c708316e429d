/*
 * Config row for one buff: an effect string, an effectPoint, an isScale code stored as an int
 * rather than a bool, and buffText. ownerProperty is "pBuffs".
 */
namespace obneto.game.oldmodel
{
    public class IBuff : AbstractIItem
    {
        public IBuff()
        {
            this.effect = string.Empty;
            this.effectPoint = 0;
            this.isScale = 0;
            this.buffText = string.Empty;
            base.ownerProperty = "pBuffs";
        }

        public string effect { get; set; }

        public int effectPoint { get; set; }

        public int isScale { get; set; }

        public string buffText { get; set; }
    }
}
