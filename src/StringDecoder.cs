/*
 * Looks up strings by integer id from an embedded resource stream and caches each result. On first
 * use it opens the stream and reads either a shared key or a key length. Each lookup XORs the id
 * with a constant to get a stream offset, then reads an optional per-entry key, a masked length
 * and the payload. The payload is decoded with LcgCipher, optionally XORed with the calling
 * assembly's rotated public key token, and read as one byte per char or as UTF-16. The method is
 * synchronized because the reader and cache are shared static state.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

internal static class StringDecoder
{
    private static BinaryReader _reader;
    private static byte[] _sharedKey;
    private static short _keyLength;
    private static byte[] _publicKeyToken;
    private static readonly Dictionary<int, string> _cache = new Dictionary<int, string>(204, null);

    [MethodImpl(MethodImplOptions.Synchronized)]
    public static string LookupString(int value)
    {
        string text;
        if (_cache.TryGetValue(value, out text))
        {
            return text;
        }

        if (_reader == null)
        {
            var executingAssembly = Assembly.GetExecutingAssembly();
            var callingAssembly = Assembly.GetCallingAssembly();
            _reader = new BinaryReader(executingAssembly.GetManifestResourceStream("\u2001\u2009\u2002\u2008\u2006\u2006\u2005\u200A\u2004\u2008\u2009\u2009\u2009"));
            var sharedLength = (short)(_reader.ReadInt16() ^ 4085);
            if (sharedLength == 0)
            {
                _keyLength = (short)(_reader.ReadInt16() ^ -9240);
            }
            else
            {
                _sharedKey = _reader.ReadBytes((int)sharedLength);
            }
            _publicKeyToken = callingAssembly.GetName().GetPublicKeyToken();
            if (_publicKeyToken != null && _publicKeyToken.Length == 0)
            {
                _publicKeyToken = null;
            }
        }
        var offset = value ^ 354827469;
        _reader.BaseStream.Position = offset;
        short keyLength;
        byte[] key;
        if (_sharedKey != null)
        {
            key = _sharedKey;
        }
        else
        {
            if (_keyLength == -1)
            {
                // A stored length of -1 means each entry carries its own key length, masked with a
                // constant and the offset.
                keyLength = (short)((int)((short)(_reader.ReadInt16() ^ -7854)) ^ offset);
            }
            else
            {
                keyLength = _keyLength;
            }
            if (keyLength == 0)
            {
                key = null;
            }
            else
            {
                key = _reader.ReadBytes((int)keyLength);
            }
        }
        var length = _reader.ReadInt32() ^ offset ^ -705822245;
        // The top bit of the length flags one byte per character, and it is cleared to get the
        // real byte count.
        var isSingleByte = (length & int.MinValue) != 0;
        if (isSingleByte)
        {
            length &= int.MaxValue;
        }
        var data = LcgCipher.Decode(key, _reader.ReadBytes(length));
        if (_publicKeyToken != null)
        {
            for (var i = 0; i < length; i++)
            {
                var tokenByte = _publicKeyToken[i & 7];
                // Rotates the token byte left by three bits, so 0xA1 becomes 0x0D. Token bytes
                // repeat every eight data bytes.
                tokenByte = (byte)((int)tokenByte << 3 | (int)(tokenByte >> 5));
                data[i] = (byte)((int)data[i] ^ (int)tokenByte);
            }
        }
        if (isSingleByte)
        {
            var chars = new char[length];
            for (var j = 0; j < length; j++)
            {
                chars[j] = (char)data[j];
            }
            text = new string(chars);
        }
        else
        {
            text = Encoding.Unicode.GetString(data, 0, data.Length);
        }

        text = string.Intern(text);
        _cache.Add(value, text);
        // When the cache reaches 204 entries, the reader is closed and key material is dropped. A
        // later miss reopens the stream.
        if (_cache.Count == 204)
        {
            _reader.Close();
            _reader = null;
            _publicKeyToken = null;
            _sharedKey = null;
        }
        return text;
    }
}
