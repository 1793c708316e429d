/*
 * Prepares the battle for its mode: during setup in guide mode it moves the scene's camera
 * follower to a fixed spot. On start it sets the network's connected flag; in network mode it also
 * registers the frame listener and reports map loading done for this room and user. Either way it
 * then calls the scene's OnConnected.
 */
using UnityEngine;
using Lockstep;
using BehaviorDesigner.Runtime;

namespace obneto.game.ls
{
    public class BattleLSLogic : Logic
    {
        public BattleLSLogic()
        {
        }

        public override void OnSteup()
        {
            if (LSBattleManager.curType == LSBattleType.Guide)
            {
                Manager.GetScene<BattleLSScene>().cameraFollow.transform.localPosition = new UnityEngine.Vector3(-6.61f, 11.73f);
            }
        }

        public override void OnStart()
        {
            if (LSBattleManager.curType == LSBattleType.Network)
            {
                LSNetwork.instance.isConnected = true;
                LSNetwork.instance.SetFrameListener();
                SendCSLoadMapDataOver(new msgmodel.CSLoadMapDataOver()
                {
                    roomId = LSBattleManager.curParam.roomId,
                    uid = LSBattleManager.curParam.ctrlUid,
                });
                // OnConnected runs straight after the send, without waiting for the server's
                // reply.
                Manager.GetScene<BattleLSScene>().OnConnected();
            }
            else
            {
                LSNetwork.instance.isConnected = false;
                Manager.GetScene<BattleLSScene>().OnConnected();
            }
        }

        private void SendCSLoadMapDataOver(msgmodel.CSLoadMapDataOver request)
        {
            Debugger.Log("Send CSLoadMapDataOver.");
            // A null response makes the same request object be sent again, so retries repeat until
            // a non-null reply arrives.
            LSMessage.Send<msgmodel.SCLoadMapDataOver>(request, (response) =>
            {
                if (response == null)
                {
                    SendCSLoadMapDataOver(request);
                }
            }, true);
        }

    }
}
