// Replaces the lockstep library the game was built on (stubs/Lockstep): the map grid. GridManager.Settings
// lays out Width x Height nodes of one unit from (OffsetX, OffsetY); nodes under a static body are
// unwalkable. Over it lies the influence grid the game scans: ScanNodes of 4 x 4 units, each holding the
// LSInfluencers (agents with createInfluencer) standing in it, kept current every simulation frame.
using System;

namespace Lockstep
{
	public class GridSettings
	{
		public int Width { get; private set; }
		public int Height { get; private set; }
		internal long XOffset { get; private set; }
		internal long YOffset { get; private set; }

		// useDiagonalConnections: for pathfinding, which this replacement does not do.
		public GridSettings(int width, int height, long xOffset, long yOffset, bool useDiagonalConnections)
		{
			Width = width;
			Height = height;
			XOffset = xOffset;
			YOffset = yOffset;
		}
	}

	public class GridNode
	{
		public Vector2d WorldPos { get; internal set; }
		public bool Unwalkable { get; internal set; }
	}

	public class ScanNode
	{
		public readonly FastBucket<LSInfluencer> LocatedAgents = new FastBucket<LSInfluencer>();
		public int AgentCount { get { return LocatedAgents._Count; } }
	}

	public class LSInfluencer
	{
		public LSAgent Agent { get; private set; }
		ScanNode _node;
		int _slot;

		internal LSInfluencer(LSAgent agent) { Agent = agent; }

		internal void Locate()
		{
			ScanNode node = GridManager.GetScanNodeAt(Agent.Body.Position);
			if (node == _node) return;
			Remove();
			_node = node;
			if (_node != null) _slot = _node.LocatedAgents.Add(this);
		}

		internal void Remove()
		{
			if (_node != null) _node.LocatedAgents.SafeRemoveAt(_slot, this);
			_node = null;
		}
	}

	public static class GridManager
	{
		const int ScanSize = 4;
		static GridSettings _settings;
		static ScanNode[] _scanNodes = new ScanNode[0];
		static int _scanWidth, _scanHeight;

		public static GridNode[] Grid { get; private set; }
		public static int GridSize { get { return Grid.Length; } }
		public static long OffsetX { get { return _settings.XOffset; } }
		public static long OffsetY { get { return _settings.YOffset; } }

		public static GridSettings Settings
		{
			get { return _settings; }
			set
			{
				_settings = value;
				Grid = new GridNode[value.Width * value.Height];
				for (int x = 0; x < value.Width; x++)
					for (int y = 0; y < value.Height; y++)
						Grid[x * value.Height + y] = new GridNode
						{
							WorldPos = new Vector2d(value.XOffset + FixedMath.Create(x) + FixedMath.One / 2,
								value.YOffset + FixedMath.Create(y) + FixedMath.One / 2),
						};
				Initialize();
			}
		}

		static GridManager() { Settings = new GridSettings(0, 0, 0, 0, true); }

		// Empty scan nodes for a new battle.
		internal static void Initialize()
		{
			_scanWidth = (_settings.Width + ScanSize - 1) / ScanSize;
			_scanHeight = (_settings.Height + ScanSize - 1) / ScanSize;
			_scanNodes = new ScanNode[_scanWidth * _scanHeight];
			for (int i = 0; i < _scanNodes.Length; i++) _scanNodes[i] = new ScanNode();
		}

		// The node at a world position, or null outside the map.
		public static GridNode GetNode(long x, long y)
		{
			int gx = (x - OffsetX).ToInt(), gy = (y - OffsetY).ToInt();
			if (gx < 0 || gy < 0 || gx >= _settings.Width || gy >= _settings.Height) return null;
			return Grid[gx * _settings.Height + gy];
		}

		// The scan node at scan coordinates ((world - offset) / 4), or null outside the map.
		public static ScanNode GetScanNode(int x, int y)
		{
			if (x < 0 || y < 0 || x >= _scanWidth || y >= _scanHeight) return null;
			return _scanNodes[x * _scanHeight + y];
		}

		// The scan node of a world position; positions off the map count in the nearest edge node.
		internal static ScanNode GetScanNodeAt(Vector2d position)
		{
			if (_scanNodes.Length == 0) return null;
			int x = System.Math.Min(System.Math.Max(((position.x - OffsetX) / ScanSize).ToInt(), 0), _scanWidth - 1);
			int y = System.Math.Min(System.Math.Max(((position.y - OffsetY) / ScanSize).ToInt(), 0), _scanHeight - 1);
			return _scanNodes[x * _scanHeight + y];
		}

		internal static void Block(Vector2d position, long radius)
		{
			foreach (var node in Grid)
				if (node.WorldPos.FastDistance(position) <= radius * radius) node.Unwalkable = true;
		}
	}
}
