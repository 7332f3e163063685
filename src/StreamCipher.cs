internal static class StreamCipher
{
    /// <summary>
    /// Decrypts data in place and returns the same array; key needs at least three bytes.
    /// </summary>
    public static byte[] Decrypt(byte[] key, byte[] data)
    {
        byte salt = key[1];
        int length = data.Length;
        byte previous = (byte)(length + 11 ^ salt + 7);
        // A linear congruential generator yields 16 bits per two output bytes, low byte first.
        uint state = (key[0] | ((uint)key[2] << 8)) + ((uint)previous << 3);
        ushort mask = 0;
        for (int i = 0; i < length; i++)
        {
            if ((i & 1) == 0)
            {
                state = state * 214013U + 2531011U;
                mask = (ushort)(state >> 16);
            }
            byte maskByte = (byte)mask;
            mask >>= 8;
            byte current = data[i];
            // Each byte also depends on the previous ciphertext byte, so a corrupted byte also
            // garbles the next one.
            data[i] = (byte)(current ^ salt ^ previous + 3 ^ maskByte);
            previous = current;
        }
        return data;
    }
}
