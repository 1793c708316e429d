/*
 * Byte ring buffer in which head and tail are ever-growing read and write counters. Their
 * difference is the number of stored bytes, and each counter modulo size gives a position in the
 * array. Writers get a contiguous free span from GetFreeMem, fill it and call WriteMove. Readers
 * check HasDatas, get the bytes from GetSizeDatas and call ReadMove.
 */
using System;
using System.Runtime;

namespace obneto.game.tcp.pro
{
    public class RingBuffer
    {
        private int head;
        private int tail;
        private byte[] buffer;
        private readonly int size;
        public RingBuffer(int len)
        {
            buffer = new byte[len];
            head = 0;
            tail = 0;
            size = len;
        }

        public bool IsFull()
        {
            return (tail - head) >= size;
        }

        public void Clear()
        {
            head = 0;
            tail = 0;
        }

        public byte[] GetFreeMem(ref int bytes, ref int offset)
        {
            int pos = tail % size;
            int nextpos = head % size;
            // The free span runs from the write position to the array end when the write position
            // is at or after the read position; otherwise it runs up to the read position.
            if (pos >= nextpos)
            {
                bytes = size - pos;
                offset = pos;
            }
            else if (nextpos > pos)
            {
                bytes = nextpos - pos;
                offset = pos;
            }

            return buffer;
        }

        public void WriteMove(int step)
        {
            tail += step;
        }


        public void ReadMove(int step)
        {
            head += step;
        }

        public bool HasDatas(int len)
        {
            return tail - head >= len;
        }

        /// <summary>
        /// 取len长数据,可能跨越环形缓冲边界
        /// </summary>
        /// <param name="outBuf">添null则返回的数据数组为环形缓冲,否则为指定byte[]</param>
        /// <param name="bytes">指定长度</param>
        /// <param name="offset">数据起始长度</param>
        /// <returns>成功读取数据</returns>
        public bool GetSizeDatas(ref byte[] outBuf, int bytes, ref int offset)
        {
            if (!HasDatas(bytes)) return false;
            int pos = tail % size;
            int nextpos = head % size;
            // The stored bytes do not wrap, so they are returned in place starting at the read
            // position.
            if (pos > nextpos)
            {
                outBuf = buffer;
                offset = nextpos;

            }
            else if (nextpos >= pos)
            {
                if ((size - nextpos) >= bytes)
                {
                    outBuf = buffer;
                    offset = nextpos;
                }
                else
                {
                    // The data wraps, so the part up to the end and the rest from the start are
                    // copied into a new array. Example: size 8, head 6, tail 11 and 4 bytes
                    // requested gives 2 bytes from positions 6-7 and 2 from 0-1.
                    outBuf = new byte[bytes];
                    offset = 0;
                    int len = size - nextpos;
                    int len2 = bytes - len;
                    Buffer.BlockCopy(buffer, nextpos, outBuf, 0, len);
                    Buffer.BlockCopy(buffer, 0, outBuf, len, len2);
                }
            }

            // Nothing is consumed here; the caller must call ReadMove with the bytes it used.
            return true;
        }
    }
}
