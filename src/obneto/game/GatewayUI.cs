/*
 * Loading step for the gateway screen. OnLoad preloads only the gateway prefab, reporting progress
 * as 0.1 + 0.9 × loader value, and OnSteup creates and shows UIGateway.
 */
using UnityEngine;
using System.Collections.Generic;
using obneto.game;
using System.Collections;

namespace obneto.game 
{
	public class GatewayUI:UI
	{
		public const string ui_gateway = "ui/gateway/ui_gateway";
		public override void OnCtor()
		{
			base.OnCtor();
		}

		public override IEnumerator OnLoad ()
		{
			var preload = new Preload();
			preload.Add(new List<string>{ui_gateway});		
			yield return null;
			yield return StartCoroutine(preload.loadAsyncCo((value)=>{ui.setProgress(0.1f + 0.9f * value, 0.2f); }, true));	
			yield return null;
		}

		public override void OnSteup()
		{
			UIGateway.Create().Show();
		}
	}
}
