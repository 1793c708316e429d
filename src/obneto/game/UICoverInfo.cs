/*
 * Holds the inspector-set references that UICover reads: the cover animation, the debug account
 * widgets, the login buttons under gridButton, the language logos under rootLogo, sign_in_english,
 * and the loadingNode template that is cloned for each login.
 */
using UnityEngine;

namespace obneto.game
{
	public class UICoverInfo : MonoBehaviour
	{
		public Animation animFengmian;
		public GameObject debug;
		public UIInput   debugInputName;
		public UILabel   debugLabelName;
		public GameObject debugButtonNewAccount;

		public UIGrid gridButton;
		public GameObject buttonYouke;
		public GameObject buttonGoogle;
		public GameObject buttonFacebook;
		public GameObject buttonGamecenter;
		public GameObject buttonWeixin;
		public GameObject buttonQQ;

		public GameObject buttonYonghuzhuce;
		public GameObject buttonYonghudenglu;
		public GameObject buttonEnterGame;

		public Transform rootLogo;
		public GameObject logo_cn;
		public GameObject logo_en;
		public GameObject logo_fanti;
		public UICoverLoadingNode loadingNode;
		public GameObject sign_in_english;

	}
}
