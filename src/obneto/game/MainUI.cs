/*
 * Asset catalogue and loading step for the main scene. OnLoad queues two asset packs, the
 * in-battle asset list and the panel and sound paths, then preloads them all in one pass. After
 * that, OnSteup creates and shows UIMain. The AssetName statics name prefabs inside the same
 * "ui/package" pack path that OnLoad adds. The Main_* strings are plain keys, not asset paths.
 */
using UnityEngine;
using System.Collections.Generic;
using obneto.game;
using System.Collections;
using obneto.game.tcp.pro;

namespace obneto.game 
{
	public class MainUI:UI
	{
		/// <summary>
		/// Pack path shared by OnLoad's AddPack call and every AssetName field below, so changing
		/// it moves all of them at once.
		/// </summary>
		public const string assest_ui				=  "ui/package"; 
		/// <summary>
		/// Not part of OnLoad's preload list.
		/// </summary>
		public const string ui_store_biaoqingyulan 	= "ui/store/ui_shangcheng_biaoqing_yulan";
		/// <summary>
		/// Ends in a slash, so it is a folder-style prefix rather than a complete asset path;
		/// OnLoad does not preload it.
		/// </summary>
		public const string ui_store_payperfab_berfor= "ui/store/charge/";

		/* 游戏内的UI */
		public const string ui_fightmode 			= "ui/fightmode/ui_fightmode";
		public const string ui_soldierinfo 			= "ui/bingzhong/ui_bingzhong_color";	
		/* 功能菜单栏 */
		public const string ui_friend				= "ui/friend/ui_shejiao";
		public const string ui_rank					= "ui/rank/ui_paihangbang";
		public const string ui_task					= "ui/task/ui_chengjiu";	
		public const string ui_activity				= "ui/activity/ui_huodong";	
		public const string ui_legion				= "ui/juntuan/ui_juntuan";
		public const string ui_selfinfo				= "ui/playerinfo/ui_gerenxinxi";
		public const string ui_store				= "ui/store/ui_shangcheng";
		public const string ui_mail					= "ui/mail/ui_youjian";	
		public const string ui_setting				= "ui/setting/ui_shezhi";	
		/* 其他需要加载的ui */
		public const string ui_teambattleready		= "ui/fightmode/ui_tuanzhan";
		/// <summary>
		/// Both box-animation prefabs are also in AssestInBattle, which is how OnLoad queues them;
		/// they are not in the panel list.
		/// </summary>
		public const string ui_store_baoxianganim	= "ui/store/ui_baoxiang";
		public const string ui_store_baoxianganim_color	= "ui/store/ui_baoxiang_color";
		public const string ui_main_gonggao			= "ui/main/ui_gonggao";
        public const string ui_main_guide = "ui/main/ui_main_guide";
		public const string UI_Common_Message		= "ui/common/ui_jiangli_tanchu";

		/// <summary>
		/// Short keys for main-screen menu slots; they are identifiers, not paths, and OnLoad never
		/// loads them.
		/// </summary>
		public const string Main_Bottom_Duizhan		= "duizhan";
		public const string Main_Bottom_Bingzhong	= "bingzhong";
		public const string Main_Bottom_Shejiao		= "shejiao";
		public const string Main_Bottom_Paihang		= "paihang";
		public const string Main_Bottom_Chengjiu	= "chengjiu";
		public const string Main_Bottom_Huodong		= "huodong";
		public const string Main_Bottom_Juntuan		= "juntuan";
		public const string Main_Lefttop_Info		= "info";
		public const string Main_Rightbottom_Store	= "store";
		public const string Main_Righttop_Mail		= "mail";
		public const string Main_Righttop_Setting	= "setting";

		public const string Main_TeamBattle_Ready	= "teambattleready";

		/// <summary>
		/// Backing field for AssestInBattle; it is null until the first read.
		/// </summary>
		private static List<string> _assestInBattle;
		/// <summary>
		/// Built lazily on the first read and then cached, so every caller gets the same List
		/// instance. Adding to or removing from it changes what later reads see, including later
		/// runs of OnLoad. It holds the two box sounds, the main atlas and both box-animation
		/// prefabs.
		/// </summary>
		public static List<string> AssestInBattle{
			get{
				if(_assestInBattle == null){
					_assestInBattle = new List<string>();
					_assestInBattle.Add(MusicDef.music_ui_boxview);
					_assestInBattle.Add(MusicDef.music_ui_openbox);
					_assestInBattle.Add("ui/main/atlas_main");
					_assestInBattle.Add (ui_store_baoxianganim);
					_assestInBattle.Add (ui_store_baoxianganim_color);
				}
				return _assestInBattle;
			}
		}

		public override void OnCtor()
		{
			base.OnCtor();
		}
		/// <summary>
		/// Only queues work before its first yield; the actual loading runs inside loadAsyncCo,
		/// whose callback maps loader progress 0–1 to 0.1–1.0.
		/// </summary>
		public override IEnumerator OnLoad ()
		{
			var preload = new Preload();
			// The battle soldier pack and the ui/package pack are queued as whole packs; the two
			// calls differ only in their boolean argument.
			preload.AddPack("battle/bing", true, 0, string.Empty);
			preload.AddPack(assest_ui, false, 0, string.Empty);
			// Reuses the cached in-battle list, so the box sounds, atlas and box prefabs load
			// alongside the panels below.
			preload.Add(AssestInBattle);
			// Lists every panel path constant except the two box animations (queued through
			// AssestInBattle), the store preview and the payment prefix, plus five sounds. A new
			// panel constant has to be added here to be preloaded with the main scene.
			preload.Add(new List<string>{ 
				ui_legion, 
				UI_Common_Message, 
				ui_task, 
				ui_store, 
				ui_rank, 
				ui_selfinfo, 
				ui_setting, 
				ui_mail, 
				ui_friend,  
				ui_main_gonggao,
				ui_fightmode,
				ui_teambattleready,  
				ui_soldierinfo,
				ui_activity,
                ui_main_guide,
                MusicDef.music_bg_zhujiemian, 
				MusicDef.music_ui_huadong, 
				MusicDef.music_ui_jiangli,  
				MusicDef.music_ui_dianji,
				MusicDef.music_ui_levelup
			});		
			// Waits one frame after building the queue, before loading starts.
			yield return null;
			yield return StartCoroutine(preload.loadAsyncCo((value)=>{ui.setProgress(0.1f + 0.9f * value, 0.2f); }, true));	
			yield return null;
		}

		public override void OnSteup()
		{
			UIMain.Create().Show();
		}

		/// <summary>
		/// Each AssetName pairs the ui/package pack path with a prefab name inside it. These static
		/// fields are set once, at type initialization, from the constant pack path.
		/// </summary>
		public static AssetName ui_main = new AssetName(assest_ui, "ui_zhujiemian");
		public static AssetName ui_main_saijichongzhi = new AssetName(assest_ui, "ui_tanchu_saijichongzhi");
		public static AssetName ui_main_zuduiyaoqing = new AssetName(assest_ui, "ui_tanchu_zuduiyaoqing");
		public static AssetName ui_main_tip = new AssetName(assest_ui, "ui_main_tip");
		public static AssetName ui_main_openBox = new AssetName(assest_ui, "ui_tanchu_baoxiangkai");	
		public static AssetName ui_inherit_ladder = new AssetName(assest_ui, "ui_duanweijicheng");
		public static AssetName ui_paomadeng = new AssetName(assest_ui, "ui_main_paomadeng");
		public static AssetName ui_ladderxing = new AssetName(assest_ui, "ui_main_userladderxing");
		public static AssetName ui_ladders_des = new AssetName(assest_ui, "ui_tanchu_duanweijieshao");
		public static AssetName ui_initname = new AssetName(assest_ui, "ui_tanchu_qiming");
		public static AssetName ui_fightmode_ladderGift = new AssetName(assest_ui, "ui_duanweilibao");
		public static AssetName ui_fightmode_kuaijie = new AssetName(assest_ui, "ui_tanchu_kuaijie");
		public static AssetName ui_fightmode_des = new AssetName(assest_ui, "ui_tanchu_shuoming");
		public static AssetName ui_pipeizhong = new AssetName(assest_ui, "ui_pipeizhong");
		public static AssetName ui_redpacket_dex = new AssetName(assest_ui, "ui_tanchu_hongbao_shuoming");
		public static AssetName ui_7ridenglu = new AssetName(assest_ui, "ui_7ridenglu");
		public static AssetName ui_shouchong = new AssetName(assest_ui, "ui_shouchong");
		public static AssetName ui_soldierinfo_perview = new AssetName(assest_ui, "ui_bingzhong_yulan");
		public static AssetName ui_kinginfo_perview = new AssetName(assest_ui, "ui_guowang_yulan");
		public static AssetName ui_soldierinfo_tip = new AssetName(assest_ui, "ui_bingzhong_tip");
		public static AssetName ui_soldierinfo_hecheng_anim = new AssetName(assest_ui, "ui_bingzhong_hecheng_anim");
		public static AssetName ui_soldierinfo_shengji_anim = new AssetName(assest_ui, "ui_bingzhong_shengji_anim");
		public static AssetName ui_store_boxIcon = new AssetName (assest_ui, "ui_boxIcon");
		public static AssetName ui_store_pifuyulan = new AssetName(assest_ui, "ui_store_pifu_yulan");
		public static AssetName ui_store_buybox = new AssetName(assest_ui, "ui_tanchu_baoxianggoumai");
		public static AssetName ui_store_tanchu_jinbigoumai = new AssetName(assest_ui, "ui_tanchu_jinbigoumai");
		public static AssetName ui_season_rewards = new AssetName(assest_ui, "ui_rank_duanweisaijijiangli");
		public static AssetName ui_country_list = new AssetName(assest_ui, "ui_tanchu_xuanguojia");
		public static AssetName ui_selfinfo_edit = new AssetName(assest_ui, "ui_tanchu_bianjixinxi");
		public static AssetName ui_selfinfo_edit_header = new AssetName(assest_ui, "ui_tanchu_xiugaitouxiang");
		public static AssetName ui_setting_languageselect = new AssetName(assest_ui, "ui_tanchu_xuanzeyuyan");
		public static AssetName ui_tanchu_duihuanma = new AssetName(assest_ui, "ui_tanchu_duihuanma");
		public static AssetName ui_switch = new AssetName(assest_ui, "ui_switch");
		public static AssetName ui_haoyouxinxi = new AssetName(assest_ui, "ui_haoyouxinxi");
		public static AssetName ui_liaotian = new AssetName(assest_ui, "ui_liaotian");
		public static AssetName ui_tanchu_fabuguangbo = new AssetName (assest_ui, "ui_tanchu_fabuguangbo");
		public static AssetName ui_peibing = new AssetName(assest_ui, "ui_peibing_color");
		public static AssetName ui_peibing_2 = new AssetName(assest_ui, "ui_peibing2");
		public static AssetName ui_peibing_bingzhong_yulan = new AssetName(assest_ui, "ui_peibing_bingzhong_yulan");
		public static AssetName ui_peibing_guowang_yulan = new AssetName(assest_ui, "ui_peibing_guowang_yulan");
		public static AssetName ui_legionCreate = new AssetName(assest_ui, "ui_tanchu_chuangjianjuntuan");
		public static AssetName ui_legionInfo = new AssetName(assest_ui, "ui_chakanjuntuanxunxi");
		public static AssetName ui_legionOption = new AssetName(assest_ui, "ui_tanchu_jinsheng_tichu");
		public static AssetName ui_legionSendmail = new AssetName(assest_ui, "ui_tanchu_juntuan_fayoujian");
		public static AssetName ui_legionMakeDonation = new AssetName(assest_ui, "ui_tanchu_juntuanjuanzeng");
		public static AssetName ui_legionGetDonation = new AssetName(assest_ui, "ui_tanchu_shoudaojuanzeng");
		public static AssetName ui_legionIcons = new AssetName(assest_ui, "ui_tanchu_xiugaihuizhang");	
	}
}
