#if UNITY_EDITOR
#define UNSAFE
#endif

using Lockstep;
using obneto.game.model;
using UnityEngine;

namespace obneto.game.ls {
    public class HeroCreator {

        public static HeroAgent Create(Vector2d pos, HeroAgent src, IUnit iUnit, int level, int formationIndex) {
            var hero = Create(src.groupCtrl, pos, iUnit, level, formationIndex, HeroBornType.Eat);
            hero.CloneTouchState(src);
            return hero;
        }

        public static HeroAgent Create(GroupCtrl groupCtrl, Vector2d pos, IUnit iUnit, int level, int formationIndex, HeroBornType bornType = HeroBornType.Born) {
            SpawnType spawnType;
            if (iUnit.amTypeEnum == AmType.Air) {
                spawnType = SpawnType.AgentAir;
            } else {
                spawnType = SpawnType.Agent;
            }
            var heroAgent = AgentCreator.Create(spawnType, BattleLSScene.ls_hero) as HeroAgent;
            heroAgent.heroParam = new HeroParam() {
                iUnit = iUnit,
                level = level,
                bornType = bornType,
                formationIndex = formationIndex,
                groupCtrl = groupCtrl,
            };
            heroAgent.Initialize(pos, groupCtrl);
            return heroAgent;
        }

    }

}
