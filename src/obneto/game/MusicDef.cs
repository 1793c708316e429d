/*
 * Resource paths for background music and UI sound effects. Pools.SpawnSound and the scene preload
 * lists use them, so each sound path is written once.
 */
namespace obneto.game {
	public class MusicDef
	{	
		public const string music_bg_fengmian 		= "music/bg_fengmian";
		public const string music_ui_dianji 		= "music/ui_dianji";
		public const string music_ui_huadong 		= "music/ui_huadong";
		public const string music_ui_jiangli 		= "music/ui_jiangli";
		public const string music_bg_zhujiemian 	= "music/bg_zhujiemian";
		public const string music_ui_levelup 		= "music/ui_shengji";
		public const string music_ui_openbox 		= "music/ui_kaixiang";
		public const string music_ui_boxview 		= "music/ui_kaixiang_more";
	}
}
