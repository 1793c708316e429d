using UnityEngine;

namespace obneto.game.ls
{
    /// <summary>
    /// chuShiIcons and the tanChu arrays are indexed by (int)FormationType and must follow that
    /// enum's order.
    /// </summary>
    public class UILSZhenxingInfo : MonoBehaviour
    {
        /// <summary>
        /// 触发区域
        /// </summary>
        public GameObject touch;

        /// <summary>
        /// 初始状态
        /// </summary>
        public GameObject chuShi;
        /// <summary>
        /// 技能图标
        /// </summary>
        public GameObject[] chuShiIcons;

        /// <summary>
        /// 弹出状态
        /// </summary>
        public GameObject tanChu;
        /// <summary>
        /// 弹出显示
        /// </summary>
        public GameObject[] tanChuShow;
        /// <summary>
        /// 弹出隐藏
        /// </summary>
        public GameObject[] tanChuHide;
        /// <summary>
        /// 弹出中心技能图标
        /// </summary>
        public GameObject[] tanChuCenterIcon;

    }
}
