/*
 * Base64-encodes a string by taking each char as one byte, padding to a multiple of three and
 * mapping each 6-bit group through encodingChar, with '=' marking the padded tail.
 */
using System;

public class Base64
{
    static private string encodingChar = "ABCDEFGHIJKLMNOPQRSTUVWXYZ" +
                                           "abcdefghijklmnopqrstuvwxyz" +
                                           "0123456789+/ ";
    public static String encode(String source)
    {
        // Extra slots hold '\0', so padding adds zero bits. Example: "ab" has 2 chars and 1 pad,
        // giving 4 output chars with the last set to '='; an empty string gives an empty result.
        char[] bytes = getPaddedBytes(source);
        int chunks = (bytes.Length + 2) / 3;
        char[] byteGroup = new char[4];
        char[] target = new char[4 * chunks];

        for (int i = 0; i < chunks; i++)
        {
            convert3To4(bytes, i * 3, byteGroup);
            for (int j = 0; j < byteGroup.Length; j++)
            {
                target[j + 4 * i] = encodingChar[(byte)byteGroup[j]];
            }
        }

        int paddedChars = bytes.Length - source.Length;
        for (int i = target.Length - paddedChars; i < target.Length; i++)
        {
            target[i] = '=';
        }

        return new string(target);
    }

    private static char[] getPaddedBytes(String source)
    {
        char[] bytes = source.ToCharArray();
        int numChunks = (bytes.Length + 2) / 3;
        int paddedLength = 3 * numChunks;

        char[] padded = new char[paddedLength];
        Array.Copy(bytes, 0, padded, 0, bytes.Length);

        return padded;
    }

    

    private static void convert3To4(char[] source, int sourceIndex, char[] target)
    {
        // Each value is 0 to 63 and indexes encodingChar; the (byte) casts and masks keep only
        // each char's low 8 bits.
        target[0] = (char)(((byte)source[sourceIndex] >> 2));
        target[1] = (char)(((source[sourceIndex] & 0x3) << 4) | ((byte)source[sourceIndex + 1] >> 4));
        target[2] = (char)(((source[sourceIndex + 1] & 0xf) << 2) | ((byte)source[sourceIndex + 2] >> 6));
        target[3] = (char)(source[sourceIndex + 2] & 0x3f);
    }

    private static void convert4To3(byte[] source, byte[] target, int targetIndex)
    {
        target[targetIndex] = (byte)((source[0] << 2) | (source[1] >> 4));
        target[targetIndex + 1] = (byte)(((source[1] & 0xf) << 4) | (source[2] >> 2));
        target[targetIndex + 2] = (byte)(((source[2] & 0x3) << 6) | source[3]);
    }
}
