/*
 * Implements the RC4 stream cipher: a 256-byte state is permuted by the key, then each data byte
 * is XORed with the next keystream byte into a new array. The input array is left unchanged, and
 * applying the method twice with the same key restores the input.
 */
using System;
using System.Diagnostics;

[DebuggerNonUserCode]
internal static class ByteScrambler
{
    public static byte[] Apply(byte[] key, byte[] data)
    {
        if (key == null || key.Length <= 0)
        {
            throw new ArgumentNullException(StringDecoder.LookupString(354827265));
        }
        if (data == null || data.Length <= 0)
        {
            throw new ArgumentNullException(StringDecoder.LookupString(354827355));
        }

        var state = new byte[256];
        var i = 0;
        while (i < 256)
        {
            state[i] = (byte)i;
            i++;
        }
        i = 0;
        var j = 0;
        while (i < 256)
        {
            // The key repeats cyclically, so a 5-byte key supplies key[0..4] at i = 0..4, then
            // again at i = 5..9, and so on.
            j = (j + state[i] + key[i % key.Length]) % 256;
            var temp = state[i];
            state[i] = state[j];
            state[j] = temp;
            i++;
        }

        var result = new byte[data.Length];
        i = 0;
        j = 0;
        for (var n = 0; n < result.Length; n++)
        {
            i = (i + 1) % 256;
            j = (j + state[i]) % 256;
            var swap = state[i];
            state[i] = state[j];
            state[j] = swap;
            var keyByte = state[(state[i] + state[j]) % 256];
            result[n] = (byte)(data[n] ^ keyByte);
        }

        return result;
    }
}
