/*
 * Sends the player to an app store listing by calling a static method on a native Android activity
 * class, then asks Unity to open a URL.
 */
using UnityEngine;
															
namespace obneto.game
{
    public class ClientUpdateManger
    {
        #region UpdateClient
        public static void UpdateClient(){
            
            string apkUrl = string.Empty;
			
            using (AndroidJavaClass cls = new AndroidJavaClass("com.ralratec.MainActivity")) {
                	cls.CallStatic("OpenMarket","com.cymevel.xiaobing.google", "com.android.vending");
            }
			
			Application.OpenURL(apkUrl);
        }
        #endregion
    }
}
