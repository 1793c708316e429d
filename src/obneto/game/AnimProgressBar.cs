/*
 * Animates a fill sprite and a "count/max" label from a start count to an end count over `time`
 * seconds. InitData sets the counts and shows the start. Play_Anim stamps the start time, and
 * Update interpolates every frame until `time` has passed, then snaps to the end. Stop_Anim snaps
 * to the end at once.
 */
using UnityEngine;
using obneto.game;
using msgmodel;

namespace obneto.game
{
	public class AnimProgressBar : MonoBehaviour
	{
		public float time;
		public UISprite sprite;
		public UILabel label;

		private int numStart;
		private int numEnd;
		private float numMax = 1;

		private float _startTime;
		private bool _playAnim;

		public void InitData(int laStart, int laEnd, int laMax)
		{
			numStart = laStart;
			numEnd = laEnd;
			numMax = laMax;
			_playAnim = false;
			sprite.fillAmount = (float)laStart/numMax;
			label.text = laStart.ToString() + "/" + numMax;
		}

		private void Update () 
		{
			if(_playAnim)
			{
				float timeNow = Time.time;
				// Progress fraction: with time 2 s and 1 s elapsed it is 0.5, so start 10, end 30
				// and max 50 show fill 0.4 and label 20/50.
				float timeTemp = (timeNow - _startTime )/time;

				if(timeTemp <= 1)
				{
					if(timeTemp == 0){ 
						return;
					}
					if(sprite){
						sprite.fillAmount = ((float)numStart + ((float)numEnd - (float)numStart)*timeTemp)/numMax;
					}

					if(label){
						label.text = (int)(((float)numStart + ((float)numEnd - (float)numStart)*timeTemp)) + "/" + numMax;
					}
				}
				else
				{
					if(numMax != 0){
						sprite.fillAmount = ((float)numEnd)/numMax;
						label.text = numEnd + "/" + numMax;
					}

					_playAnim = false;
				}
			}
		}

		public void Play_Anim_SpriteLabel_ProgressBar()
		{
			_playAnim = true;
			_startTime = Time.time;
		}

		public void Stop_Anim_SpriteLabel_ProgressBar()
		{
			_playAnim = false;
			if(numMax == 0) {return;}
			if(sprite){
				sprite.fillAmount = ((float)numEnd)/numMax;
			}

			if(label){
				label.text = numEnd + "/" + numMax;
			}

		}
	}
}
