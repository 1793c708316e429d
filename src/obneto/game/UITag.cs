/*
 * Manages a group of tab GameObjects with one selected index. Each tab needs a child named butn,
 * and the children txt and icon are used when drawing. CreatTag attaches a TagButn to each butn,
 * holding its index and the owning UITag, and routes every click to one static handler that finds
 * the owner through that component. A click on a different tab updates selectIndex, redraws all
 * tabs and then calls the callback; SetSelectIndex redraws without calling it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace obneto.game{
	public class UITag
	{
		private List<GameObject> listGOS = null;
		private Color32 DefaultTxtColor;
		private Color32 SelectTxtColor;
		private Color32 ButnSpriteDefaultColor;
		private Color32 ButnSpriteSelectColor;
		private string DefaultButnSpriteName;
		private string SelectButnSpriteName;
		public int selectIndex;
		private Action<int> indexUpdateCB = null;
		
		public static UITag CreatTag(List<GameObject> gos,
		                             Color32 DefaultTxtColor,
		                             Color32 SelectTxtColor,
		                             Color32 ButnSpriteDefaultColor,
		                             Color32 ButnSpriteSelectColor,
		                             string DefaultButnSpriteName,
		                             string SelectButnSpriteName,
		                             int defaultIndex,
		                             Action<int> indexUpdateCB){
			
			
			UITag uiTag = new UITag ();
			uiTag.listGOS = gos;
			uiTag.DefaultTxtColor = DefaultTxtColor;
			uiTag.SelectTxtColor = SelectTxtColor;
			uiTag.ButnSpriteDefaultColor = ButnSpriteDefaultColor;
			uiTag.ButnSpriteSelectColor = ButnSpriteSelectColor;
			uiTag.DefaultButnSpriteName = DefaultButnSpriteName;
			uiTag.SelectButnSpriteName = SelectButnSpriteName;
			// Only stores defaultIndex; colours and sprites are first applied by UpdateShow, on
			// SetSelectIndex or a click on another tab.
			uiTag.selectIndex = defaultIndex;
			uiTag.indexUpdateCB = indexUpdateCB;
			
			for(int i=0;i<gos.Count;i++){
				GameObject butnGO = gos[i].transform.Find("butn").gameObject;
				TagButn tagbutn = (TagButn)butnGO.AddComponent(typeof(TagButn));
				tagbutn.tagIndex = i;
				tagbutn.tagGO = butnGO;
				tagbutn.uiTag = uiTag;
				// Assigning onClick replaces any click handler already on the button.
				UIEventListener.Get(butnGO, true).onClick = ButtonTagClick;
			}
			
			return uiTag;
		}
		
		static void ButtonTagClick(GameObject go){
			
			TagButn tbutn = go.GetComponent<TagButn>();
			// Clicking the tab that is already selected does nothing and does not fire the
			// callback.
			if(tbutn.uiTag.selectIndex != tbutn.tagIndex){
				tbutn.uiTag.selectIndex = tbutn.tagIndex;
				tbutn.uiTag.UpdateShow();
				if(tbutn.uiTag.indexUpdateCB != null){
					tbutn.uiTag.indexUpdateCB(tbutn.tagIndex);
				}
			}

		}
		
		/// <summary>
		/// Redraws every tab. Only the selected one gets the select colours, a visible icon and,
		/// when configured, the select sprite.
		/// </summary>
		private void UpdateShow(){
			
			for(int i=0;i<listGOS.Count;i++){
				
				Transform txtTransform = listGOS[i].transform.Find("txt");
				Transform butnTransform = listGOS[i].transform.Find("butn");
				Transform iconTransform = listGOS[i].transform.Find("icon");

				Color32  fontColor = DefaultTxtColor;
				Color32  butnColor = ButnSpriteDefaultColor;
				string butnName = DefaultButnSpriteName;

				bool showIcon = false;
				if(i == selectIndex){
					showIcon = true;

					fontColor = SelectTxtColor;
					butnColor = ButnSpriteSelectColor;
					
					// The select sprite is used only when both names are set and differ. Otherwise
					// the default name is kept, and a null default leaves the sprite name
					// untouched.
					if(DefaultButnSpriteName != SelectButnSpriteName
						&& DefaultButnSpriteName != null
					    && SelectButnSpriteName != null){
						butnName = SelectButnSpriteName;
					}
				}
				
				txtTransform.GetComponent<UILabel>().color = fontColor;

				UISprite butnSprite = butnTransform.GetComponent<UISprite>();
				if(butnSprite){
					butnSprite.color = butnColor;
					if(butnName != null){
						butnTransform.GetComponent<UISprite>().spriteName = butnName;
					}
				}

				// The icon child is optional.
				if(iconTransform != null){
					iconTransform.gameObject.SetActive(showIcon);
				}
			}	
		}
		
		public void SetSelectIndex(int index){
			this.selectIndex = index;
			UpdateShow();
		}
		
		public List<GameObject> listGoArray{
			get{return listGOS;}
			
		}
	}
	
	/// <summary>
	/// Component on each butn object that links it back to its tab index and its owning UITag;
	/// CreatTag fills the fields after AddComponent.
	/// </summary>
	public class TagButn:MonoBehaviour
	{
		/// <summary>
		/// The tag index.
		/// </summary>
		public int tagIndex;
		/// <summary>
		/// The tag GO.
		/// </summary>
		public GameObject tagGO;
		/// <summary>
		/// The uiTag.
		/// </summary>
		public UITag uiTag;		
		
		public TagButn(int index, GameObject go, UITag uiTag){
			tagIndex = index;
			tagGO = go;
			this.uiTag = uiTag;
		}
	}
}
