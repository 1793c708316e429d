// The game server stand-in (not the game's server): the online battle's relay, a plain one with no game rules. A team
// leader's CSReqFight (TeamMode) makes a room of his team: each member gets DSCReqFight{networkType Online} and
// DSCStartBattle (the room, his uid = his place in the team, a seed, a scene of the leader's ILadder.teamScenes, the
// scene's battleTime in frames). A member's CSLoadMapDataOver puts his group's Create (his name, skin and line-up from
// his profile) into the next frame; once all have loaded, the room sends one DSCFrames 15 times a second with the
// commands (CSCommand) that came in during that frame, and in the frame of the room's time End. CSGetLoseFrame gets
// the frames asked for again. Any other CSReqFight gets the generic answer (DSCReqFight{Local}).
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using msgmodel;
using obneto.game.model;
using obneto.game.tcp.pro;

namespace GameServer
{
	public partial class Server
	{
		const int FramesPerSecond = 15;
		readonly Dictionary<uint, Room> _rooms = new Dictionary<uint, Room>();
		uint _lastRoom;

		class Room
		{
			public uint id;
			public int time;                                  // frames
			public List<ulong> players;                       // uid = index
			public readonly HashSet<ulong> loaded = new HashSet<ulong>();
			public readonly List<Command> next = new List<Command>();
			public readonly List<Frame> frames = new List<Frame>();
		}

		[Answer]
		void ReqFight(Session session, CSReqFight request)
		{
			int team = TeamOf(session.player);
			List<ulong> members = Members(team);
			if (request.fight_type != CSReqFight.Type.TeamMode || members.Count == 0 || members[0] != session.player)
			{
				Send(session, Messages.Answer(typeof(DSCReqFight), request));
				return;
			}
			LoadTables();
			User leader = ProfileOf(session.player);
			ILadder ladder = leader == null ? null : ProtoItemManager.getIItem<ILadder>(leader.ladderId);
			IScene scene = ladder == null || ladder.teamScenes.Count == 0 ? null : ProtoItemManager.getIItem<IScene>(ladder.teamScenes[new System.Random().Next(ladder.teamScenes.Count)]);
			if (scene == null)
			{
				Send(session, new DSCReqFight { code = ResponseCode.fail });
				return;
			}
			var room = new Room { id = Interlocked.Increment(ref _lastRoom), time = scene.battleTime * FramesPerSecond, players = members };
			lock (_rooms) _rooms.Add(room.id, room);
			lock (_teams) _teams.Remove(team);
			uint seed = (uint)new System.Random().Next();
			for (int uid = 0; uid < members.Count; uid++)
			{
				SetState(members[uid], OnlineStat.fighting);
				Push(members[uid], new DSCReqFight { code = ResponseCode.success, networkType = NetworkType.Online });
				Push(members[uid], new DSCStartBattle { roomId = room.id, uid = uid, roomTime = room.time, randomSeed = seed, scene_id = scene.shortId, room_guid = room.id });
			}
		}

		[Answer]
		void LoadMapDataOver(Session session, CSLoadMapDataOver over)
		{
			Send(session, new SCLoadMapDataOver());
			Room room = RoomOf(over.roomId);
			User user = ProfileOf(session.player);
			if (room == null || user == null) return;
			var profile = new UserProfile(user);
			var create = new CommandGroupCreate { name = user.name, skinId = user.skinId };
			profile.GetKingList(create.kingList, create.kingListLv);
			profile.GetSoldiers(create.soldierList, create.soldierListLv);
			create.curGroupIndex = profile.GetBatGroup(create.bat_group);
			var command = new Command { uid = room.players.IndexOf(session.player) };
			command.SetCommand(create);
			bool all;
			lock (room)
			{
				if (!room.loaded.Add(session.player)) return;
				room.next.Add(command);
				all = room.loaded.Count == room.players.Count;
			}
			if (all) new Thread(() => Run(room)) { IsBackground = true }.Start();
		}

		[Answer]
		void Command(Session session, CSCommand request)
		{
			Room room = RoomOf(request.roomId);
			if (room == null || request.cmd == null) return;
			lock (room) room.next.Add(request.cmd);
		}

		[Answer]
		void GetLoseFrame(Session session, CSGetLoseFrame request)
		{
			Room room = RoomOf(request.roomId);
			if (room == null) return;
			var lost = new DSCFrames { type = DSCFrames.Type.Cache };
			lock (room) lost.frames.AddRange(room.frames.Where(f => f.index >= request.startIndex && f.index <= request.endIndex));
			Send(session, lost);
		}

		Room RoomOf(uint id)
		{
			Room room;
			lock (_rooms) return _rooms.TryGetValue(id, out room) ? room : null;
		}

		// The room's frames, 15 a second, up to its End (or until none of its players is connected); its players go
		// back online then.
		void Run(Room room)
		{
			Stopwatch clock = Stopwatch.StartNew();
			for (int index = 0; index <= room.time; index++)
			{
				lock (_online)
				{
					if (!room.players.Any(_online.ContainsKey)) break;
				}
				int wait = (int)(index * 1000L / FramesPerSecond - clock.ElapsedMilliseconds);
				if (wait > 0) Thread.Sleep(wait);
				var frame = new Frame { index = index };
				lock (room)
				{
					frame.commands.AddRange(room.next);
					room.next.Clear();
					if (index == room.time)
					{
						var end = new Command { uid = 0 };
						end.SetCommand(new CommandGroupOperation { type = CommandGroupOperation.Type.End });
						frame.commands.Add(end);
					}
					room.frames.Add(frame);
				}
				var push = new DSCFrames();
				push.frames.Add(frame);
				foreach (ulong player in room.players) Push(player, push);
			}
			foreach (ulong player in room.players) SetState(player, OnlineStat.online);
			_options.Log("room " + room.id + " ended");
		}
	}
}
