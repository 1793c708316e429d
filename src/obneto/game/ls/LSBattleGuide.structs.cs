/*
 * Declares the guide's shared types: spawn descriptions for the scripted enemy group and the
 * trigger kinds that event scripts switch on.
 */
using obneto.game.model;
using obneto.game.tcp.pro;
using Lockstep;
using msgmodel;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 新手引导
    /// </summary>
    public partial class LSBattleGuide : BehaviourHelper
    {
        /// <summary>
        /// One scripted unit: a target position, a rotation built with ToRotation, and the unit and
        /// level passed to HeroCreator.Create.
        /// </summary>
        protected struct CreateInfo
        {
            public Vector2d pos;
            public Vector2d rot;
            public IUnit unit;
            public int level;
        }

        //--------------------- 引导类型 ---------------------
        public enum GuideType
        {
            濒死时技能引导,
            吃完豆出兵种介绍,
            遇敌时列阵引导,
            交战时集火引导,
            兵种升级时引导,
            弹出战斗死亡界面,
            击杀指挥官,
            遇见新兵种,
        }
    }
}
