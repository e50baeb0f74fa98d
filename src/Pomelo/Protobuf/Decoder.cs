/*
 * Decodes base-128 varints. Each byte adds its low seven bits at the next seven-bit position, and
 * decoding stops after a byte below 128. The signed form undoes zigzag encoding, so 3 becomes -2
 * and 4 becomes 2.
 */
using System;
using System.Text;

namespace Pomelo.Protobuf
{
	public class Decoder
	{
		public Decoder()
		{

		}

		public static uint decodeUInt32(int offset, byte[] bytes, out int length)
		{
			uint n = 0;
			length = 0;
			for(int i = offset; i<bytes.Length; i++)
			{
				length++;
				uint m = Convert.ToUInt32(bytes[i]);
				n = n + Convert.ToUInt32((m & 0x7f) * Math.Pow(2, (7 * (i - offset))));

				if(m < 128)
				{
					break;
				}
			}
			return n;
		}

		public static uint decodeUInt32(byte[] bytes)
		{
			int length;
			return decodeUInt32(0, bytes, out length);
		}
		
		public static int decodeSInt32(byte[] bytes)
		{
			uint n = decodeUInt32(bytes);
			int flag = n % 2 == 1 ? -1 : 1;

			int val = Convert.ToInt32((n % 2 + n) / 2 * flag);

			return val;
		}
	}
}
