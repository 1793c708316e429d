/*
 * Holds the lockstep battle's static settings: tunable values with defaults, constants kept under
 * _Obsolete_ names, and Debug* switches. UpdateLSBattleSetting overwrites most of the tunables
 * from a server GClientParameter. SetDebug loads one fixed debug scenario. Both change the same
 * shared statics, so whichever runs last wins. cryptoKey is drawn once, when the class is first
 * initialized.
 */
namespace obneto.game {
	
	using Lockstep;
	using UnityEngine;

	public class LSSetting {
		
		//-----------------------公共
		public static int SettingHeroStartCount = 1;
		public static HeroCollideType SettingHeroCollideType = HeroCollideType.PushWithoutStand;
		public static LockCaptainType SettingLockCaptainType = LockCaptainType.LockCaptain;
		/// <summary>
		/// These defaults are FixedMath longs. UpdateLSBattleSetting copies the server's values
		/// into them as they arrive, with no conversion.
		/// </summary>
		public static long SettingHeroSpeedDecay = FixedMath.Create(0.01f);
		public static long SettingHeroSpeedMax = FixedMath.Create(8);  // 最新的 unity 战斗版本已经修改为 8
		public static long SettingHeroFormationSpeed = FixedMath.Create(1.5f);
		/// <summary>
		/// This is a raw product of two FixedMath values, not a FixedMath.Mul. It is therefore on a
		/// different scale from single lengths such as SettingCaptainConvergeDistance. The server
		/// value replaces it unchanged.
		/// </summary>
		public static long SettingHeroMoveToCaptainDistance = FixedMath.Create(6) * FixedMath.Create(6);
		public static long SettingHeroMoveToCaptainFinishDistance = FixedMath.Create(2) * FixedMath.Create(2);
		public static long SettingHeroMoveToChaofengDistance = FixedMath.Create(1) * FixedMath.Create(1);
		//连杀时间
		public static int SettingDoubleKillTime = 6;
		/// <summary>
		/// By default the kill thresholds rise in steps of 4: 6, 10, 14, 18.
		/// </summary>
		public static int SettingTripleKillTime = 10;
		public static int SettingFourKillTime = 14;
		public static int SettingFiveKillTime = 18;
		//开始脱队距离
		public static long SettingConvergeHeroCancelDistance = FixedMath.Create(8) * FixedMath.Create(8);
		//开始聚拢距离
		public static long SettingCaptainConvergeDistance = FixedMath.Create(2.5f);
		/// <summary>
		/// UpdateLSBattleSetting changes this value and the two match-robot times only when their
		/// Specified flag is set. Otherwise these defaults stay.
		/// </summary>
		public static int SettingMinFrame = 15;
		public static int SettingMatchRobotTime = 15000;
		public static int SettingMatchRobotOffsetTime = 5000;
		public const DeadAddScoreType _Obsolete_SettingDeadAddScoreType = DeadAddScoreType.ToHalf;
		public const float ScaleRadio = 0.2f; 
		public const float ScaleRecRadio = 5; //技能范围半径比
		public const float ScaleFinal = ScaleRadio * ScaleRecRadio / 200; // 0.005f
		// 攻击点击的最大持续时间：
		public const float AttackClickDuration = 0.2f; //长按攻击生效：（0.5 - 1）
		public const bool _Obsolete_SettingLimitHeroType = true;
		public const bool _Obsolete_SettingHasCaptain = true;
		public const bool _Obsolete_SettingCanMoveAttack = true;
		public const bool _Obsolete_SettingHeroAloneSpeedInClick = false;
		public const float _Obsolete_SettingHeroSpeedMax = 25;
		public const float _Obsolete_SettingHeroSpeedDecay = 0.01f;
		public const float _Obsolete_SettingHeroBiggerHpRatio = 1f; //血量差距超过这个比例不会进行伤害减免
		public const bool _Obsolete_SettingCanPush = false;
		public const int _Obsolete_SettingScoreSub = 5;
		public const int _Obsolete_SettingBattleTime = 480;
		public const int _Obsolete_SettingBattleCloseLeftTime = 120;

		public const int _Obsolete_DebugBornHeroType = -1;
		public static bool DebugBornZeroPos = false;
		public static int DebugCaptainSkillCD = -1;
		public static object[] DebugBornIUnitIdList = null;
		public static string DebugBornISkinId = null;
		public static string DebugAiId = null;
		public const bool _Obsolete_DebugHunPostion = false;
		public const int _Obsolete_DebugSkinType = -1;
		public static object[] DebugKingIdList = null;
		public static string DebugSceneId = null;
		public const int _Obsolete_DebugCaptainSkill = -1;
		
		public const int _Obsolete_SettingHeroMax = 20;
		public const int _Obsolete_SettingHunMaxCount = 200;
		public const int _Obsolete_SettingHeroBirthingTime = 8;  //出生敌军所需要时间
		public const int _Obsolete_SettingScoreAdd = 5;

		public const int _Obsolete_SettingShowFirstEffectScoreMin = 400;
		public const long _Obsolete_SettingCreateHunWithHeroDead = 32768L;
		public const int _Obsolete_SettingLeftTimeAllSpeedUp = 60;
		public const long _Obsolete_SettingValueAllSpeedUp = 85196L;


		//-----------------------数据
		public static int DebugGroupCount = 1;
		public static int DebugTeamCount = 4;
		
		//-----------------------表现
		public static bool DebugReplay = false;
		
		//-----------------------日志
		public static bool DebugLog = false;
		public static bool DebugNetwork = false;
		
		//-----------------------AI
		public static uint DebugSeed = 0;
		public static bool DebugHunVisible = false;
		public static bool DebugAgentVisible = false;
		//虚假Button
		public static bool DebugButtonChonglai = false;
		public static bool DebugButtonFuhuo = false;
		//测试用 我关闭 敌方AI （玩家AI）
		public static bool DebugOpenMyAi = false;
		public static bool DebugCloseEnemyAi = false;

		//-----------------------战斗寻路模式 攻、闪、跟
		public static EatDouType SettingEatDouType = EatDouType.Fly;

		//------队伍规则------------
		public static bool Debug = false;
		/// <summary>
		/// Sets Debug first, so the check that follows passes and every assignment below runs on
		/// each call. This overwrites shared settings such as SettingHeroStartCount and
		/// DebugGroupCount, not just Debug* fields.
		/// </summary>
		public static void SetDebug(){			
			Debug = true;
			if (!Debug) {
				return;
			}
			//Battle
			DebugSceneId = "BOSS战测试关";
			
			DebugBornISkinId = "魔兽精灵皮肤";

			
			// The list alternates an id string with an int, so entries must stay in pairs.
			// DebugBornIUnitIdList below uses the same layout.
			DebugKingIdList = new object[] { "国王-初始1", 1, 
				"国王-初始2", 1, 
				"国王-隐形", 1, 
				"国王-回复", 1, 
				"国王-闪现", 1, 
				"国王-飓风", 1, 
				"国王-导弹", 1,
				"国王-飞斧", 1,
				"国王-地雷", 1,
				"国王-暴雪", 1,
				"国王-水泡", 1,
				"国王-狂暴", 1,
				"国王-飞钩", 1,
				"国王-捕兽夹", 1,
				"国王-猛兽", 1, };
			
			DebugBornIUnitIdList = new object[] { "蛮兵", 1, "炮车", 1, "斧头兵", 1, "火枪手", 1};
			//关掉自己AI
			DebugOpenMyAi = false;
			//关掉敌人AI
			DebugCloseEnemyAi = true;
			//出生原点
			DebugBornZeroPos = true;
			//玩家英雄
			SettingHeroStartCount = 1;
			//模拟 1 v 1 的时候的唯一编号。
			DebugGroupCount = 1;
		}
		
		/// <summary>
		/// Copies battle tuning from the server's client parameters. The first twelve fields are
		/// always overwritten. The last four are copied only when their Specified flag is true;
		/// otherwise the previous value stays. SettingHeroStartCount, SettingLockCaptainType and
		/// SettingHeroMoveToChaofengDistance are not touched here.
		/// </summary>
		public static void UpdateLSBattleSetting(msgmodel.GClientParameter clientP) {
			
			// The int is cast straight to the enum. A value with no named member still becomes a
			// HeroCollideType.
			LSSetting.SettingHeroCollideType = (HeroCollideType)clientP.heroCollideType;
			LSSetting.SettingHeroSpeedDecay = clientP.heroSpeedDecay;
			LSSetting.SettingHeroSpeedMax = clientP.heroSpeedMax;
			LSSetting.SettingHeroFormationSpeed = clientP.heroFormationSpeed;
			LSSetting.SettingHeroMoveToCaptainDistance = clientP.heroMoveToCaptainDistance;
			LSSetting.SettingHeroMoveToCaptainFinishDistance = clientP.heroMoveToCaptainFinishDistance; 			
			LSSetting.SettingDoubleKillTime = clientP.doubleKillTime;
			LSSetting.SettingTripleKillTime = clientP.tripleKillTime;
			LSSetting.SettingFourKillTime = clientP.fourKillTime;
			LSSetting.SettingFiveKillTime = clientP.fiveKillTime;
			LSSetting.SettingConvergeHeroCancelDistance = clientP.convergeHeroCancelDistance;
			LSSetting.SettingCaptainConvergeDistance = clientP.captainConvergeDistance;
			if (clientP.selectTroopTypeSpecified) {
				LSSetting.SettingEatDouType = (EatDouType)clientP.selectTroopType;	
			}
			if (clientP.minFrameSpecified) {
				LSSetting.SettingMinFrame = clientP.minFrame;
			}
			if (clientP.matchRobotTimeSpecified) {
				LSSetting.SettingMatchRobotTime = clientP.matchRobotTime;
			}
			if (clientP.matchRobotOffsetTimeSpecified) {
				LSSetting.SettingMatchRobotOffsetTime = clientP.matchRobotOffsetTime;
			}
		}

		//-----------------服务器加密key
		public static int cryptoKey = CreateCryptoKey();

		/// <summary>
		/// Draws four random bytes from the cryptographic generator and maps them into 400000 to
		/// 799999. For example, a value of 1000000 gives 1000000 % 400000 = 200000, so the key is
		/// 600000.
		/// </summary>
		private static int CreateCryptoKey() {
			byte[] bytes = new byte[4];
			new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(bytes);
			uint value = System.BitConverter.ToUInt32(bytes, 0);
			// The modulo is applied to the uint before the cast, so the sum fits in an int and is
			// never negative.
			return 400000 + (int)(value % 400000u);
		}
	}
}
