using System;
using System.IO;
using UnityEngine;
using ProtoBuf;
using obneto.game.tcp.pro;
using msgmodel;
using obneto.game.model;
using obneto.game.ls;

namespace obneto.game
{
    /// <summary>
    /// Holds the logged-in player's state in static fields and moves the client into play. SetUser
    /// builds the UserProfile once from a server User, UpdateUser merges later User snapshots into
    /// it, and Clear drops it so the next SetUser builds a new one. EnterGame reads the profile to
    /// report it to the SDK and analytics, then loads either the main scene or the guide.
    /// </summary>
    public class UserManager
    {
        public UserManager()
        {
        }
        static ClientProfile _clientProfile;
        static UserProfile _userProfile;

        public static GlobalDefinition _golbalDef;

        public static void SetClientProfile(ClientProfile value)
        {
            _clientProfile = value;
        }
        public static ClientProfile GetClientProfile()
        {
            return _clientProfile;
        }

        public static UserProfile SetUser(User value)
        {
            if (value == null)
            {
                Debug.LogError("Set user is null");
                return null;
            }
            // If a profile already exists, it is returned unchanged and value is ignored. Later
            // changes must go through UpdateUser or come after Clear.
            if (_userProfile == null)
            {
                _userProfile = new UserProfile(value);
                _userProfile.InitPMap();

                // A ladderId of 0 counts as unset and is filled with the shortId of a ladder row
                // fetched by a fixed name.
                if (_userProfile.ladderId == 0)
                {
                    ILadder ladder = ProtoItemManager.getIItem<ILadder>("塑料");
                    _userProfile.ladderId = ladder.shortId;
                }
                if (string.IsNullOrEmpty(_userProfile.header))
                {
                    _userProfile.header = "touxiang_1";
                }
            }
            return _userProfile;
        }

        public static void UpdateUser(User value)
        {
            if (value == null)
            {
                Debug.LogError("update user is null");
                return;
            }
            // When no profile exists yet, the update becomes the first SetUser.
            if (_userProfile == null)
            {
                SetUser(value);
                return;
            }
            MemoryStream temp = new MemoryStream();
            // Serializing value and merging the bytes into the existing user follows protobuf
            // merge rules: fields present in value overwrite the old ones, and repeated fields are
            // appended.
            Serializer.Serialize(temp, value);
            // The stream is rewound so that Merge reads it from the start.
            temp.Position = 0;
            Serializer.Merge(temp, _userProfile.user);
            temp.Dispose();
            temp.Close();
        }

        public static void Clear()
        {
            _userProfile = null;
        }

        public static UserProfile GetUserProfile()
        {
            return _userProfile;
        }

        public static GlobalDefinition GetGlobalDef(bool option_create)
        {
            // Passing true replaces the definition with a new instance on every call. Passing
            // false returns the current one, which stays null until a call with true.
            if (option_create == true)
            {
                _golbalDef = new GlobalDefinition();
            }
            return _golbalDef;
        }

        public static void EnterGame(UIRootLoading loading)
        {
            Manager.loadingObj = loading;
            if (GetUserProfile() != null)
            {
                UserProfile playerInfo = GetUserProfile();
                String ljUserId = playerInfo.player_guid.ToString();
                G6SDKManage.LoginFinishSendStatisticsSDKUserId(ljUserId, playerInfo.name);

                Gateway gateway = GatewayUtil.GetGateway();
                if (gateway != null)
                {
                    TDGA.SetAccountServer(gateway.name);
                }

                // A guideVar of zero or less sends the player to the guide battle instead of the
                // main scene.
                if (GetUserProfile().guideVar > 0)
                {
                    Manager.LoadLevel(SceneType.MAIN, null);
                }
                else
                {
                    LSBattleManager.EnterGuide();
                }
            }
        }

        public static void LeaveGame(UIRootLoading loading)
        {
            Manager.LoadLevel(SceneType.COVER, null);
        }

        public static void HandleActionresult(HttpAction action)
        {
        }

        public static int GetUserItemNum(int shortId)
        {
            UserProfile userProfile = _userProfile;

            int len = userProfile.items.Count;
            for (int i = 0; i < len; i++)
            {
                Item items = userProfile.items[i];
                if (items.itemId == shortId)
                {
                    return items.num;
                }
            }
            return 0;
        }
    }

}
