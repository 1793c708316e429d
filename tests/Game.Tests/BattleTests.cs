/*
 * Checks battle rules: the weapon/armor damage matrix, formation slots around a turning captain,
 * an aimed captain missile that knocks a group out, and how a local battle gathers commands into
 * frames. LoadTables, also used by BattleFlowTests, reads the game tables from the repository's
 * StreamingAssets. Hero and Agent build heroes from table units. Recorder and Cmd let the last
 * test push frames by hand and see in which frame each command ran.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lockstep;
using msgmodel;
using obneto.game;
using obneto.game.ls;
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // 战斗的规则: 伤害矩阵, 阵型的位置, 本地战斗的帧, 队长技导弹和出局
    public class BattleTests
    {
        internal static void LoadTables()
        {
            string root = Directory.GetCurrentDirectory();
            // Walks up from the working directory until the folder holding Game.sln is found.
            while (!File.Exists(Path.Combine(root, "Game.sln")))
            {
                root = Path.GetDirectoryName(root);
            }
            Application.SetFolders(Path.Combine(root, "src", "StreamingAssets"), Path.Combine(Path.GetTempPath(), "game-tests-data"));
            // InitLocal is run to completion on this thread: each yielded CustomYieldInstruction
            // is polled with 1 ms sleeps until it is done, and any other yield moves on at once.
            IEnumerator routine = ProtoItemManager.InitLocal();
            while (routine.MoveNext())
            {
                CustomYieldInstruction wait = routine.Current as CustomYieldInstruction;
                while (wait != null && wait.keepWaiting)
                {
                    Thread.Sleep(1);
                }
            }
        }

        static HeroData Hero(string unitId, GroupCtrl group)
        {
            // A deep clone so that turning crit off does not change the shared table entry.
            IUnit iUnit = ProtoBuf.Serializer.DeepClone(ProtoItemManager.getIItem<IUnit>(unitId));
            iUnit.crit = 0; // 不暴击
            return new HeroData(new HeroParam { iUnit = iUnit, level = 1, groupCtrl = group });
        }

        // 魔法打重甲 (法师打骑士) 是 2 倍并显示克制, 普通打无甲 (骑士打法师) 是 1 倍 (表 IDamageCalcs)
        [Fact]
        public void DamageFollowsTheWeaponArmorMatrix()
        {
            LoadTables();
            GroupCtrl red = new GroupCtrl(1), blue = new GroupCtrl(2);
            HeroData mage = Hero("法师", red), knight = Hero("骑士", blue);

            HeroDamage fromMage;
            HeroDamage.Create(out fromMage, red, mage);
            // Mage against knight is doubled: the hp change is -(2 × attack), and the counter flag
            // is set.
            Assert.Equal(-FixedMath.Mul(FixedMath.Create(2), mage.curAttack), knight.OnDamage(ref fromMage));
            Assert.True(fromMage.showBeike);

            HeroDamage fromKnight;
            HeroDamage.Create(out fromKnight, blue, knight);
            Assert.Equal(-knight.curAttack, mage.OnDamage(ref fromKnight));
            Assert.False(fromKnight.showBeike);
            // The 1× hit leaves the mage at hpMax minus the knight's attack.
            Assert.Equal(mage.hpMax - knight.curAttack, mage.hpCur);
        }

        /// <summary>
        /// Builds a hero with a body, formation index 4, the given position and facing +x, and adds
        /// it to the group.
        /// </summary>
        static HeroAgent Agent(string unitId, GroupCtrl group, Vector2d pos)
        {
            var go = new GameObject(unitId);
            HeroAgent hero = go.AddComponent<HeroAgent>();
            hero.heroBody = go.AddComponent<HeroBody>();
            hero.Setup();
            hero.heroParam = new HeroParam { iUnit = ProtoItemManager.getIItem<IUnit>(unitId), level = 1, groupCtrl = group, formationIndex = 4 };
            hero.heroData = new HeroData(hero.heroParam);
            hero.Body.Position = pos;
            hero.Body.Rotation = Vector2d.right;
            group.heroAgents.Add(hero);
            return hero;
        }

        // 近战靠前的方形队: 一行兵站在队长身后 (队长半径的 1.2 倍一格), 每个兵占离自己最近的空位, 队长转身时位置跟着转
        [Fact]
        public void FormationSlotsFollowTheCaptain()
        {
            LoadTables();
            var group = new GroupCtrl(1);
            var formation = new Formation { groupCtrl = group, type = FormationType.Right };
            // cell is one formation slot in FixedMath units, 0.6 by the formula in the comment.
            long one = FixedMath.One, cell = 39321; // 0.5 * 1.8 / 1.5
            Vector2d at = new Vector2d(3 * one, 4 * one);
            group.captain = Agent("队长", group, at);
            HeroAgent a = Agent("骑士", group, new Vector2d(one / 2, 4 * one));
            HeroAgent b = Agent("骑士", group, new Vector2d(5 * one, 4 * one));
            formation.Add(a);
            formation.Add(b);

            // Facing +x, the slots lie behind the captain at 3 - cell and 3 - 2·cell (about 2.4
            // and 1.8). b at x = 5 is nearer 2.4 and a at 0.5 nearer 1.8, so each takes its
            // closest slot.
            Assert.Equal(new Vector2d(3 * one - 2 * cell, 4 * one), formation.GetPos(a));
            Assert.Equal(new Vector2d(3 * one - cell, 4 * one), formation.GetPos(b));

            // Facing +y, the same slots turn to lie below the captain on y.
            group.captain.Body.Rotation = Vector2d.up;
            Assert.Equal(new Vector2d(3 * one, 4 * one - cell), formation.GetPos(b));
            Assert.Equal(new Vector2d(3 * one, 4 * one - 2 * cell), formation.GetPos(a));

            formation.Remove(a);
            formation.Remove(b);
            Assert.Empty(formation.lines);
        }

        // 瞄准的队长技导弹飞到瞄准的地方落下 (飞着时区域还在, 落下后收回), 伤到站在那里的敌人; 血每秒只回 1%:
        // 几发打死一个机器人的队长, 全组出局, 击杀记在放导弹的组上
        [Fact]
        public void AnAimedMissileHurtsTheGroupThereUntilItIsOut()
        {
            using (var game = new BattleFlowTests.Game())
            {
                game.Battle("danji", 120);
                LSBattleManager manager = LSBattleManager.instance;
                GroupCtrl mine = manager.groupCtrlInCtrl;
                game.player.RunFrames(4); // 机器人出生
                GroupCtrl robot = manager.groupCtrlsSorts.First(g => g != mine && g.captain);
                HeroAgent enemy = robot.captain;
                // Waits up to 10 seconds for the robot's birth protection to end, so the missiles
                // can hurt it.
                for (int i = 0; i < 100 && robot.buff_wudi; i++) game.player.RunFrames(0.1); // 出生保护过了
                Vector2d aim = new Vector2d(7 * FixedMath.One, 0);
                // Up to 20 shots. For each, the enemy is moved to the aim point 7 units right of
                // the captain, and the cooldown is cleared before firing. After 0.2 s exactly one
                // missile is active and the enemy is unhurt; after 0.6 s more the missile is gone
                // and the enemy is hurt or dead.
                for (int shot = 0; !enemy.isDead && shot < 20; shot++)
                {
                    enemy.Body.Position = mine.captain.Body.Position + aim;
                    long hp = enemy.heroData.hpCur;
                    mine.ClearCDInGuide();
                    game.player.RunFrames(0.1);
                    manager.SendCaptainSkill(mine, aim);
                    game.player.RunFrames(0.2);
                    SkillRegionAgent missile = Object.FindObjectsOfType<SkillRegionAgent>().Single(m => m.IsActive);
                    Assert.True(enemy.heroData.hpCur >= hp); // 还在飞
                    game.player.RunFrames(0.6);
                    Assert.False(missile.IsActive);
                    Assert.True(enemy.isDead || enemy.heroData.hpCur < hp);
                }
                for (int i = 0; i < 20 && robot.heroCount > 0; i++) game.player.RunFrames(0.1);
                Assert.Equal(0, robot.heroCount);
                Assert.Equal(1, mine.killCount);
            }
        }

        class Recorder : BehaviourHelper
        {
            public readonly List<string> executed = new List<string>();
            /// <summary>
            /// listenCommand is switched on in OnInitialize so that OnExecute receives commands;
            /// each one is logged as "frame:uid".
            /// </summary>
            protected override void OnInitialize() { listenCommand = true; }
            protected override void OnExecute(object command)
            {
                executed.Add(LockstepManager.FrameCount + ":" + ((Command)command).uid);
            }
        }

        static Command Cmd(int uid, bool local = false)
        {
            // A Pos Click command; local marks it like an AI command, kept out of the frame's
            // command list.
            var command = new Command { uid = uid, local = local };
            command.SetCommand(new CommandPos { type = CommandPos.Type.Click });
            return command;
        }

        // 本地战斗: 排队的命令在下一帧一起执行, 本地命令 (AI) 排在帧的命令后面; 帧里又发的命令 (引导结束) 立即执行; 暂停后不再出帧
        [Fact]
        public void LocalBattleClosesCommandsIntoFrames()
        {
            var scene = new GameObject("Scene").AddComponent<BattleLSScene>();
            Manager.curScene = scene;
            var env = new GameObject("Env");
            var start = env.AddComponent<LSBattleStart>();
            // The start component is disabled so that only SimulateFrame and Simulate below
            // advance frames.
            start.enabled = false; // 帧由测试来推
            var recorder = env.AddComponent<Recorder>();
            LSNetwork network = LSNetwork.instance;
            network.isConnected = false;
            start.DoStart();
            try
            {
                network.SendCommand(Cmd(7, true));
                network.SendCommand(Cmd(1));
                network.SendCommand(Cmd(2));
                network.SimulateFrame();
                LockstepManager.Simulate();
                // The local command 7 was sent first, yet it runs after 1 and 2, and frame 0
                // stores only the two non-local commands.
                Assert.Equal(new[] { "0:1", "0:2", "0:7" }, recorder.executed);
                Assert.Equal(2, LSFrameManager.GetFrame(0).commands.Count);

                network.SimulateFrame();
                network.SendCommand(Cmd(3));
                network.SimulateFrame();
                Assert.Equal("1:3", recorder.executed[3]);
                Assert.Single(LSFrameManager.GetFrame(1).commands);
                LockstepManager.Simulate();

                network.pauseSimulate = true;
                network.SendCommand(Cmd(4));
                network.SimulateFrame();
                Assert.Equal(4, recorder.executed.Count);
                // While paused, SimulateFrame makes no frame 2 and command 4 does not run.
                Assert.Null(LSFrameManager.GetFrame(2));
            }
            finally
            {
                // Clears the static lockstep, network and scene state so later tests start fresh;
                // tests run one at a time.
                LockstepManager.Deactivate();
                network.ClearFrameListener();
                network.isConnected = false;
                Manager.curScene = null;
                Object.Destroy(env);
                Object.Destroy(scene.gameObject);
            }
        }
    }
}
