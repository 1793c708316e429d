using PathologicalGames;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 场景里毒雾 (缩圈) 的格子模板和它的池子
    /// </summary>
    public class DuwuNode : MonoBehaviour
    {
        /// <summary>
        /// Public so Unity serializes both from the scene object.
        /// </summary>
        public GameObject duwu_prefab;
        public SpawnPool duwu_pool;
    }
}
