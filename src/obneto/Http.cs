using System.Text;
using UnityEngine;

namespace obneto
{
    /// <summary>
    /// obneto.game.Http 用的 WWW 封装：有请求体时以 UTF-8 文本 POST，否则 GET
    /// </summary>
    public class Http
    {
        readonly WWW _www;

        public Http(string url, string request)
        {
            _www = request == null ? new WWW(url) : new WWW(url, Encoding.UTF8.GetBytes(request));
        }

        public bool isDone { get { return _www.isDone; } }

        public string error { get { return _www.error; } }

        public float progress { get { return _www.isDone ? 1f : 0f; } }

        public string text { get { return _www.text; } }
    }
}
