/*
 * Opens a link in the system browser through Application.OpenURL and does nothing for a null or
 * empty URL.
 */
using System;
using UnityEngine;

namespace obneto.game
{
    /// <summary>
    /// 打开网页(公告的链接)：交给系统浏览器；关闭时的回调留给有网页控件的平台
    /// </summary>
    public static class IUWebView
    {
        public static void ShowWebview(string url, Func<UniWebView, bool> onClose)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            Application.OpenURL(url);
        }
    }
}
