/*
 * Lazily loads the main UI atlases, caches one per type, and maps each type to a fixed asset path.
 */
using System.Collections.Generic;
using UnityEngine;

namespace obneto.game
{
    /// <summary>
    /// 主界面的图集：通用、国王头像、兵种头像，第一次用时加载
    /// </summary>
    public static class MainAtlas
    {
        public enum Type
        {
            Common,
            King,
            Soldier,
        }

        private static readonly Dictionary<Type, UIAtlas> _atlas = new Dictionary<Type, UIAtlas>();

        public static UIAtlas GetAtlas(Type type)
        {
            UIAtlas atlas;
            // A missing entry, or a cached atlas that is null or destroyed, triggers a reload, so
            // a failed load is tried again on the next call.
            if (!_atlas.TryGetValue(type, out atlas) || atlas == null)
            {
                GameObject go = Pools.Load(GetPath(type)) as GameObject;
                atlas = go != null ? go.GetComponent<UIAtlas>() : null;
                _atlas[type] = atlas;
            }
            return atlas;
        }

        static string GetPath(Type type)
        {
            switch (type)
            {
                case Type.King:
                    return "ui/main/atlas_guowang";
                case Type.Soldier:
                    return "ui/main/atlas_bingzhong";
                // Common, and any value not listed, use the main atlas.
                default:
                    return "ui/main/atlas_main";
            }
        }
    }
}
