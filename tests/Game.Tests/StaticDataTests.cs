/*
 * Loads the static data tables from the repository's src/StreamingAssets/Model files and checks
 * how rows are looked up. Each coroutine is driven to completion on the test thread. Rows are
 * found by id and by shortId, and an id that is missing or belongs to another table gives null. A
 * whole table is fetched by its container name and ladders are fetched by level. A second load
 * hands back the very same row objects.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using obneto.game.model;
using obneto.game.tcp.pro;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StaticDataTests
    {
        // 表从 src/StreamingAssets/Model 的文件加载: 按 id 与 shortId 取行, 找不到或别的表的行为 null, 按容器名取整表
        [Fact]
        public void TablesLoadFromTheShippedFiles()
        {
            string root = Directory.GetCurrentDirectory();
            // Walks up parent folders from the working directory until one holds Game.sln, so the
            // test finds the repository from any output folder depth.
            while (!File.Exists(Path.Combine(root, "Game.sln")))
            {
                root = Path.GetDirectoryName(root);
            }
            // The StreamingAssets folder must be set before InitLocal runs, because the tables are
            // read from there.
            Application.SetFolders(Path.Combine(root, "src", "StreamingAssets"), Path.Combine(Path.GetTempPath(), "game-tests-data"));
            Run(ProtoItemManager.InitLocal());

            ILadder ladder = ProtoItemManager.getIItem<ILadder>("塑料");
            Assert.Equal(1, ladder.level);
            Assert.Contains("塑料关卡-1", ladder.soloScenes);
            Assert.Same(ladder, ProtoItemManager.getIItem<ILadder>(ladder.shortId));
            Assert.Equal(64L << 16, ProtoItemManager.getIItem<IScene>(ladder.soloScenes[0]).mapWidth);
            Assert.Equal("OK", ProtoItemManager.getIItem<IText>("确定").text_en);

            Assert.Null(ProtoItemManager.getIItem<ILadder>("没有这一行"));
            Assert.Null(ProtoItemManager.getIItem<IScene>("塑料"));
            IScene scene;
            // The shortId belongs to a ladder row, so asking for it as a scene fails instead of
            // converting the row.
            Assert.False(ProtoItemManager.TryGetIItem(ladder.shortId, out scene));

            List<ILadder> ladders = ProtoItemManager.getGroup<List<ILadder>>("ILadders");
            Assert.Equal(ladders.Count, ProtoItemManager.LaddersCount());
            Assert.Equal("青铜-2", ProtoItemManager.GetLadderByLevel(2).id);
            // Levels past the last ladder give null rather than the top ladder.
            Assert.Null(ProtoItemManager.GetLadderByLevel(ladders.Count + 1));
            Assert.Contains(ProtoItemManager.getGroup<List<IText>>("ITexts"), t => t.id.StartsWith("快捷短语"));

            Run(ProtoItemManager.InitLocal()); // 战斗场景再调一次: 已加载, 不重读
            Assert.Same(ladder, ProtoItemManager.getIItem<ILadder>("塑料"));
        }

        /// <summary>
        /// Stands in for Unity's coroutine scheduler. Each MoveNext runs to the next yield. A
        /// yielded CustomYieldInstruction blocks the thread in 1 ms sleeps until keepWaiting is
        /// false. Any other yielded value is passed over at once.
        /// </summary>
        static void Run(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                CustomYieldInstruction wait = routine.Current as CustomYieldInstruction;
                while (wait != null && wait.keepWaiting)
                {
                    Thread.Sleep(1);
                }
            }
        }
    }
}
