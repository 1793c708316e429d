/*
 * Extends the environment restore for block agents. Before the base OnLateApply runs, it groups
 * agents with a positive groupId by type and then by groupId. After base placement, it calls
 * InitializeBlocks on each agent with its group and that group's first member, or with null and
 * itself when the agent is ungrouped. Every entry in agents must be a BlockAgent, or the casts
 * throw.
 */
namespace obneto.game.ls {
	using Lockstep;
	using UnityEngine;
	using System.Collections.Generic;

	public class LSSaverBlock : LSSaver {
		
		protected override void OnSave() {
			base.OnSave();
		}
		
		protected override void OnLateApply() {

			//Get All BlockAgent
			Dictionary<BlockType, Dictionary<int, List<BlockAgent>>> blockAgents = 
				new Dictionary<BlockType, Dictionary<int, List<BlockAgent>>>();
			int i = 0, j = agents.Length;
			BlockAgent blockAgent;
			for (; i < j; i++) {
				blockAgent = (BlockAgent)agents[i].Agent;
				if (blockAgent.groupId > 0) {
					Dictionary<int, List<BlockAgent>> blockAgentsGroup;
					if (!blockAgents.TryGetValue(blockAgent.type, out blockAgentsGroup)) {
						blockAgentsGroup = new Dictionary<int, List<BlockAgent>>();
						blockAgents[blockAgent.type] = blockAgentsGroup;
					}
					List<BlockAgent> list;
					if (!blockAgentsGroup.TryGetValue(blockAgent.groupId, out list)) {
						list = new List<BlockAgent>();
						blockAgentsGroup[blockAgent.groupId] = list;
					}
					list.Add (blockAgent);
				}
			}

			base.OnLateApply();

			//Init mask
			i = 0;
			Dictionary<int, List<BlockAgent>> agentsOfType;
			for (; i < j; i++) {
				blockAgent = (BlockAgent)agents[i].Agent;
				if (blockAgent.groupId > 0) {
					if (!blockAgents.TryGetValue(blockAgent.type, out agentsOfType)) {
						Debugger.LogError("type not found. type = " + blockAgent.type);
						continue;
					}
					List<BlockAgent> blockAgentsGroup;
					if (!agentsOfType.TryGetValue(blockAgent.groupId, out blockAgentsGroup)) {
						Debugger.LogError("groupId not found. groupId = " + blockAgent.groupId);
						continue;
					}
					// blockAgentsGroup[0] is the group member that comes earliest in the agents
					// array, so reordering the array changes which agent is passed as the second
					// argument.
					blockAgent.InitializeBlocks(blockAgentsGroup, blockAgentsGroup[0]);
				} else {
					blockAgent.InitializeBlocks(null, blockAgent);
				}
			}
		}
	}
}
