/*
 * Config row for one scene: an icon plus the strings text_cn and text_en with their matching int
 * sizes size_cn and size_en. All are cleared at construction, and ownerProperty is "pScenes".
 */
namespace obneto.game.oldmodel
{
    public class IScene : AbstractIItem
    {
        public IScene()
        {
            this.icon = string.Empty;
            this.text_cn = string.Empty;
            this.text_en = string.Empty;
            this.size_cn = 0;
            this.size_en = 0;
            base.ownerProperty = "pScenes";
        }

        public string icon { get; set; }

        public string text_cn { get; set; }

        public string text_en { get; set; }

        public int size_cn { get; set; }

        public int size_en { get; set; }
    }
}
