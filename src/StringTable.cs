using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;

/// <summary>
/// Decrypts string entries from an embedded resource on demand and caches them by id; every access
/// happens under the cache lock, so the static reader and key state are never touched concurrently.
/// </summary>
internal static class StringTable
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static string GetString(int id)
    {
        string text;
        int key;
        byte[] entryKey;
        int length;
        lock (cache)
        {
            // The loop repeats only when an entry is a redirect (length -2), which replaces id
            // with the target id and looks it up again.
            while (true)
            {
                if (cache.TryGetValue(id, out text))
                {
                    return text;
                }
                // The first call opens the resource and derives the key; later calls reuse
                // cachedKey until the reader is closed again.
                if (reader == null)
                {
                    Assembly executingAssembly = Assembly.GetExecutingAssembly();
                    guard = 1610370;
                    Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("\u2008\u2009\u2009\u2005\u2007\u2001\u2004\u2005\u2005\u2004\u2009\u2008\u200A");
                    int frameIndex = 1;
                    // Frame 1 is the method that called GetString; its declaring type feeds guard,
                    // and guard decides whether the output is decoded correctly.
                    StackTrace stackTrace = new StackTrace();
                    guard ^= 6470 | frameIndex;
                    StackFrame frame = stackTrace.GetFrame(frameIndex);
                    frameIndex--;
                    MethodBase methodBase = (frame == null) ? null : frame.GetMethod();
                    guard ^= frameIndex + 128;
                    Type type = (methodBase == null) ? null : methodBase.DeclaringType;
                    if (frame == null) guard ^= 219315;
                    bool suspicious = type == typeof(RuntimeMethodHandle);
                    guard ^= 160;
                    if (!suspicious)
                    {
                        suspicious = (type == null);
                        if (suspicious) guard ^= 219283;
                    }
                    if (suspicious == (stackTrace != null)) guard ^= 32;
                    guard ^= 6502 | (frameIndex + 1);
                    reader = new BinaryReader(manifestResourceStream);
                    short headerLength = (short)(reader.ReadInt16() ^ -1908);
                    // A zero header length means each entry carries its own key (or a fixed key
                    // length); otherwise one shared key is read here and used for all entries.
                    if (headerLength == 0)
                    {
                        keyLength = (short)(reader.ReadInt16() ^ -18008);
                    }
                    else
                    {
                        sharedKey = reader.ReadBytes((int)headerLength);
                    }
                    AssemblyName name = executingAssembly.GetName();
                    publicKeyToken = name.GetPublicKeyToken();
                    if (publicKeyToken != null && publicKeyToken.Length == 0)
                    {
                        publicKeyToken = null;
                    }
                    key = 218579436;
                    // The key depends on IntegrityChecker.ComputeKey, so a different result there
                    // makes every computed position and length wrong.
                    key ^= unchecked((int)IntegrityChecker.ComputeKey());
                    key ^= ~1919754466;
                    cachedKey = key;
                    guard = guard & 268435314 ^ 6788;
                }
                else
                {
                    key = cachedKey;
                }
                // The id is turned into a byte offset in the resource; the same XOR with key also
                // hides the stored length below.
                int position = id ^ 684419097 ^ key;
                reader.BaseStream.Position = (long)position;
                if (sharedKey != null)
                {
                    entryKey = sharedKey;
                }
                else
                {
                    short entryKeyLength;
                    if (keyLength == -1)
                    {
                        // A key length of -1 means the key length is stored per entry, mixed with
                        // that entry's position.
                        entryKeyLength = (short)(reader.ReadInt16() ^ -17849 ^ position);
                    }
                    else
                    {
                        entryKeyLength = keyLength;
                    }
                    if (entryKeyLength == 0)
                    {
                        entryKey = null;
                    }
                    else
                    {
                        entryKey = reader.ReadBytes((int)entryKeyLength);
                        for (int i = 0; i != entryKey.Length; i++)
                        {
                            // Each key byte is XORed with one byte of cachedKey in turn: index 0
                            // uses the lowest byte, index 3 the highest, and index 4 starts over.
                            entryKey[i] ^= (byte)(cachedKey >> ((i & 3) << 3));
                        }
                    }
                }
                length = reader.ReadInt32() ^ position ^ 266857701 ^ key;
                if (length != -2)
                {
                    break;
                }
                byte[] redirect = reader.ReadBytes(4);
                id = 266857701 ^ key;
                id = (redirect[2] | (redirect[3] << 16) | (redirect[0] << 8) | (redirect[1] << 24)) ^ -id;
            }

            // The top three bits of the stored length are flags (ASCII, compressed, not cached);
            // the lower 29 bits are the byte count.
            bool ascii = (length & int.MinValue) != 0;
            bool compressed = (length & 1073741824) != 0;
            bool uncached = (length & 536870912) != 0;
            length &= 536870911;
            byte[] data = StreamCipher.Decrypt(entryKey, reader.ReadBytes(length));
            // The token mask is applied only when token presence and guard disagree, so both must
            // match the expected state for the bytes to come out right.
            if ((publicKeyToken != null) != (guard != 1607814))
            {
                for (int j = 0; j < length; j++)
                {
                    byte b = publicKeyToken[j & 7];
                    // Each token byte is rotated left by 3 bits before use; for example 0x81
                    // becomes 0x0C.
                    b = (byte)((b << 3) | (b >> 5));
                    data[j] ^= b;
                }
            }
            int check = guard - 12;
            byte[] bytes;
            int count;
            if (!compressed)
            {
                bytes = data;
                count = length;
            }
            else
            {
                // Compressed data starts with a 4-byte big-endian-shuffled output size, then the
                // packed stream from offset 4.
                count = data[2] | (data[0] << 16) | (data[3] << 8) | (data[1] << 24);
                bytes = new byte[count];
                Decompress(data, 4, bytes);
            }
            // ASCII entries store one byte per char; all others are UTF-16 little-endian.
            if (ascii && check == 1607802)
            {
                char[] chars = new char[count];
                for (int k = 0; k < count; k++)
                {
                    chars[k] = (char)bytes[k];
                }
                text = new string(chars);
            }
            else
            {
                text = Encoding.Unicode.GetString(bytes, 0, bytes.Length);
            }
            check += 127 + (check & 3) << 5;
            // When the guard chain does not end at the expected value, a hex number derived from
            // id and length is returned in place of the real text.
            if (check != 1611930)
            {
                text = (id + length ^ 936568 ^ (check & 1293)).ToString("X");
            }
            // Cached strings are interned; entries flagged uncached are decrypted again on every
            // call.
            if (!uncached)
            {
                text = string.Intern(text);
                cache.Add(id, text);
                // Once 843 strings are cached, the resource is closed and the key material
                // dropped, because all cached entries are served from the dictionary from then on.
                if (cache.Count == 843)
                {
                    reader.Close();
                    reader = null;
                    publicKeyToken = null;
                    sharedKey = null;
                }
            }
            return text;
        }
    }

    /// <summary>
    /// Decodes a byte-oriented LZ stream into output until output is full; each flag byte governs
    /// the next eight items, lowest bit first.
    /// </summary>
    private static void Decompress(byte[] source, int position, byte[] output)
    {
        int written = 0;
        int flags = 0;
        int bit = 128;
        int length = output.Length;
        while (written < length)
        {
            if ((bit <<= 1) == 256)
            {
                bit = 1;
                flags = source[position++];
            }
            if ((flags & bit) != 0)
            {
                // A set flag bit means a two-byte back-reference: the top 6 bits give count minus
                // 3 and the low 10 bits give the distance, so up to 66 bytes from up to 1023 back.
                int copyCount = (source[position] >> 2) + 3;
                int distance = ((source[position] << 8) | source[position + 1]) & 1023;
                position += 2;
                int from = written - distance;
                // A distance reaching before the start of output stops decoding and leaves the
                // rest of output as zeros.
                if (from < 0)
                {
                    return;
                }
                // The copy runs byte by byte, so a distance shorter than the count repeats recent
                // bytes.
                while (--copyCount >= 0 && written < length)
                {
                    output[written++] = output[from++];
                }
            }
            else
            {
                output[written++] = source[position++];
            }
        }
    }

    private static BinaryReader reader;

    private static byte[] sharedKey;

    private static short keyLength;

    private static int guard;

    private static byte[] publicKeyToken;

    private static int cachedKey;

    private static readonly Dictionary<int, string> cache = new Dictionary<int, string>(843);
}
