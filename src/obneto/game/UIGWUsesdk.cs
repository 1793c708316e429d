/*
 * Copies this object's UIToggle value into the static GatewayUtil.isSDKLogin flag.
 */
using UnityEngine;

namespace obneto.game
{
    public class UIGWUsesdk : MonoBehaviour
    {
        public void OnChangeChecker()
        {
            GatewayUtil.isSDKLogin = GetComponent<UIToggle>().value;
        }
    }

}
