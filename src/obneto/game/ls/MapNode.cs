/*
 * Represents one marker on a map view. Each marker is a pooled Transform whose UISprite is tinted
 * with its group's color. The constructor spawns and activates the instance, SetIndex restyles the
 * sprite by the marker's category, and Despawn returns the instance to the same pool it came from.
 */
using PathologicalGames;
using System;
using UnityEngine;
using Lockstep;
namespace obneto.game.ls
{
    class MapNode
    {
        private SpawnPool _pool;
        private Transform _prefab;

        public Transform node;
        public GroupCtrl group;
        public UISprite sprite;
        public Transform tipWidget;

        public Type type;

        /// <summary>
        /// Pool and prefab are both kept so Despawn can return node to the pool it was spawned
        /// from. Position and scale are reset after spawning, so a reused pooled instance sits at
        /// its parent's origin at unit size.
        /// </summary>
        public MapNode(GroupCtrl group, SpawnPool pool, Transform prefab)
        {
            _pool = pool;
            _prefab = prefab;
            node = Pools.Spawn<Transform>(_pool, _prefab.gameObject);
            LSUtility.SetActiveIfNot(node.gameObject, true);
            this.group = group;
            sprite = node.GetComponent<UISprite>();
            sprite.color = group.GetColor();
            node.localPosition = Vector3.zero;
            node.localScale = Vector3.one;
        }

        public void Despawn()
        {
            if (tipWidget)
            {
                tipWidget.gameObject.SetActive(false);
            }
            Pools.Despawn<Transform>(_pool, node);
        }

        /// <summary>
        /// Restyles only when the category changes, so repeated calls with the same value do
        /// nothing. A new node starts as Unknow, the enum's zero value, so SetIndex(Type.Unknow) on
        /// it is a no-op. Passing Unknow later records the type but keeps the previous look. First
        /// uses a white icon at 13x14, Self a group-colored dot at 12x12, and the four remaining
        /// categories a 6x6 dot.
        /// </summary>
        public void SetIndex(Type newType)
        {
            if (type != newType)
            {
                switch (newType)
                {
                    case Type.Unknow:
                        break;
                    case Type.First:
                        sprite.spriteName = "ui_guanjun";
                        sprite.color = Color.white;
                        sprite.SetDimensions(13, 14);
                        break;
                    case Type.Self:
                        sprite.spriteName = "yuan_small";
                        sprite.color = group.GetColor();
                        sprite.SetDimensions(12, 12);
                        break;
                    case Type.OutCamera:
                    case Type.InCamera:
                    case Type.Visible:
                    case Type.Auto:
                        sprite.spriteName = "yuan_small";
                        sprite.color = group.GetColor();
                        sprite.SetDimensions(6, 6);
                        break;
                }
                type = newType;
            }
        }

        public enum Type
        {
            Unknow,
            First,
            Self,
            OutCamera,
            InCamera,
            Visible,
            Auto,
        }
    }
}
