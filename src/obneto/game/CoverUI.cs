/*
 * Loading step for the cover screen. OnLoad queues the cover prefab, a notice panel and the cover
 * music, and registers an item-ready handler. It then loads item data through
 * ProtoItemManager.InitLocal when the gateway has no CDN check URL, or from the CDN otherwise.
 * Finally it preloads the queued assets. OnSteup then creates and shows the cover UI.
 */
using UnityEngine;
using System.Collections.Generic;
using obneto.game;
using System.Collections;
using obneto.game.tcp.pro;

namespace obneto.game 
{
	public class CoverUI:UI
	{
		public const string ui_cover = "ui/cover/ui_cover";

		public override void OnCtor()
		{
			base.OnCtor();
		}

		public override IEnumerator OnLoad ()
		{
			var preload = new Preload();
			preload.Add(new List<string>{ui_cover, "ui/main/ui_gonggao", MusicDef.music_bg_fengmian});		
			yield return null;

			ItemDataProcess();

			if(string.IsNullOrEmpty(GatewayUtil.GetGateway().cdnCheckURL))
			{
				yield return Scheduler.StartCoroutin(ProtoItemManager.InitLocal());
			}
			else
			{
				yield return Scheduler.StartCoroutin(ProtoItemManager.LoadItemsOnCDN());
			}

			// Loader progress from 0 to 1 maps to 0.1 to 1.0, so a value of 0.5 sets 0.55.
			yield return StartCoroutine(preload.loadAsyncCo((value)=>{ui.setProgress(0.1f + 0.9f * value, 0.2f); }, true));
			yield return null;
		}

		void ItemDataProcess()
		{
			ProtoItemManager.onReady += UIOpenboxAnim.SetIchiptoIunitIking;			
		}

		public override void OnSteup()
		{
			UICover.Create().Show();
		}

		private IEnumerator _loadItemsOnService()
		{
			
			ItemsService service = new ItemsService();
			service.Start();
			while(!service.isDone)
			{
				yield return null;
			}

			if(!service.IsSuccess() || !service.parseSuccess)
			{
				Debug.LogError("down pbd error");
				yield return StartCoroutine(ProtoItemManager.InitLocal());
			}
			else
			{
				ProtoItemManager.InitOnline();
			}
		}	


	}
}
