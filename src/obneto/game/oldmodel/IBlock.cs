/*
 * Config row for one block: type, layer, prefab name, a canCross flag, an effect code and three
 * lists. activeRect, collideRect and value start as empty lists, and no length is enforced on any
 * of them, so a rectangle list may hold any number of ints.
 */
namespace obneto.game.oldmodel
{
    using System.Collections.Generic;

    public class IBlock : AbstractIItem
    {
        public IBlock()
        {
            this.type = 0;
            this.layer = 0;
            this.activeRect = new List<int>();
            this.prefab = string.Empty;
            this.canCross = false;
            this.collideRect = new List<int>();
            this.effect = 0;
            this.value = new List<float>();
            base.ownerProperty = "pBlocks";
        }

        public int type { get; set; }

        public int layer { get; set; }

        public List<int> activeRect { get; set; }

        public string prefab { get; set; }

        public bool canCross { get; set; }

        public List<int> collideRect { get; set; }

        public int effect { get; set; }

        public List<float> value { get; set; }
    }
}
