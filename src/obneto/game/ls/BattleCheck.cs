/*
 * Logs the local battle result when the server marks this player's result hash as not OK. For each
 * matching entry in the server's player list, it writes one error with the room, uid, current
 * lockstep frame, local hash and server hash. One line follows for each group in the request.
 */
using msgmodel;

namespace obneto.game.ls
{
    /// <summary>
    /// 战斗结算的校验: 服务器比对各玩家上报的结果哈希, 自己的和别人的不一致 (不同步) 或超时时, 把本地的结算数据记下来查问题
    /// </summary>
    public static class BattleCheck
    {
        public static void PushDebugData(CSBattleResult request, SCBattleResult result, int hash, GroupCtrl player)
        {
            for (int i = 0; i < result.sBatInfo.Count; i++)
            {
                SCBattleResult.PlayerBatInfo info = result.sBatInfo[i];
                // Skips entries for other players and entries marked OK. If the player appears
                // more than once, each bad entry is logged separately.
                if (info.uid != player.uid || info.hashType == SCBattleResult.PlayerBatInfo.HashType.OK)
                {
                    continue;
                }
                var sb = new System.Text.StringBuilder();
                sb.AppendFormat("battle check {0}: room {1}, uid {2}, frame {3}, hash {4}, server hash {5}",
                    info.hashType, request.roomId, request.uid, Lockstep.LockstepManager.FrameCount, hash, info.hash);
                for (int j = 0; j < request.groups.Count; j++)
                {
                    CSBattleResult.Group group = request.groups[j];
                    sb.AppendFormat("\n  group {0} {1}: score {2}/{3}, kill {4}, be killed {5}, damage {6}, eat {7}",
                        group.uid, group.name, group.scoreCur, group.scoreMax, group.killCount, group.beKillCount,
                        group.damageValue, group.eatHunCount);
                }
                Debugger.LogError(sb.ToString());
            }
        }
    }
}
