/// <summary>
/// Decodes data in place and returns the same array. Each byte is XORed with key[1], the previous
/// encoded byte plus 3, and a byte from a linear congruential generator seeded from key[0], key[2]
/// and the length. Each generator step yields two bytes, low byte first.
/// </summary>
internal static class LcgCipher
{
    public static byte[] Decode(byte[] key, byte[] data)
    {
        var keyByte = key[1];
        var length = data.Length;
        var previous = (byte)(length + 11 ^ (int)keyByte + 7);
        var seed = (key[0] | (uint)((uint)key[2] << 8)) + ((uint)previous << 3);
        ushort random = 0;
        for (var i = 0; i < length; i++)
        {
            if ((i & 1) == 0)
            {
                seed = seed * 214013u + 2531011u;
                random = (ushort)(seed >> 16);
            }
            var randomByte = (byte)random;
            random = (ushort)((int)random >> 8);
            var current = data[i];
            data[i] = (byte)((int)current ^ (int)keyByte ^ (int)previous + 3 ^ (int)randomByte);
            previous = current;
        }

        return data;
    }
}
