/*
 * Holds the object references for the match-result share image; chengjiuPrefab serves as the first
 * honor icon and is cloned inside chengjiuGrid for the rest, and jiangbei is handed to
 * UILSZhanliyilanNinde.SetJiangbei.
 */
using UnityEngine;

namespace obneto.game.ls
{
	public class UIShareZhandoujieshuInfo : MonoBehaviour
	{
		public UITexture bg;

		public UITexture logo;

		public LangTextures langLogo;
		
		public UITexture erweima;

		public GameObject[] jiangbei;

		public UILabel mingci;

		public GameObject fenshuNode;
		
		public UILabel fenshu;

		public GameObject chijiFenshu;

		public UILabel chijiFenshuLabel;

		public UIGrid chengjiuGrid;

		public GameObject chengjiuPrefab;

		public GameObject chijiDajidali;

		// user

		public UILabel userName;
		
		public UISprite userDuanweiIcon;
		
		public UILabel userDuanweiName;
		
		public UILabel userDuanweiLevel;
		
		public UISprite userIcon;
	}
}
