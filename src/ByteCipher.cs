/// <summary>
/// Rewrites data in place and returns the same array. Each byte is XORed with seedBytes[1], with
/// the previous input byte plus 3, and with one byte of a linear congruential stream seeded from
/// seedBytes[0], seedBytes[2] and the length; each stream step supplies two bytes, low byte first.
/// </summary>
static class ByteCipher
{
    public static byte[] Transform(byte[] seedBytes, byte[] data)
    {
        byte seed = seedBytes[1];
        int length = data.Length;
        byte seed3 = (byte)((length + 11) ^ (seed + 7));
        uint rndSeed = (seedBytes[0] | (uint)seedBytes[2] << 8) + ((uint)seed3 << 3);
        ushort rnd = 0;

        for (int j = 0; j < length; j++)
        {
            if ((j & 1) == 0)
            {
                rndSeed = (rndSeed * 214013U + 2531011U);
                rnd = (ushort)(rndSeed >> 16);
            }

            byte rndByte = (byte)rnd;
            rnd >>= 8;

            byte b = data[j];
            data[j] = (byte)(b ^ seed ^ (seed3 + 3) ^ rndByte);
            seed3 = b;
        }

        return data;
    }
}
