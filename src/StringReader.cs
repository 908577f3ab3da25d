/*
 * Returns strings by integer id from an embedded resource and caches each result. The first miss
 * opens the resource stream and reads a header that gives either one key shared by every entry or
 * a key length. Each entry is found at a stream position derived from the id; its bytes pass
 * through StringDecipher and, when the assembly has a public key token, a further XOR pass before
 * becoming a string. Once 87 strings are cached, the reader and the key material are released. All
 * of the work happens under a lock on the cache.
 */
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;

internal static class StringResources
{
    private static BinaryReader s_reader;
    private static byte[] s_key;
    private static short s_keyLength;
    private static bool s_caseSensitive;
    private static byte[] s_token;
    /// <summary>
    /// Capacity 87 matches the count at which the reader is released.
    /// </summary>
    private static readonly Dictionary<int, string> s_resourcesCache = new Dictionary<int, string>(87);

    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string LookupString(int id)
    {
        // The lock also covers the shared reader, so concurrent callers cannot interleave seeks
        // and reads.
        lock (s_resourcesCache)
        {
            string value;

            if (s_resourcesCache.TryGetValue(id, out value))
                return value;

            // Opened lazily; if it was released earlier, a later miss reopens it and reads the
            // header again.
            if (s_reader == null)
            {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                s_caseSensitive = false;
                s_reader = new BinaryReader(executingAssembly.GetManifestResourceStream("\u2007\u2001\u2008\u2009\u2000\u2005\u2004\u2004\u2001\u2008\u200B\u200A\u2001\u2008"));
                // The first header short, XORed with a constant, gives a nonzero length for one
                // shared key that follows; zero means the next short gives the key length instead.
                short keyLength = (short)(s_reader.ReadInt16() ^ 0x66C7);
                if (keyLength == 0)
                    s_keyLength = (short)(s_reader.ReadInt16() ^ -21087);
                else
                    s_key = s_reader.ReadBytes(keyLength);
                AssemblyName assemblyName = executingAssembly.GetName();
                s_token = assemblyName.GetPublicKeyToken();
                // An empty token is treated like no token.
                if (s_token != null && s_token.Length == 0)
                    s_token =
                        null;
            }
            // The entry's byte offset in the stream is the id XORed with a constant.
            int rId = id ^ 346410188;
            s_reader.BaseStream.Position = rId;
            byte[] buffer;
            if (s_key != null)
                buffer = s_key;
            else
            {
                short bufferLength;
                // A key length of -1 means every entry stores its own key length before its data;
                // a length of 0 gives a null key.
                if (s_keyLength == -1)
                    bufferLength = (short)(s_reader.ReadInt16() ^ 41509 ^ rId);
                else
                    bufferLength = s_keyLength;
                if (bufferLength == 0)
                    buffer = null;
                else
                    buffer = s_reader.ReadBytes(bufferLength);
            }
            // The next int gives the data length; its top bit flags single-byte characters and is
            // cleared to leave the byte count.
            int num4 = (s_reader.ReadInt32() ^ rId) ^ 1063744056;
            bool isSingleByte = (num4 & 0x80000000) != 0;
            if (isSingleByte)
                num4 &= 0x7fffffff;
            byte[] str = StringDecipher.Decipher(buffer, s_reader.ReadBytes(num4));
            // Because s_caseSensitive is set to false when the reader opens, this runs only when a
            // token exists; byte i is XORed with token byte i mod 8 rotated left by 3 bits, so a
            // token byte 0x01 becomes 0x08.
            if ((s_token != null) != s_caseSensitive)
            {
                for (int i = 0; i < num4; i++)
                {
                    byte num5 = s_token[i & (8 - 1)];
                    num5 = (byte)(num5 << 3 | num5 >> (8 - 3));
                    str[i] = (byte)(str[i] ^ num5);
                }
            }


            // Single-byte data widens each byte to one char; otherwise the bytes are read as
            // little-endian UTF-16.
            if (isSingleByte && !s_caseSensitive)
            {
                char[] chData = new char[num4];
                for (int num6 = 0; num6 < num4; num6++)
                {

                    chData[num6] = (char)str[num6];

                }
                value = new string(chData);
            }
            else
            {
                value = Encoding.Unicode.GetString(str, 0, str.Length);
            }
            if (s_caseSensitive)
            {
                value = (id + num4 ^ 936568).ToString("X");
            }
            // Interned and cached, so later lookups of the same id return this instance without
            // touching the stream.
            value = string.Intern(value);
            s_resourcesCache.Add(id, value);
            // After the 87th entry the reader, token and key are dropped.
            if (s_resourcesCache.Count == 87)
            {
                s_reader.Close();
                s_reader = null;
                s_token = null;
                s_key = null;
            }
            return value;
        }
    }

}

/// <summary>
/// Transforms data in place and returns the same array, seeded from buffer[0], buffer[1] and
/// buffer[2].
/// </summary>
static class StringDecipher
{
    public static byte[] Decipher(byte[] buffer, byte[] data)
    {
        byte buffer1 = buffer[1];
        int length = data.Length;
        // Addition binds tighter than XOR, so this is (length + 11) XOR (buffer1 + 7), truncated
        // to a byte.
        byte index = (byte)(length + 11 ^ buffer1 + 7);
        uint num1 = (uint)(buffer[0] | buffer[2] << 8) + ((uint)index << 3);
        ushort num2 = 0;
        for (int i = 0; i < length; i++)
        {
            // The linear congruential state advances on every even i; its upper 16 bits serve two
            // bytes, the low byte first and then, after the shift, the high byte.
            if ((i & 1) == 0)
            {
                num1 = num1 * 0x343fd + 0x269ec3;
                num2 = (ushort)(num1 >> 16);
            }
            byte num3 = (byte)num2;
            num2 >>= 8;
            byte num4 = data[i];
            data[i] = (byte)(num4 ^ buffer1 ^ (byte)(index + 3) ^ num3);
            // Chains on the input byte rather than the output byte, so each result depends on the
            // preceding input byte.
            index = num4;
        }
        return data;
    }
}
