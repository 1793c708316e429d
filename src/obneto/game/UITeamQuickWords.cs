/*
 * Shows a popup of preset quick phrases for team chat. Create loads the view, stores the callback
 * and closes the popup on an outside touch or on the Android back key. ViewDidLoad builds one row
 * per phrase. A click passes the row's localized text to the callback and then hides the popup.
 */
using System;
using System.Collections.Generic;
using pro = obneto.game.tcp.pro;
using obneto.game.tcp.pro;
using obneto.game.model;
using msgmodel;
using UnityEngine;

namespace obneto.game
{
	public class UITeamQuickWords : UICtrl
	{
		public static UITeamQuickWords Create(Action<string> callback)
		{

			UITeamQuickWords uictrl = UICtrl.Create<UITeamQuickWords>(MainUI.ui_fightmode_kuaijie);
			uictrl._callback = callback;
			uictrl.touchSideRemoveSelf = true;
			uictrl.doAndroidKeyEscape = () =>
			{
				uictrl.Hide();
			};
			return uictrl;

		}

		Action<string> _callback;

		/// <summary>
		/// A static cache filled on the first load with the ITexts entries whose id starts with the
		/// quick phrase prefix, and shared by every later popup.
		/// </summary>
		static List<IText> _datas;

		public override void ViewDidLoad()
		{
			if (_datas == null)
			{
				_datas = new List<IText>();

				List<IText> _items = ProtoItemManager.getGroup<List<IText>>("ITexts");

				for (int i = 0; i < _items.Count; i++)
				{
					IText _item = _items[i];
					if (_item.id.StartsWith("快捷短语"))
					{
						_datas.Add(_item);
					}
				}
			}

			Transform mainBGTF = Find("anim/kuaijie_ban");

			Transform template = mainBGTF.Find("grid/item");
			UIGrid gridCG = mainBGTF.Find("grid").GetComponent<UIGrid>();
			Transform gridTF = mainBGTF.Find("grid");
			// The panel is sized to fit all rows. For example, 5 phrases with a cell height of 40
			// give a height of 202.
			float _height = _datas.Count * gridCG.cellHeight + 2;
			mainBGTF.GetComponent<UISprite>().height = (int)_height;
			mainBGTF.gameObject.SetActive(true);

			for (int i = 0; i < _datas.Count; i++)
			{

				Transform instansTF = Pools.InstantiateUI(template, gridTF);
				instansTF.gameObject.SetActive(true);
				string txt = LanguageUtil.GetText(_datas[i].id);
				instansTF.Find("txt").GetComponent<UILabel>().text = txt;

				GameObject txtGO = instansTF.Find("txt").gameObject;
				// Caches the localized text, not the id, so the callback receives exactly what was
				// shown.
				UIDataCachedStr.Get(txtGO).cacheS = txt;
				UIEventListener.Get(txtGO).onClick = ButtonQuickwordselecedClick;

			}
			template.gameObject.SetActive(false);

			gridCG.Reposition();
		}

		void ButtonQuickwordselecedClick(GameObject go)
		{
			if (_callback != null)
			{
				string txt = go.GetComponent<UIDataCachedStr>().cacheS;
				_callback(txt);
			}
			Hide();
		}
	}
}
