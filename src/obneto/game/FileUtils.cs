/*
 * File helpers over System.IO: existence checks, and directory listings that return an empty array
 * for a missing folder. Writes create parent folders and log IOExceptions as false.
 * Gzip-compressed UTF-8 text can be read from disk or a WWW download, and MD5 returns lowercase
 * hex of UTF-8 text.
 */
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

namespace obneto.game
{
	// 文件读写、列目录、gzip 文本、MD5
	public static class FileUtils
	{
		public static bool ExistsFile(string path)
		{
			return File.Exists(path);
		}

		public static string[] GetFiles(string path)
		{
			return GetFiles(path, "*");
		}

		public static string[] GetFiles(string path, string searchPattern)
		{
			if (!Directory.Exists(path))
			{
				return new string[0];
			}
			return Directory.GetFiles(path, searchPattern);
		}

		// StreamingAssets 下 path 目录里的文件(相对 StreamingAssets 的路径)
		public static string[] GetAndroidAssetsFile(string path)
		{
			var names = GetFiles(App.GetStreamingAssetsPath(path));
			for (int i = 0; i < names.Length; i++)
			{
				// Each full path is rewritten relative to StreamingAssets. For example, with path
				// "config", a found file ending in /a.bytes becomes "config/a.bytes".
				names[i] = path + "/" + Path.GetFileName(names[i]);
			}
			return names;
		}

		// 带扩展名的文件名
		public static string GetFileName(string path)
		{
			return Path.GetFileName(path);
		}

		// 不带扩展名的文件名
		public static string GetSimpleName(string path)
		{
			return Path.GetFileNameWithoutExtension(path);
		}

		public static bool WriteBytes(string path, byte[] bytes)
		{
			try
			{
				var dir = Path.GetDirectoryName(path);
				// A bare file name has an empty directory part, so folder creation is skipped and
				// the file is written relative to the working directory.
				if (!string.IsNullOrEmpty(dir))
				{
					Directory.CreateDirectory(dir);
				}
				File.WriteAllBytes(path, bytes);
				return true;
			}
			catch (IOException e)
			{
				Debug.LogError("write file error. path = " + path + ", " + e.Message);
				return false;
			}
		}

		public static string ReadGzipText(string path)
		{
			return UnGzipText(File.ReadAllBytes(path));
		}

		public static string ReadGzipTextFromWWW(WWW www)
		{
			return UnGzipText(www.bytes);
		}

		private static string UnGzipText(byte[] bytes)
		{
			// Disposing the reader also closes the gzip stream and its memory stream.
			using (var gzip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
			using (var reader = new StreamReader(gzip, Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}

		public static string MD5(string text)
		{
			using (var md5 = System.Security.Cryptography.MD5.Create())
			{
				var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text));
				var sb = new StringBuilder(hash.Length * 2);
				for (int i = 0; i < hash.Length; i++)
				{
					// The "x2" format gives two lowercase hex digits per byte, so the 16-byte hash
					// yields a 32-character string.
					sb.Append(hash[i].ToString("x2"));
				}
				return sb.ToString();
			}
		}
	}
}
