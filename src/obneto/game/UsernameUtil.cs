/*
 * Keeps login credentials, the two sound switches and the local player's avatar in PlayerPrefs.
 * Credential keys get the current Platform_Type name appended, so each platform keeps its own
 * username and password pair, while the sound and avatar keys are shared by all platforms.
 */
using System;
using UnityEngine;

namespace obneto.game
{
    /// <summary>
    /// 登录平台：游客/账号(PT_NULL)、微信(PT_WX)，各存一份账号密码
    /// </summary>
    public enum PlatformType
    {
        PT_NULL,
        PT_WX,
    }

    /// <summary>
    /// 本机保存的账号密码、声音设置与头像
    /// </summary>
    public static class UsernameUtil
    {
        const string UsernameKey = "iu_username_";
        const string PasswordKey = "iu_password_";
        const string YinyueKey = "iu_yinyue";
        const string YinxiaoKey = "iu_yinxiao";
        const string HeaderKey = "iu_header";

        /// <summary>
        /// Set this before calling SetUsername or GetUsername, because it picks which pair of keys
        /// they use. The enum name is appended to the key, so PT_WX gives keys ending in PT_WX.
        /// </summary>
        public static PlatformType Platform_Type = PlatformType.PT_NULL;

        //保存当前平台的账号密码，null 为清除
        public static void SetUsername(string username, string password)
        {
            // A null value is stored as an empty string, which GetUsername returns just as it does
            // for a value that was never saved.
            PlayerPrefs.SetString(UsernameKey + Platform_Type, username ?? string.Empty);
            PlayerPrefs.SetString(PasswordKey + Platform_Type, password ?? string.Empty);
            PlayerPrefs.Save();
        }

        public static void GetUsername(out string username, out string password)
        {
            username = PlayerPrefs.GetString(UsernameKey + Platform_Type, string.Empty);
            password = PlayerPrefs.GetString(PasswordKey + Platform_Type, string.Empty);
        }

        public static void InitSoundSet()
        {
            // A missing key defaults to 1, so both switches start on. Only a stored value of 1
            // counts as on.
            Const.IsYinyueOn = PlayerPrefs.GetInt(YinyueKey, 1) == 1;
            Const.IsYinxiaoOn = PlayerPrefs.GetInt(YinxiaoKey, 1) == 1;
        }

        public static void SaveSoundSet()
        {
            PlayerPrefs.SetInt(YinyueKey, Const.IsYinyueOn ? 1 : 0);
            PlayerPrefs.SetInt(YinxiaoKey, Const.IsYinxiaoOn ? 1 : 0);
            PlayerPrefs.Save();
        }

        //本机玩家的头像(微信头像图片)
        public static void SetHeader(byte[] header)
        {
            // The bytes are stored as Base64 text because PlayerPrefs keeps only strings and
            // numbers.
            PlayerPrefs.SetString(HeaderKey, header == null ? string.Empty : Convert.ToBase64String(header));
            PlayerPrefs.Save();
        }

        public static Texture2D GetHeader(string uid)
        {
            string header = PlayerPrefs.GetString(HeaderKey, string.Empty);
            if (string.IsNullOrEmpty(header))
            {
                return null;
            }
            // LoadImage replaces the 2x2 starting size with the size of the decoded image. Each
            // call builds a new texture.
            Texture2D texture = new Texture2D(2, 2);
            texture.LoadImage(Convert.FromBase64String(header));
            return texture;
        }
    }
}
