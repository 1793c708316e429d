// Replacement of MiniLZO's decompressor, as TcpConnectClient calls it for server frames whose compression
// byte is 1: an LZO1X block decompressor written from the LZO1X format. It returns the number of bytes
// written to dst and throws InvalidDataException on a block that overruns its input, its output or the
// bytes already written, or that does not end exactly at its end marker.
using System.IO;

public static class MiniLZO
{
    public static int Decompress(byte[] src, int offset, int length, byte[] dst)
    {
        var d = new Decoder { src = src, ip = offset, end = offset + length, dst = dst };
        return d.Run();
    }

    class Decoder
    {
        public byte[] src, dst;
        public int ip, end, op;

        public int Run()
        {
            // state: literals copied since the last match (0-3), or 4 after a run of 4 or more.
            int state = 0;
            if (end - ip > 0 && src[ip] > 17)
            {
                state = Next() - 17;
                Literals(state);
                if (state > 4) state = 4;
            }
            while (true)
            {
                int t = Next(), len, dist;
                if (t < 16)
                {
                    if (state == 0)
                    {
                        // a run of literals: 3 + t, or 18 + a 255-extended count when t is 0
                        Literals(3 + (t == 0 ? 15 + Extended() : t));
                        state = 4;
                        continue;
                    }
                    // a short match, right after literals
                    dist = 1 + (t >> 2) + (Next() << 2);
                    len = 2;
                    if (state == 4)
                    {
                        dist += 0x800;
                        len = 3;
                    }
                }
                else if (t >= 64)
                {
                    // M2: 3-8 bytes from up to 2 KB back
                    dist = 1 + ((t >> 2) & 7) + (Next() << 3);
                    len = (t >> 5) + 1;
                }
                else if (t >= 32)
                {
                    // M3: up to 16 KB back
                    len = 2 + ((t & 31) == 0 ? 31 + Extended() : t & 31);
                    t = Next();
                    dist = 1 + (t >> 2) + (Next() << 6);
                }
                else
                {
                    // M4: 16-48 KB back; distance 0 marks the end of the block
                    len = 2 + ((t & 7) == 0 ? 7 + Extended() : t & 7);
                    dist = (t & 8) << 11;
                    t = Next();
                    dist += (t >> 2) + (Next() << 6);
                    if (dist == 0)
                    {
                        if (ip != end) throw new InvalidDataException("LZO: input not consumed");
                        return op;
                    }
                    dist += 0x4000;
                }
                Match(dist, len);
                // the low two bits of the instruction's last-but-one byte: literals that follow
                state = t & 3;
                Literals(state);
            }
        }

        int Next()
        {
            if (ip >= end) throw new InvalidDataException("LZO: input overrun");
            return src[ip++];
        }

        int Extended()
        {
            int n = 0, b;
            while ((b = Next()) == 0)
            {
                n += 255;
            }
            return n + b;
        }

        void Literals(int n)
        {
            if (end - ip < n) throw new InvalidDataException("LZO: input overrun");
            if (dst.Length - op < n) throw new InvalidDataException("LZO: output overrun");
            System.Array.Copy(src, ip, dst, op, n);
            ip += n;
            op += n;
        }

        void Match(int dist, int len)
        {
            if (dist > op) throw new InvalidDataException("LZO: lookbehind overrun");
            if (dst.Length - op < len) throw new InvalidDataException("LZO: output overrun");
            for (int m = op - dist; len > 0; len--)
            {
                dst[op++] = dst[m++];
            }
        }
    }
}
