// Stands in for the WeChat login plugin (Wechat, WechatRequest, WechatResponse): WeChat is not installed
// here, and a login fails.
using System;

public static class Wechat
{
    public static bool isWXAppInstalled()
    {
        return false;
    }

    public static void Login(WechatRequest request, Action<WechatResponse> callback)
    {
        callback(new WechatResponse { success = false, error = "WeChat is not installed" });
    }
}

public class WechatRequest
{
    public bool needUserinfo;
}

public class WechatResponse
{
    public bool success;
    public string error;
    public string openid;
    public byte[] headimgTextureBytes;
}
