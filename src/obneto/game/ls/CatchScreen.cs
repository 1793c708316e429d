/*
 * Tweens the main camera over a 5 by 5 grid, one view size per step, and saves a screenshot two
 * seconds after each one-second move.
 */
using UnityEngine;
using System.Collections;

namespace obneto.game.ls{
	public class CatchScreen : MonoBehaviour {
		IEnumerator Start () {
			var camera = Camera.main;
			
			var p1 = camera.ViewportToWorldPoint(new Vector3(0, 0, 0));
			var p2 = camera.ViewportToWorldPoint(new Vector3(1, 1, 0));
			
			var width  = Mathf.Abs(p1.x - p2.x);
			var height = Mathf.Abs(p1.z - p2.z);
			
			int xmax = 5;
			int ymax = 5;
			
			// xmax / 2 is 2 in integer division, so the grid starts two views left and two views
			// up.
			var start = new Vector3((xmax / 2) * -width, (ymax / 2) * height);
			var cur   = start;
			
			yield return new WaitForSeconds(2.0f);

			for (var i = 0; i < xmax; i++) {
				cur.x = start.x;
				for (var j = 0; j < ymax; j++) {
					TweenPosition.Begin(camera.gameObject, 1.0f, cur);
					yield return new WaitForSeconds(2.0f);
					ScreenCapture.CaptureScreenshot("D:/dev/work/G6/g6screen_" + i + "_" + j + ".png");
					cur.x += width;
				}
				cur.y -= height;
			}
		}
	}
}
