/*
 * Answers spatial queries by walking GridManager scan nodes around a point. Each method turns the
 * position plus or minus a radius into a range of grid cells and visits every allocated influencer
 * in those cells. It keeps agents on the wanted layer that pass the team and caller checks, and
 * returns the best one by distance, hit points or a caller score. No state is kept between calls
 * except bufferAgents, which ScanEnemys reuses as its default result list.
 */
namespace obneto.game.ls {

	using Lockstep;
	using UnityEngine;

	public class LSInfluenceManager {

		/// <summary>
		/// Cached so that ScanHun passes the same delegate on every call instead of converting the
		/// method group each time.
		/// </summary>
		private static EatFilter<object> _filterHun = LSInfluenceManager.FilterHun;
		/// <summary>
		/// Scans the hun.
		/// </summary>
		/// <returns>The hun.</returns>
		/// <param name="hero">Hero.</param>
		/// <param name="radius">Radius.</param>
		public static HunAgent ScanHun(HeroAgent hero, long radius) {
			// Returns the nearest agent on the Hun layer within radius, since FilterHun accepts
			// every candidate. The cast relies on only HunAgent objects using that layer.
			return (HunAgent)ScanEat(hero, radius, _filterHun, null, 1 << (int)LayerType.Hun);
		}
		
		private static bool FilterHun(Agent eat, object param) {
			return true;
		}
		/// <summary>
		/// Scans the eat.   搜索 附近的格子。
		/// </summary>
		/// <returns>The eat.</returns>
		/// <param name="hero">Hero.</param>
		/// <param name="radius">Radius.</param>
		public static Agent ScanEat<T>(HeroAgent hero, long radius, EatFilter<T> filter, T param, int layerMask) {
			// A null hero yields null before any grid access.
			if (hero == null) {
				return null;
			}
			Agent ret = null;
			Vector2d position = hero.Body.Position;
			long distanceMin = long.MaxValue;
			GroupCtrl groupCtrl = hero.groupCtrl;
			long distance = 0;
            // A candidate must have a FastDistance below this value, computed from radius, and the
            // nearest one wins. distanceMin starts at long.MaxValue, so the first candidate in
            // range is always taken.
            long distance_SQR = radius * radius;
            long offsetX = GridManager.OffsetX;
			long offsetY = GridManager.OffsetY;

			//扫描格子
			long gridWidth = 4;
			// gridWidth is a plain long dividing a fixed-point value, so the quotient is still
			// fixed-point and ToInt/CeilToInt turn it into cell indices for cells 4 units wide.
			// For example, with offset 0, x = 10 and radius 2, the range is cells 2 (8 / 4) to 3
			// (12 / 4) inclusive. The end uses CeilToInt so a partly covered edge cell is kept.
			int startX = FixedMath.ToInt((position.x - radius - offsetX) / gridWidth);
			int endX = FixedMath.CeilToInt((position.x + radius - offsetX) / gridWidth);
			int startZ = FixedMath.ToInt((position.y - radius - offsetY) / gridWidth);
			int endZ = FixedMath.CeilToInt((position.y + radius - offsetY) / gridWidth);

			ScanNode scanNode;
			FastBucket<LSInfluencer> locatedEats;
			LSAgent eat;
			Agent agent;
				
			for (int x = startX; x <= endX; x++) {
				for (int z = startZ; z <= endZ; z++) {
					scanNode = GridManager.GetScanNode(x, z);
					// Null nodes and nodes with no agents are skipped.
					if (scanNode.IsNotNull() && scanNode.AgentCount > 0) {
						locatedEats = scanNode.LocatedAgents;
						int max = locatedEats.PeakCount;
						// The bucket is scanned up to PeakCount, so freed slots inside that span
						// are skipped through arrayAllocation.
						for (int i = 0; i < max; i++) {
							if (!locatedEats.arrayAllocation[i]) {
								continue;
							}
							eat = locatedEats[i].Agent;
							// Bitmask test: the agent's LayerMask must share a bit with layerMask,
							// such as 1 << Hun from ScanHun.
							if ((eat.Body.LayerMask & layerMask) != 0) {
								agent = (Agent)eat;
								if (filter(agent, param)) {
									distance = position.FastDistance(agent.Body.Position);
									// 距离 有效范围之内。
									if (distance < distance_SQR && distance < distanceMin) {
										distanceMin = distance;
										ret = agent;
									}
								}
							}
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Scans around the hero's own position; see the overload for what distance 0 means.
		/// </summary>
		public static HeroAgent ScanEnemy(HeroAgent hero, long distance) {
			return ScanEnemy(hero, hero.Body.Position, distance);
		}

		/// <summary>
		/// Scans the enemy. 寻找范围内的敌人。
		/// </summary>
		/// <returns>The enemy.</returns>
		/// <param name="hero">Hero.</param>
		public static HeroAgent ScanEnemy(HeroAgent hero, Vector2d position, long distance) {
			// Finds the nearest attackable enemy hero around position. A distance of 0 means
			// heroData.attackRange is used instead. The cell range is padded by twice hero.radius.
			// The actual test is IsInAttackRange with the unpadded value and attackRangeMin, and
			// it also outputs the distance used for ranking.
			HeroAgent ret = null;
			long radius; 
		    long distanceMin = long.MaxValue;
			GroupCtrl groupCtrl = hero.groupCtrl;
		    long radius_SQR; //!!! 预算为 前提，将会变为 平方大小。
			long distance_temp = 0;
			long offsetX = GridManager.OffsetX;
			long offsetY = GridManager.OffsetY;
			long gridWidth = 4;

			if (distance == 0) {
				radius = hero.heroData.attackRange + hero.radius * 2;
				radius_SQR = hero.heroData.attackRange;
			} else {
				radius = distance + hero.radius * 2;
				radius_SQR = distance;
			}
			long attackRangeMin = hero.heroData.attackRangeMin;

			//扫描格子
			int startX = FixedMath.ToInt((position.x - radius - offsetX) / gridWidth);
			int endX = FixedMath.CeilToInt((position.x + radius - offsetX) / gridWidth);
			int startZ = FixedMath.ToInt((position.y - radius - offsetY) / gridWidth);
			int endZ = FixedMath.CeilToInt((position.y + radius - offsetY) / gridWidth);

			ScanNode scanNode;
			FastBucket<LSInfluencer> locatedAgents;
			LSAgent agent;
			HeroAgent iUnit;
			GroupCtrl groupCtrlTemp;
			for (int x = startX; x <= endX; x++) {
				for (int z = startZ; z <= endZ; z++) {
					scanNode = GridManager.GetScanNode(x, z);
					if (scanNode.IsNotNull() && scanNode.AgentCount > 0) {
						locatedAgents = scanNode.LocatedAgents;
						int max = locatedAgents.PeakCount;
						// Only bodies whose Layer equals Hero get through, which is what the
						// HeroAgent cast below depends on.
						int layer = (int)LayerType.Hero;
						for (int i = 0; i < max; i++) {
							if (!locatedAgents.arrayAllocation[i]) {
								continue;
							}
							agent = locatedAgents[i].Agent;
							if (agent.Body.Layer != layer) {
								continue;
							}
							iUnit = (HeroAgent)agent;
							groupCtrlTemp = iUnit.groupCtrl;
						    if (groupCtrl.IsEnemy(groupCtrlTemp)) { //如果两个都有阵法，会不匹配。。。
								// Both the hero and its group must be allowed to attack this unit.
								if (iUnit.CanBeAttacked(hero) && iUnit.CanBeAttacked(groupCtrl)) {

									if (hero.IsInAttackRange(iUnit, out distance_temp, radius_SQR, attackRangeMin)) {
										//调整为优先攻击 统领，将打乱：后期 优先级 攻击方面战略: 进攻、首领、距离、战力。
										if (LSSetting.SettingLockCaptainType == LockCaptainType.AttackCaptainFirst && iUnit.isCaptain) {
											// Under AttackCaptainFirst, the first captain in range
											// is returned at once, ignoring distance. Under the
											// default LockCaptain, the nearest enemy wins.
											return iUnit;
										}
										// 距离 比较。
										if (distance_temp < distanceMin) {
											distanceMin = distance_temp;
											ret = iUnit;
										}
									}
								}
							}
						}
					}
				}
			}

			return ret;
		}

		public static HeroAgent ScanHeal(HeroAgent hero, HeroAgent exclude, long distance) {
			return ScanHeal(hero, hero.Body.Position, exclude, distance);
		}

		/// <summary>
		/// Picks the friendly hero with the lowest current HP among those that are active, not at
		/// full HP, not exclude, and in range. Range uses the same radius rules as ScanEnemy. Here
		/// distanceMin holds the lowest hpCur seen, not a distance, and on equal HP the first one
		/// found stays.
		/// </summary>
		public static HeroAgent ScanHeal(HeroAgent hero, Vector2d position, HeroAgent exclude, long distance) {
			HeroAgent ret = null;

			GroupCtrl groupCtrl = hero.groupCtrl;
			long radius; 
			long radius_SQR;
		    long attackRangeMin = hero.heroData.attackRangeMin;
			if (distance == 0) {
				radius = hero.heroData.attackRange + hero.radius * 2;
				radius_SQR = hero.heroData.attackRange;
			} else {
				radius = distance + hero.radius * 2;
				radius_SQR = distance;
			}
			long distanceMin = long.MaxValue, distance_temp = 0, cur;
			long offsetX = GridManager.OffsetX;
			long offsetY = GridManager.OffsetY;
			long gridWidth = 4;

			//扫描格子
			int startX = FixedMath.ToInt((position.x - radius - offsetX) / gridWidth);
			int endX = FixedMath.CeilToInt((position.x + radius - offsetX) / gridWidth);
			int startZ = FixedMath.ToInt((position.y - radius - offsetY) / gridWidth);
			int endZ = FixedMath.CeilToInt((position.y + radius - offsetY) / gridWidth);
			
			ScanNode scanNode;
			FastBucket<LSInfluencer> locatedAgents;
			LSAgent agent;
			HeroAgent iUnit;
			GroupCtrl groupCtrlTemp;
			for (int x = startX; x <= endX; x++) {
				for (int z = startZ; z <= endZ; z++) {
					scanNode = GridManager.GetScanNode(x, z);
					if (scanNode.IsNotNull() && scanNode.AgentCount > 0) {
						locatedAgents = scanNode.LocatedAgents;
						int max = locatedAgents.PeakCount;
						int layer = (int)LayerType.Hero;
						for (int i = 0; i < max; i++) {
							if (!locatedAgents.arrayAllocation[i]) {
								continue;
							}
							agent = locatedAgents[i].Agent;
							if (agent.Body.Layer != layer) {
								continue;
							}
							iUnit = (HeroAgent)agent;
							groupCtrlTemp = iUnit.groupCtrl;
							if (iUnit != exclude && iUnit.IsActive && !groupCtrl.IsEnemy(groupCtrlTemp) && 
							    iUnit.CanBeAttacked(hero) && !iUnit.heroData.hpFull) {
								if (hero.IsInAttackRange(iUnit, out distance_temp, radius_SQR, attackRangeMin)) {
									cur = iUnit.heroData.hpCur;
									if (cur < distanceMin) {
										ret = iUnit;
										distanceMin = cur;
									}
								}
							}
						}
					}
				}
			}
			return ret;
		}

		public static HeroAgent ScanTeammate<T>(HeroAgent hero, HeroAgent exclude, HeroFilter<T> filter, HeroMinValue<T> getMinValue, T param, long distance) {
			return ScanTeammate<T>(hero, hero.Body.Position, exclude, filter, getMinValue, param, distance);
		}

		/// <summary>
		/// Generalises ScanHeal: filter decides eligibility, getMinValue scores each candidate, and
		/// the lowest score wins. Unlike ScanHeal, it does not check IsActive or full HP, so the
		/// filter must do that if it is needed.
		/// </summary>
		public static HeroAgent ScanTeammate<T>(HeroAgent hero, Vector2d position, HeroAgent exclude, HeroFilter<T> filter, HeroMinValue<T> getMinValue, T param, long distance) {
			HeroAgent ret = null;
			
			
			GroupCtrl groupCtrl = hero.groupCtrl;
			long radius; 
			long radius_SQR;
			long attackRangeMin = hero.heroData.attackRangeMin;
			if (distance == 0) {
				radius = hero.heroData.attackRange + hero.radius * 2;
				radius_SQR = hero.heroData.attackRange;
			} else {
				radius = distance + hero.radius * 2;
				radius_SQR = distance;
			}
			long distanceMin = long.MaxValue, distance_temp = 0, cur;

			long offsetX = GridManager.OffsetX;
			long offsetY = GridManager.OffsetY;
			long gridWidth = 4;
			
			//扫描格子
			int startX = FixedMath.ToInt((position.x - radius - offsetX) / gridWidth);
			int endX = FixedMath.CeilToInt((position.x + radius - offsetX) / gridWidth);
			int startZ = FixedMath.ToInt((position.y - radius - offsetY) / gridWidth);
			int endZ = FixedMath.CeilToInt((position.y + radius - offsetY) / gridWidth);
			
			ScanNode scanNode;
			FastBucket<LSInfluencer> locatedAgents;
			LSAgent agent;
			HeroAgent iUnit;
			GroupCtrl groupCtrlTemp;
			for (int x = startX; x <= endX; x++) {
				for (int z = startZ; z <= endZ; z++) {
					scanNode = GridManager.GetScanNode(x, z);
					if (scanNode.IsNotNull() && scanNode.AgentCount > 0) {
						locatedAgents = scanNode.LocatedAgents;
						int max = locatedAgents.PeakCount;
						int layer = (int)LayerType.Hero;
						for (int i = 0; i < max; i++) {
							if (!locatedAgents.arrayAllocation[i]) {
								continue;
							}
							agent = locatedAgents[i].Agent;
							if (agent.Body.Layer != layer) {
								continue;
							}
							iUnit = (HeroAgent)agent;
							groupCtrlTemp = iUnit.groupCtrl;
							if (iUnit != exclude && !groupCtrl.IsEnemy(groupCtrlTemp) && iUnit.CanBeAttacked(hero)) {
								if (hero.IsInAttackRange(iUnit, out distance_temp, radius_SQR, attackRangeMin) && filter(iUnit, groupCtrlTemp, param)) {
									// cur is the caller's score. For example, returning hpCur here
									// ranks like ScanHeal, though without its IsActive and full-HP
									// checks.
									cur = getMinValue(iUnit, groupCtrlTemp, param);
									if (cur < distanceMin) {
										ret = iUnit;
										distanceMin = cur;
									}
								}
							}
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Shared default result list. Each ScanEnemys call without its own list clears and refills
		/// it, so results from an earlier call are lost.
		/// </summary>
		private static FastList<HeroAgent> bufferAgents = new FastList<HeroAgent>();
		/// <summary>
		/// Collects, in grid scan order, every active enemy hero that validTarget can attack and
		/// that IsInBeAttackedRange places within distance of pos. A null groupCtrl drops the team
		/// test, so every active hero qualifies. The cell range uses distance without padding.
		/// </summary>
		public static FastList<HeroAgent> ScanEnemys(GroupCtrl groupCtrl, ValidTarget validTarget, Vector2d pos, long distance, FastList<HeroAgent> list = null) {
			if (list == null) {
				list = bufferAgents;
			}
			// A caller-supplied list is cleared too, so its earlier contents are discarded.
			list.FastClear();

			long radius = distance;

			GroupCtrl groupCtrl2 = groupCtrl;

			long offsetX = GridManager.OffsetX;
			long offsetY = GridManager.OffsetY;
			long gridWidth = 4;

			//扫描格子
			int startX = FixedMath.ToInt((pos.x - radius - offsetX) / gridWidth);
			int endX = FixedMath.CeilToInt((pos.x + radius - offsetX) / gridWidth);
			int startZ = FixedMath.ToInt((pos.y - radius - offsetY) / gridWidth);
			int endZ = FixedMath.CeilToInt((pos.y + radius - offsetY) / gridWidth);
			
			ScanNode scanNode;
			FastBucket<LSInfluencer> locatedAgents;
			LSAgent agent;
			HeroAgent iUnit;
			GroupCtrl groupCtrlTemp;
			for (int x = startX; x <= endX; x++) {
				for (int z = startZ; z <= endZ; z++) {
					scanNode = GridManager.GetScanNode(x, z);
					if (scanNode.IsNotNull() && scanNode.AgentCount > 0) {
						locatedAgents = scanNode.LocatedAgents;
						int max = locatedAgents.PeakCount;
						int layer = (int)LayerType.Hero;
						for (int i = 0; i < max; i++) {
							if (!locatedAgents.arrayAllocation[i]) {
								continue;
							}
							agent = locatedAgents[i].Agent;
							if (agent.Body.Layer != layer) {
								continue;
							}
							iUnit = (HeroAgent)agent;
							groupCtrlTemp = iUnit.groupCtrl;
							if(iUnit.IsActive && 
							   (groupCtrl2 == null || groupCtrl2.IsEnemy(groupCtrlTemp))) {
								if (iUnit.CanBeAttacked(validTarget)) {
									if (iUnit.IsInBeAttackedRange(pos, distance)) {
										list.Add (iUnit);
									}
								}
							}
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Scans the enemy. 寻找范围内的敌人。
		/// </summary>
		/// <returns>The enemy.</returns>
		/// <param name="hero">Hero.</param>
		public static HeroAgent ScanEnemy<T>(GroupCtrl groupCtrl, Vector2d pos, long distance, HeroFilter<T> filter, T param) {
			// Returns the active enemy nearest to pos by FastDistance that is within
			// IsInBeAttackedRange and passes filter. A null groupCtrl accepts heroes of any team.
			// Unlike ScanEnemys, there is no CanBeAttacked check.
			HeroAgent ret = null;
			long radius = distance;

			long distanceMin = long.MaxValue;
			GroupCtrl groupCtrl2 = groupCtrl;
			long distance_temp = 0;
			
			long offsetX = GridManager.OffsetX;
			long offsetY = GridManager.OffsetY;
			long gridWidth = 4;
			
			//扫描格子
			int startX = FixedMath.ToInt((pos.x - radius - offsetX) / gridWidth);
			int endX = FixedMath.CeilToInt((pos.x + radius - offsetX) / gridWidth);
			int startZ = FixedMath.ToInt((pos.y - radius - offsetY) / gridWidth);
			int endZ = FixedMath.CeilToInt((pos.y + radius - offsetY) / gridWidth);
			
			ScanNode scanNode;
			FastBucket<LSInfluencer> locatedAgents;
			LSAgent agent;
			HeroAgent iUnit;
			GroupCtrl groupCtrlTemp;
			for (int x = startX; x <= endX; x++) {
				for (int z = startZ; z <= endZ; z++) {
					scanNode = GridManager.GetScanNode(x, z);
					if (scanNode.IsNotNull() && scanNode.AgentCount > 0) {
						locatedAgents = scanNode.LocatedAgents;
						int max = locatedAgents.PeakCount;
						int layer = (int)LayerType.Hero;
						for (int i = 0; i < max; i++) {
							if (!locatedAgents.arrayAllocation[i]) {
								continue;
							}
							agent = locatedAgents[i].Agent;
							if (agent.Body.Layer != layer) {
								continue;
							}
							iUnit = (HeroAgent)agent;
							groupCtrlTemp = iUnit.groupCtrl;
							if(iUnit.IsActive && 
							   (groupCtrl2 == null || groupCtrl2.IsEnemy(groupCtrlTemp))) {
								if (iUnit.IsInBeAttackedRange(pos, distance) && filter(iUnit, groupCtrlTemp, param)) {
									distance_temp = pos.FastDistance(agent.Body.Position);
									if (distance_temp < distanceMin) {
										ret = iUnit;
										distanceMin = distance_temp;
									}
								}
							}
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Returns the first matching enemy in scan order (x, then z, then bucket slot) rather than
		/// the nearest, so the result depends on grid layout. The team test is asked of the
		/// candidate's group with groupCtrl as the argument, the reverse of the other scans.
		/// </summary>
		public static HeroAgent ScanNewIUnit<T>(GroupCtrl groupCtrl, Vector2d pos, long distance, HeroFilter<T> filter, T param) {
			HeroAgent ret = null;
			long radius = distance;
			
			GroupCtrl groupCtrl2 = groupCtrl;
			long distance_temp = 0;
			long distanceMin = long.MaxValue;
			
			long offsetX = GridManager.OffsetX;
			long offsetY = GridManager.OffsetY;
			long gridWidth = 4;
			//扫描格子
			int startX = FixedMath.ToInt((pos.x - radius - offsetX) / gridWidth);
			int endX = FixedMath.CeilToInt((pos.x + radius - offsetX) / gridWidth);
			int startZ = FixedMath.ToInt((pos.y - radius - offsetY) / gridWidth);
			int endZ = FixedMath.CeilToInt((pos.y + radius - offsetY) / gridWidth);
			
			ScanNode scanNode;
			FastBucket<LSInfluencer> locatedAgents;
			LSAgent agent;
			HeroAgent iUnit;
			GroupCtrl groupCtrlTemp;
			for (int x = startX; x <= endX; x++) {
				for (int z = startZ; z <= endZ; z++) {
					scanNode = GridManager.GetScanNode(x, z);
					if (scanNode.IsNotNull() && scanNode.AgentCount > 0) {
						locatedAgents = scanNode.LocatedAgents;
						int max = locatedAgents.PeakCount;
						int layer = (int)LayerType.Hero;
						for (int i = 0; i < max; i++) {
							if (!locatedAgents.arrayAllocation[i]) {
								continue;
							}
							agent = locatedAgents[i].Agent;
							if (agent.Body.Layer != layer) {
								continue;
							}
							iUnit = (HeroAgent)agent;
							groupCtrlTemp = iUnit.groupCtrl;
							if(iUnit.IsActive && 
							   (groupCtrlTemp.IsEnemy(groupCtrl2))) {
								if (iUnit.IsInBeAttackedRange(pos, distance) && filter(iUnit, groupCtrlTemp, param)) {
									return iUnit;		//无距离条件，优先返回第一个符合条件
								}
							}
						}
					}
				}
			}
			return ret;
		}
	}
}
