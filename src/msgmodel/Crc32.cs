/*
 * Hashes a string's UTF-8 bytes to a CRC-32 value with System.IO.Hashing.
 */
using System.Text;

namespace msgmodel
{
	// 字符串(UTF-8)的 CRC32，用作类型的编号
	public static class Crc32
	{
		public static uint GetCRC32(string s)
		{
			return System.IO.Hashing.Crc32.HashToUInt32(Encoding.UTF8.GetBytes(s));
		}
	}
}
