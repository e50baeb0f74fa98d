/*
 * Computes the zlib Adler-32 checksum: s1 sums the bytes and s2 sums the running s1 values, both
 * reduced modulo BASE, and the result holds s2 in the high 16 bits and s1 in the low 16. Passing a
 * previous result as adler continues a checksum across buffers, and a null buffer returns 1, the
 * starting value. Bytes are added in blocks of at most NMAX before each reduction, which the NMAX
 * bound keeps within 32 bits, sixteen at a time in the inner loop.
 */
using UnityEngine;

namespace ComponentAce.Compression.Libs.zlib
{
    sealed class Adler32
    {
        // largest prime smaller than 65536
        private const int BASE = 65521;
        // NMAX is the largest n such that 255n(n+1)/2 + (n+1)(BASE-1) <= 2^32-1
        private const int NMAX = 5552;
		
        internal long adler32(long adler, byte[] buf, int index, int len)
        {
            if (buf == null)
            {
                return 1L;
            }
			
            // With adler 1 and bytes 1 and 2, s1 goes 1, 2, 4 and s2 goes 0, 2, 6, giving (6 <<
            // 16) | 4 = 393220.
            long s1 = adler & 0xffff;
            long s2 = (adler >> 16) & 0xffff;
            int k;
			
            while (len > 0)
            {
                k = len < NMAX?len:NMAX;
                len -= k;
                while (k >= 16)
                {
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    s1 += (buf[index++] & 0xff); s2 += s1;
                    k -= 16;
                }
				
                if (k != 0)
                {
                    do 
                    {
                        s1 += (buf[index++] & 0xff); s2 += s1;
                    }
                    while (--k != 0);
                }
                s1 %= BASE;
                s2 %= BASE;
            }
            return (s2 << 16) | s1;
        }
    }
}
