/*
 * Exposes a slice of an existing byte array as a read-only, seekable Stream without copying it.
 * Internal fields hold absolute indexes into the array, while Position and Length are reported
 * relative to the slice start. Reset points an instance at a new slice and reopens it. An instance
 * made with the parameterless constructor reports CanRead and CanSeek as false until Reset is
 * called.
 */
using System;
using System.IO;

namespace obneto.game
{
	/// <summary>
	/// 字节流类
	/// </summary>
	public class BytesStream : Stream
	{		
		byte[]      _buffer;            // Either allocated internally or externally.
		int         _origin;            // For user-provided arrays, start at this origin
		int         _position;           // read/write head.
		/// <summary>
		/// Absolute index one past the last readable byte, that is, offset plus length.
		/// </summary>
		int         _length;             // 结束点
		bool        _isOpen;
		
		#region 构造函数
		public BytesStream()
		{
			
		}
		
		public BytesStream(byte[] buff, int offset, int length){
			Reset(buff, offset, length);
		}
		#endregion
		
		public void Reset(byte[] buff, int offset, int length){
			_buffer = buff;
			_position = _origin = offset;
			_length = offset + length;
			_isOpen = true;			
		}

		#region override 方法
		public override bool CanRead         { get { return _isOpen;  } }

		public override bool CanSeek         { get { return _isOpen;  } }

		public override bool CanWrite        { get { return false;    } }

		public override long Length          { get { return _length - _origin; } }

		public override long Position {
			get { return _position - _origin; }
			set { _position = _origin + (int)value; }
		}

		public override void Flush()
		{
		}

		public override int Read(byte[] buffer, int offset, int count)
		{
			// Copies the smaller of the bytes left and count. For a slice at offset 4 of length 10
			// with the head at index 10, a request for 8 returns 4 bytes.
			int n = _length - _position;
			if (n > count)
				n = count;
			
			if (n <= 0)
				return 0;
			
			// Runs of up to 8 bytes are copied in a loop from the last byte back; longer runs use
			// Buffer.BlockCopy.
			if (n <= 8)
			{
				int byteCount = n;
				while (--byteCount >= 0)
					buffer[offset + byteCount] = _buffer[_position + byteCount];
			}
			else
			{
				Buffer.BlockCopy(_buffer, _position, buffer, offset, n);
			}
			_position += n;
			
			return n;
		}

		/// <param name="offset">偏移量</param>
		/// <param name="origin">SeekOrigin.Begin, SeekOrigin.Current, SeekOrigin.End</param>
		public override long Seek(long offset, SeekOrigin origin)
		{
			// No clamping is done, and a head at or past the end makes Read return 0. The returned
			// value is relative to the slice start.
			switch (origin)
			{
				case SeekOrigin.Begin:
				{
					_position = _origin + (int)offset;
					break;
				}
				case SeekOrigin.Current:
				{
					_position = _position + (int)offset;
					break;
				}
				case SeekOrigin.End:
				{
					_position = _length + (int)offset;
					break;
				}
			}
			return _position - _origin;
		}

		public override void SetLength(long value)
		{
		}

		/// <summary>
		/// Writes and length changes are ignored, and CanWrite is always false.
		/// </summary>
		public override void Write(byte[] buffer, int offset, int count)
		{
		}
		#endregion
	}
}
