/*
 * Holds the object references for the rank share image; xing5DiList and xing5XingList are
 * index-aligned, with one slot background and one filled star per position, and duanweiNum is
 * indexed by smallLevel minus one.
 */
using UnityEngine;

namespace obneto.game.ls
{
	public class UIShareDuanweishengjiInfo : MonoBehaviour
	{
		public UITexture bg;

		public UITexture logo;

		public LangTextures langLogo;
		
		public UITexture erweima;

		public GameObject xingCountNode;
		
		public UILabel xingCount;

		public UIGrid xing5Node;

		public GameObject[] xing5DiList;

		public GameObject[] xing5XingList;

		public UISprite duanweiIcon;

		public GameObject[] duanweiNum;

		public UILabel duanweiName;
		
		// user

		public UILabel userName;

		public UISprite userDuanweiIcon;

		public UILabel userDuanweiName;

		public UILabel userDuanweiLevel;

		public UISprite userIcon;
	}
}
