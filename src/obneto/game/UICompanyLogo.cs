/*
 * Unity MonoBehaviour exposing two public Transform fields for logos, comLogo_zhcn and comLogo_en.
 */
using UnityEngine;

namespace obneto.game
{
	public class UICompanyLogo : MonoBehaviour 
	{
		public Transform comLogo_zhcn;
		public Transform comLogo_en;

		void Start () 
		{
			if (comLogo_zhcn != null) 
			{
			}
		}
		
		void Update () 
		{
		}
	}
}
