/*
 * Builds a minimal battle scene in code from an IScene. It creates a 3D root laid flat, holding
 * the ground panels, the pool holders and a top-down orthographic main camera, plus a fog node
 * when the scene has fog. It also adds a touch child under each UIRoot on the UI layer, and an Env
 * object holding the four map edges and the LSBattleManager. Only isHaveFog and mapWidth are read
 * from the IScene.
 */
using Lockstep;
using obneto.game.model;
using PathologicalGames;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 战斗场景的包 (scenes/{IScene.prefab}) 不在这里: 场景启动时按 IScene 摆出场景里的东西, 是它说的最简单的地图 ——
    /// 平地, 宽高都是 mapWidth, 以原点为中心, 没有机关 (所以没有 LSSaverBlock):
    /// 场景的 3D 根 (layer 0 的 UIRoot, 绕 x 转 90° 平放: 它的 (x, y) 是地面的 (x, z); 地面各层面板, 战斗单位和头顶提示的池子, 俯视地面的主摄像机;
    /// 有毒雾的场景还有 duwu_node: 毒雾格子的模板 (空白的) 和它的池子, 交给场景的 BattleLSSceneInfo),
    /// 界面根下的触摸层 touch, Env (地图的四边 left/right/top/bottom, 和 LSBattleManager)
    /// </summary>
    public static class BattleLSSceneMap
    {
        /// <summary>摄像机离地面的高度和看到的半高 (LSCameraFollow 随组的大小再放大)</summary>
        private const float CameraHeight = 30f;
        private const float CameraSize = 10f;

        public static void Make(IScene iScene)
        {
            GameObject root = new GameObject("ls_scene");
            // Rotating 90° about x lays the root flat, so the root's local y maps onto world z and
            // its (x, y) becomes the ground's (x, z).
            root.transform.localEulerAngles = new Vector3(90, 0, 0);
            root.AddComponent<UIRoot>();
            root.AddComponent<UIPanel>();
            // Each ground layer is an empty child carrying its own UIPanel.
            foreach (string panel in new[] { "bg_noanim", "bg_anim1", "hero", "bg_anim2", "hero_air" })
            {
                Child(root, panel, Vector3.zero).AddComponent<UIPanel>();
            }
            foreach (string pool in new[] { "poolAgentCache", "poolAgentCacheAir", "poolHunCache", "poolBullet", "poolOverlap", "poolBgAnim2" })
            {
                Child(root, pool, Vector3.zero);
            }
            // The pivot sits CameraHeight along the root's local -z. Because the root is rotated,
            // that direction points up, so the camera ends up 30 units above the ground looking
            // straight down.
            GameObject camera = Child(Child(root, "camera_pivot", new Vector3(0, 0, -CameraHeight)), "Camera", Vector3.zero);
            camera.tag = "MainCamera";
            Camera cam = camera.AddComponent<Camera>();
            cam.orthographic = true;
            // An orthographic size of 10 shows 10 units above and below the center, 20 units in
            // all, before LSCameraFollow changes it.
            cam.orthographicSize = CameraSize;
            if (iScene.isHaveFog)
            {
                DuwuNode duwu = Child(root, "duwu_node", Vector3.zero).AddComponent<DuwuNode>();
                duwu.duwu_prefab = Child(duwu.gameObject, "duwu", Vector3.zero);
                // The template is kept inactive so that only the pooled copies appear.
                duwu.duwu_prefab.SetActive(false);
                duwu.duwu_pool = Child(duwu.gameObject, "duwu_pool", Vector3.zero).AddComponent<SpawnPool>();
                // BattleLSSceneInfo is added only in fog scenes, so other scenes have none on the
                // root.
                root.AddComponent<BattleLSSceneInfo>().duwu_node = duwu;
            }

            // Every UIRoot already on the UI layer gets a touch child. If there is no such root,
            // nothing is added.
            foreach (UIRoot uiRoot in UIRoot.list)
            {
                if (uiRoot.gameObject.layer == (int)PhysicsLayer.UI)
                {
                    Child(uiRoot.gameObject, "touch", Vector3.zero).layer = (int)PhysicsLayer.UI;
                }
            }

            // Each edge sits half the map width from the origin. For example, a mapWidth of 40
            // puts the edges at ±20 on x and on z.
            float half = iScene.mapWidth.ToFloat() / 2;
            GameObject env = new GameObject("Env");
            Child(env, "left", new Vector3(-half, 0, 0));
            Child(env, "right", new Vector3(half, 0, 0));
            Child(env, "top", new Vector3(0, 0, half));
            Child(env, "bottom", new Vector3(0, 0, -half));
            env.AddComponent<LSBattleManager>();
        }

        /// <summary>
        /// The parent is set with worldPositionStays false, so pos is local to the parent. Under
        /// the rotated root this is measured in the root's own axes.
        /// </summary>
        private static GameObject Child(GameObject parent, string name, Vector3 pos)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = pos;
            return go;
        }
    }
}
