/*
 * Keeps a stack of used StringBuilders that Acquire hands back cleared and GetStringAndRelease
 * returns to the stack.
 */
using System.Collections.Generic;
using System.Text;

namespace obneto.game
{
	// 复用 StringBuilder，避免每帧拼字符串时分配
	public static class StringBuilderCache
	{
		private const int MAX_BUILDER_SIZE = 360;
		private static readonly Stack<StringBuilder> _cache = new Stack<StringBuilder>();

		public static StringBuilder Acquire(int capacity)
		{
			if (capacity <= MAX_BUILDER_SIZE && _cache.Count > 0)
			{
				var sb = _cache.Pop();
				sb.Length = 0;
				return sb;
			}
			return new StringBuilder(capacity);
		}

		public static string GetStringAndRelease(StringBuilder sb)
		{
			string result = sb.ToString();
			// Builders grown past 360 characters are dropped, so the stack only holds small ones.
			if (sb.Capacity <= MAX_BUILDER_SIZE)
			{
				_cache.Push(sb);
			}
			return result;
		}
	}
}
