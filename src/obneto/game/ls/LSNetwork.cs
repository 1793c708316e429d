/*
 * Acts as the single frame source for a battle, held in a lazily created object that survives
 * scene loads. SendCommand sends each command down one of three paths: local commands wait in
 * localCommand, networked ones go to the server, and offline ones queue for SimulateFrame. Setting
 * isConnected at battle start and calling ClearFrameListener at the end both empty the queues, so
 * commands from one battle do not carry into the next. SetFrameListener must be called before
 * server frames are received.
 */
using System.Collections.Generic;
using Lockstep;
using msgmodel;
using obneto.game.tcp.pro;
using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// 战斗的帧来源.
    /// 本地战斗: 玩家的命令先排队, LSBattleStart 每个物理帧 (一秒 15 帧) 调 SimulateFrame, 把排队的命令合成当前帧交给 LSFrameManager 执行.
    /// 联网战斗: 命令发给服务器 (CSCommand), 服务器推来的帧 (DSCFrames) 交给 LSFrameManager, 有帧就往下模拟.
    /// 本地命令 (Command.local, 如 AI) 不上服务器, 在下一帧由 LSFrameManager 执行.
    /// </summary>
    public class LSNetwork : MonoBehaviour
    {
        private static LSNetwork _instance;

        public static LSNetwork instance
        {
            get
            {
                if (_instance == null)
                {
                    // Created on first access; DontDestroyOnLoad keeps the object and its queues
                    // across scene loads.
                    GameObject go = new GameObject("LSNetwork");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<LSNetwork>();
                }
                return _instance;
            }
        }

        /// <summary>本地命令: 每台客户端在同一帧各自执行</summary>
        public FastList<Command> localCommand = new FastList<Command>();

        /// <summary>本地战斗里等着合成下一帧的命令</summary>
        private readonly List<Command> _commandQueue = new List<Command>();

        private bool _isConnected;

        /// <summary>
        /// 是否联网战斗 (帧由服务器推送). 每场战斗开始时设置 (BattleLSLogic.OnStart), 同时清掉上一场的帧和命令
        /// </summary>
        public bool isConnected
        {
            get { return _isConnected; }
            set
            {
                // Any assignment, even of the same value, resets the queues, unpauses and
                // reinitializes LSFrameManager, so it belongs at battle start.
                _isConnected = value;
                _commandQueue.Clear();
                localCommand.FastClear();
                pauseSimulate = false;
                LSFrameManager.Initialize();
            }
        }

        /// <summary>暂停: 不再出新帧 (引导战斗结束时)</summary>
        public bool pauseSimulate;

        /// <summary>战斗开始后才需要表现</summary>
        public bool needUpdate
        {
            get { return LockstepManager.GameStarted; }
        }

        public void SendCommand(Command command)
        {
            // Local commands never go to the server or the offline queue, whatever the connection
            // state.
            if (command.local)
            {
                localCommand.Add(command);
            }
            else if (_isConnected)
            {
                TCP.SendIProtoObject(new CSCommand { roomId = LSBattleManager.roomId, cmd = command });
            }
            else
            {
                _commandQueue.Add(command);
            }
        }

        public void SendIProtoObject(ProtoBuf.IProtoObject obj)
        {
            TCP.SendIProtoObject(obj);
        }

        /// <summary>
        /// 本地战斗: 排队的命令合成当前帧并执行. 这一帧已执行过 (在模拟中又要立即结算) 时, 新命令补进这一帧, 只执行新命令.
        /// 战斗离开后 (帧已清掉, 大厅还在加载) 不再出帧
        /// </summary>
        public void SimulateFrame()
        {
            // No frame is produced while paused or before the game starts, so queued commands keep
            // waiting.
            if (pauseSimulate || !LockstepManager.GameStarted)
            {
                return;
            }
            int index = LockstepManager.FrameCount;
            // An existing frame at this index was already processed earlier in this step;
            // otherwise a new frame takes every queued command.
            Frame frame = LSFrameManager.GetFrame(index);
            if (frame == null)
            {
                frame = new Frame { index = index };
                frame.commands.AddRange(_commandQueue);
                _commandQueue.Clear();
                // ProcessFrame records the frame before Simulate runs it at the same index.
                LSFrameManager.ProcessFrame(frame);
                LSFrameManager.Simulate(index);
                return;
            }
            // Late commands are added to the stored frame and executed one by one right away,
            // because that frame's own run has already passed.
            for (int i = 0; i < _commandQueue.Count; i++)
            {
                frame.commands.Add(_commandQueue[i]);
                BehaviourHelperManager.Execute(_commandQueue[i]);
            }
            _commandQueue.Clear();
        }

        public void SetFrameListener()
        {
            LSMessage.ListenLoop<DSCFrames>(OnFrames);
        }

        public void ClearFrameListener()
        {
            // Stops the loop listener and drops pending commands before deactivating the frame
            // manager.
            LSMessage.ListenClear<DSCFrames>();
            _commandQueue.Clear();
            localCommand.FastClear();
            LSFrameManager.Deactivate();
        }

        /// <summary>
        /// 向服务器补要丢掉的帧 [start, end]
        /// </summary>
        public void SendGetLoseFrame(int start, int end)
        {
            TCP.SendIProtoObject(new CSGetLoseFrame { roomId = LSBattleManager.roomId, startIndex = start, endIndex = end });
        }

        /// <summary>
        /// 服务器推来的帧: 收下, 然后有下一帧就一直模拟下去
        /// </summary>
        private void OnFrames(DSCFrames frames)
        {
            // A kick leaves the battle and ignores any frames in the same message.
            if (frames.type == DSCFrames.Type.Kick)
            {
                LSBattleManager.Leave(false);
                return;
            }
            for (int i = 0; i < frames.frames.Count; i++)
            {
                LSFrameManager.ProcessFrame(frames.frames[i]);
            }
            // All received frames are recorded first, then simulation catches up through as many
            // frames as are available. Each step runs the frame manager at the current index
            // before advancing the lockstep manager. The loop also stops on pause or once the game
            // is no longer started.
            while (!pauseSimulate && LockstepManager.GameStarted && LSFrameManager.CanAdvanceFrame)
            {
                LSFrameManager.Simulate(LockstepManager.FrameCount);
                LockstepManager.Simulate();
            }
        }
    }
}
