using System;
using System.Diagnostics;
using System.Security.Cryptography;

[DebuggerNonUserCode]
internal static class SessionKeyDerivation
{
	/// <summary>
	/// Holds 60 rows of 229 bytes each. Row r selects the constant, linear and pairwise terms for
	/// output bit r of QuadraticMix.
	/// </summary>
	private static readonly byte[] Coefficients = new byte[13740];

	/// <summary>
	/// Maps the low 60 input bits to 60 output bits. Each output bit is the parity of a quadratic
	/// form over the input bits, using 1 + 60 + 1770 = 1831 coefficient bits per row.
	/// </summary>
	internal static long QuadraticMix(long input)
	{
		byte[] bits = new byte[60];
		long mask = 1L;
		int i = 0;
		while (i < 60)
		{
			bits[i] = ((input & mask) == 0L) ? ((byte)0) : ((byte)1);
			i++;
			mask <<= 1;
		}
		mask = 1L;
		int index = 0;
		byte bit = 1;
		long result = 0L;
		for (i = 0; i < 60; i++)
		{
			byte sum = ((Coefficients[index] & bit) == 0) ? ((byte)0) : ((byte)1);
			bit <<= 1;
			if (bit == 0)
			{
				index++;
				bit = 1;
			}
			for (int j = 0; j < 60; j++)
			{
				if ((Coefficients[index] & bit) != 0)
				{
					// The byte sum may wrap, but only its parity is read, so wrapping never
					// changes the result.
					sum += bits[j];
				}
				bit <<= 1;
				if (bit == 0)
				{
					index++;
					bit = 1;
				}
			}
			for (int j = 0; j < 59; j++)
			{
				for (int k = j + 1; k < 60; k++)
				{
					if ((Coefficients[index] & bit) != 0)
					{
						sum += (byte)(bits[j] * bits[k]);
					}
					bit <<= 1;
					if (bit == 0)
					{
						index++;
						bit = 1;
					}
				}
			}
			if ((sum & 1) != 0)
			{
				result |= mask;
			}
			mask <<= 1;
			// A row's 1831 bits end 7 bits into a byte, so this moves to the next byte and each
			// row starts byte-aligned: 60 × 229 = 13740.
			if (bit > 1)
			{
				index++;
				bit = 1;
			}
		}
		return result;
	}

	/// <summary>
	/// TEA decryption over 32 rounds: num starts at 32 times the delta, wrapped to 32 bits, and
	/// steps down once per round.
	/// </summary>
	private static void DecryptBlock(uint[] key, ref uint left, ref uint right)
	{
		uint num = 3337565984u;
		uint num2 = 0u;
		while (num2 < 32u)
		{
			right -= ((left << 4) + key[2] ^ left + num ^ (left >> 5) + key[3]);
			left -= ((right << 4) + key[0] ^ right + num ^ (right >> 5) + key[1]);
			num -= 2654435769u;
			num2 += 1u;
		}
	}

	/// <summary>
	/// Expands seed into a 128-bit key and decrypts each key half under the key itself. The second
	/// call already sees the updated first half. It then decrypts value's two 32-bit halves.
	/// </summary>
	internal static long ProcessWithKey(long value, long seed)
	{
		uint[] key = new uint[4];
		key[0] = (uint)seed;
		key[1] = (uint)(seed >> 32);
		key[2] = ((key[0] << 5) | (key[0] >> 27)) ^ 2654435769u;
		key[3] = ((key[1] << 5) | (key[1] >> 27)) ^ 2654435769u;
		uint left = key[0];
		uint right = key[1];
		DecryptBlock(key, ref left, ref right);
		key[0] = left;
		key[1] = right;
		left = key[2];
		right = key[3];
		DecryptBlock(key, ref left, ref right);
		key[2] = left;
		key[3] = right;
		left = (uint)value;
		right = (uint)(value >> 32);
		DecryptBlock(key, ref left, ref right);
		return (long)((ulong)right << 32 | (ulong)left);
	}

	internal static long? AcquireSessionKey(string first, string second)
	{
		KeeperID.CKeeperIDProviderClass provider = new KeeperID.CKeeperIDProviderClass();
		long nonce;
		long challenge;
		long reply;
		using (RandomNumberGenerator random = RandomNumberGenerator.Create())
		{
			byte[] buffer = new byte[8];
			// Retries with a fresh nonce until the reply is nonzero and mixes to the nonce with
			// its two 30-bit halves swapped.
			do
			{
				random.GetBytes(buffer);
				// Keeps the low 60 bits, matching QuadraticMix's input width.
				nonce = BitConverter.ToInt64(buffer, 0) & 1152921504606846975L;
				challenge = QuadraticMix(nonce);
				reply = provider.InitSession(challenge);
			}
			while (0L == reply || QuadraticMix(reply) != (((nonce << 30) | (nonce >> 30)) & 1152921504606846975L));
		}
		long response = 0L;
		if (provider.Request(first, second, ref response))
		{
			// The verified nonce seeds the key that decrypts the response.
			long sessionKey = ProcessWithKey(response, nonce);
			return sessionKey;
		}
		// Null signals that Request returned false.
		return default(long?);
	}
}
