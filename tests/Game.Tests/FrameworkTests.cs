/*
 * Checks how the framework classes behave across frames of the engine loop: delayed calls, the two
 * kinds of coroutine across a scene load, settings saved to disk, pooled sounds, and asynchronous
 * loads from bundles. Each test advances time only through RunFrames, which steps PlayerLoop in
 * real time. Engine state is global and shared, so a test that changes it, such as the save
 * folder, puts it back at the end.
 */
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using obneto.game;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    // 框架类在引擎替身的帧循环里的规则(共用引擎的全局状态，同一个类里依次运行)
    public class FrameworkTests
    {
        /// <summary>
        /// The do-while runs at least one frame even when seconds is 0. The 5 ms sleep lets
        /// wall-clock time pass, so RunFrames(0.1f) runs about 20 frames.
        /// </summary>
        static void RunFrames(float seconds)
        {
            var clock = Stopwatch.StartNew();
            do
            {
                PlayerLoop.RunFrame();
                Thread.Sleep(5);
            }
            while (clock.Elapsed.TotalSeconds < seconds);
        }

        // CallWait 的回调在等待之后才调用，之前不调用
        [Fact]
        public void CallWaitRunsAfterTheWaitAndNotBefore()
        {
            bool called = false;
            Scheduler.CallWait(0.3f, () => called = true);
            // After 0.1 s the 0.3 s wait has not run out. Another 0.4 s brings the total to at
            // least 0.5 s, past the wait.
            RunFrames(0.1f);
            Assert.False(called);
            RunFrames(0.4f);
            Assert.True(called);
        }

        /// <summary>
        /// The count lives in a one-element array so the test can read the value the iterator keeps
        /// incrementing. An iterator cannot take a ref parameter.
        /// </summary>
        static IEnumerator Count(int[] counter)
        {
            while (true)
            {
                counter[0]++;
                yield return null;
            }
        }

        // 切场景后 StartCoroutin 的协程还在跑，StartCoroutinInScene 的停了
        [Fact]
        public void GameCoroutinesOutliveASceneLoadAndSceneCoroutinesDoNot()
        {
            int[] game = { 0 }, inScene = { 0 };
            Scheduler.StartCoroutin(Count(game));
            Scheduler.StartCoroutinInScene(Count(inScene));
            SceneManager.LoadScene("main");
            // The first 0.1 s lets the scene load take effect. The counts are read only after it,
            // so the second window shows which coroutine still advances.
            RunFrames(0.1f);
            int g = game[0], s = inScene[0];
            RunFrames(0.1f);
            Assert.True(game[0] > g);
            Assert.Equal(s, inScene[0]);
        }

        // 存下的设置在游戏重启(重新读设置文件)后还在
        [Fact]
        public void SaveKeepsAValueAcrossARestart()
        {
            // A random temp folder means no earlier save file exists there.
            string run = Path.Combine(Path.GetTempPath(), "fw-save-" + Path.GetRandomFileName());
            string other = run + "-other";
            Application.SetFolders(null, run);
            Save.SetInt("g6-lang", 2);
            Save.SetBool("hasGuideSiwang", true);
            Save.SaveNow();
            Application.SetFolders(null, other);
            // Pointing at another folder rereads the settings, so the key is missing there. The
            // values read back afterwards therefore come from the file SaveNow wrote, not from
            // memory.
            Assert.False(Save.HasKey("g6-lang"));
            Application.SetFolders(null, run);
            Assert.Equal(2, Save.GetInt("g6-lang", 0));
            Assert.True(Save.GetBool("hasGuideSiwang", false));
            // Puts the folders back so later tests in the process use the default location.
            Application.SetFolders(null, null);
        }

        // 播完的音效回到池里，下一个音效用的是它
        [Fact]
        public void PoolsGiveBackAFinishedSound()
        {
            var sound = new AssetName("battle/sound", "zd_eat");
            Transform pool = Pools.audioPool.transform;
            Pools.SpawnSound(sound, Vector3.zero);
            int count = pool.childCount; // 之前的战斗可能在池里预先放了一些
            Assert.Single(pool.Cast<Transform>(), t => t.gameObject.activeSelf);
            RunFrames(0.3f);
            Assert.DoesNotContain(pool.Cast<Transform>(), t => t.gameObject.activeSelf);
            Pools.SpawnSound(sound, Vector3.zero);
            // An unchanged child count means the finished sound's object was reused rather than a
            // new one added.
            Assert.Equal(count, pool.childCount);
            Assert.Single(pool.Cast<Transform>(), t => t.gameObject.activeSelf);
        }

        // 异步加载从包里取到资源后在下一帧交给回调
        [Fact]
        public void AsyncLoadHandsTheBundlesAssetToTheCallback()
        {
            Object asset = null;
            Async.Load(new AssetName("ui/package", "ui_zhujiemian"), o => asset = o);
            // 0.05 s covers at least the one frame after which the callback runs.
            RunFrames(0.05f);
            Assert.NotNull(asset);
            Assert.Equal("ui_zhujiemian", asset.name);
        }
    }
}
