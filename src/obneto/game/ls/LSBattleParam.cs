/*
 * Bundles the parameters of one lockstep battle: battle kind, fight mode, controlled uid, random
 * seed, scene, room data and an optional replay. The constructor is private, so instances come
 * only from the Create factories for local, training, network, replay and guide battles. Each
 * factory fills the fields for its source and then calls Init, which derives roomTime from the
 * scene when no room time was supplied. The local, training and network factories return null when
 * no scene can be resolved. Every property is read-only except roomTime and dscRegFight.
 */
using System.IO;
using obneto.game.model;
using obneto.game.tcp.pro;
using Lockstep;
using ProtoBuf;
using UnityEngine;
using msgmodel;

namespace obneto.game.ls {
	[ProtoContract]
	public class LSBattleParam {
		/// <summary>
		/// -1 marks that no unit is controlled; it is the field's default, and isCtrlUidNone tests
		/// for it.
		/// </summary>
		public const int CtrlUidNone = -1;

		/// <summary>
		/// Local, training and guide battles all control uid 0.
		/// </summary>
		public const int CtrlUidStart = 0;

		private LSBattleType _type;

		private CSReqFight.Type _fightType;

		private int _ctrlUid = -1;

		private uint _seed;

		private Replay _replay;

		private uint _roomId;

		private int _roomTime;

		private ulong _roomGuid;

		private IScene _iScene;

		private DSCReqFight _dscReqFight;

		private LSBattleParam()
		{
		}

		public static LSBattleParam CreateLocal(CSReqFight.Type type = CSReqFight.Type.SingleMode, LSBattleType battleType = LSBattleType.Local)
		{
			UserProfile userProfile = UserManager.GetUserProfile();
			// In debug mode, or when no profile exists, the default scene is used and no ladder
			// lookup happens. Random.Range(int, int) excludes its upper bound, so the seed lies in
			// 0 to int.MaxValue-1 and converts to uint unchanged.
			if (LSSetting.Debug || userProfile == null)
			{
				LSBattleParam lSBattleParam = new LSBattleParam
				{
					_type = battleType,
					_ctrlUid = 0,
					_seed = (uint)Random.Range(0, int.MaxValue),
					_iScene = LSData.GetDefaultScene(),
					_fightType = type
				};
				lSBattleParam.Init();
				return lSBattleParam;
			}
			IScene iScene = null;
			if (type == CSReqFight.Type.SurvivalMode)
			{
				// Survival mode uses a fixed scene whatever the player's ladder is.
				iScene = LSData.DefaultSurvivalScene();
			}
			else
			{
				// Other modes pick a random solo scene from the player's ladder; with 3 solo
				// scenes, Random.Range(0, 3) yields index 0, 1 or 2.
				ILadder lADDER = ProtoItemManager.getIItem<ILadder>(userProfile.ladderId);
				// A missing ladder or an empty scene list gives null instead of a battle.
				if (lADDER == null || lADDER.soloScenes.Count == 0)
				{
					return null;
				}
				string text = lADDER.soloScenes[Random.Range(0, lADDER.soloScenes.Count)];
				iScene = ProtoItemManager.getIItem<IScene>(text);
			}
			// A scene id that does not resolve also yields null.
			if (iScene == null)
			{
				return null;
			}
			LSBattleParam lSBattleParam2 = new LSBattleParam
			{
				_type = battleType,
				_fightType = type,
				_ctrlUid = 0,
				_seed = (uint)Random.Range(0, int.MaxValue),
				_iScene = iScene
			};
			lSBattleParam2.Init();
			return lSBattleParam2;
		}

		/// <summary>
		/// Uses the same ladder-based scene choice as CreateLocal's non-survival path, but with no
		/// debug fallback: a missing profile returns null, and the fight type is fixed to
		/// SingleMode.
		/// </summary>
		public static LSBattleParam CreateTrain()
		{
			UserProfile userProfile = UserManager.GetUserProfile();
			if (userProfile == null)
			{
				return null;
			}
			IScene iScene = null;
			ILadder lADDER = ProtoItemManager.getIItem<ILadder>(userProfile.ladderId);
			if (lADDER == null || lADDER.soloScenes.Count == 0)
			{
				return null;
			}
			string text = lADDER.soloScenes[Random.Range(0, lADDER.soloScenes.Count)];
			iScene = ProtoItemManager.getIItem<IScene>(text);
			if (iScene == null)
			{
				return null;
			}
			LSBattleParam lSBattleParam = new LSBattleParam
			{
				_type = LSBattleType.Train,
				_fightType = CSReqFight.Type.SingleMode,
				_ctrlUid = 0,
				_seed = (uint)Random.Range(0, int.MaxValue),
				_iScene = iScene
			};
			lSBattleParam.Init();
			return lSBattleParam;
		}

		/// <summary>
		/// The controlled uid, seed, room id, room time and room guid are copied from the server's
		/// DSCStartBattle, and only the scene is resolved locally. A nonzero server roomTime is
		/// kept by Init.
		/// </summary>
		public static LSBattleParam CreateNetwork(DSCStartBattle battle, CSReqFight.Type fightType)
		{
			IScene iScene = ProtoItemManager.getIItem<IScene>(battle.scene_id);
			if (iScene == null)
			{
				return null;
			}
			LSBattleParam lSBattleParam = new LSBattleParam
			{
				_type = LSBattleType.Network,
				_ctrlUid = battle.uid,
				_seed = battle.randomSeed,
				_roomId = battle.roomId,
				_roomTime = battle.roomTime,
				_roomGuid = battle.room_guid,
				_iScene = iScene,
				_fightType = fightType
			};
			lSBattleParam.Init();
			return lSBattleParam;
		}

		/// <summary>
		/// Deserializes a protobuf Replay from the stream's current position. Init reads the scene,
		/// so the replay's scene id must resolve.
		/// </summary>
		public static LSBattleParam CreateReplay(MemoryStream stream)
		{
			Replay replay = Serializer.Deserialize<Replay>(stream);
			LSBattleParam lSBattleParam = new LSBattleParam
			{
				_type = LSBattleType.Replay,
				_ctrlUid = replay.ctrlUid,
				_seed = replay.seed,
				_iScene = ProtoItemManager.getIItem<IScene>(replay.iSceneId),
				_replay = replay,
				_fightType = (CSReqFight.Type)replay.fightType
			};
			lSBattleParam.Init();
			return lSBattleParam;
		}

		/// <summary>
		/// The seed is fixed at 0, and fightType keeps its default value.
		/// </summary>
		public static LSBattleParam CreateGuide()
		{
			LSBattleParam lSBattleParam = new LSBattleParam
			{
				_type = LSBattleType.Guide,
				_ctrlUid = 0,
				_seed = 0u,
				_iScene = LSData.GetGuideScene()
			};
			lSBattleParam.Init();
			return lSBattleParam;
		}

		private void Init()
		{
			// Runs when roomTime is still 0, which covers every factory except a network battle
			// whose server sent a nonzero time. The value is the scene's battleTime times
			// LSConst._1S_DeltaFrame; for example, 120 and 20 give 2400. _iScene must be non-null
			// here.
			if (_roomTime == 0)
			{
				_roomTime = _iScene.battleTime * LSConst._1S_DeltaFrame;
			}
		}

		public LSBattleType type
		{
			get
			{
				return _type;
			}
		}

		public CSReqFight.Type fightType
		{
			get
			{
				return _fightType;
			}
		}

		public int ctrlUid
		{
			get
			{
				return _ctrlUid;
			}
		}

		public bool isCtrlUidNone
		{
			get
			{
				return _ctrlUid == -1;
			}
		}

		public uint seed
		{
			get
			{
				return _seed;
			}
		}

		public uint roomId
		{
			get
			{
				return _roomId;
			}
		}

		public int roomTime
		{
			get
			{
				return _roomTime;
			}
			set
			{
				_roomTime = value;
			}
		}

		public ulong roomGuid
		{
			get
			{
				return _roomGuid;
			}
		}

		public IScene iScene
		{
			get
			{
				return _iScene;
			}
		}

		public Replay replay
		{
			get
			{
				return _replay;
			}
		}

		/// <summary>
		/// No factory sets this value; it is assigned after creation.
		/// </summary>
		public DSCReqFight dscRegFight
		{
			get
			{
				return _dscReqFight;
			}
			set
			{
				_dscReqFight = value;
			}
		}

		/// <summary>
		/// Guide alone does not count as local; only LocalGuide is both local and guide.
		/// </summary>
		public bool isLocalBattle
		{
			get
			{
				return _type == LSBattleType.Local || _type == LSBattleType.Train || _type == LSBattleType.LocalGuide;
			}
		}

		public bool isGuide
		{
			get
			{
				return _type == LSBattleType.Guide || _type == LSBattleType.LocalGuide;
			}
		}
	}
}
