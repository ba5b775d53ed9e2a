/// <summary>
/// Packet encryption of the old protocol path in BaseNet (SendData, ReadHeadOld, ReadBodyOld):
/// RC5-32 with 12 rounds on 8-byte blocks (words little-endian, key schedule as in RFC 2040 /
/// OpenSSL's RC5_32_set_key; MyRC5Key has OpenSSL's layout, room for up to 16 rounds), and the XOR4
/// stream, which XORs the buffer with the 4-byte key repeated (so the same call encrypts and
/// decrypts).
/// </summary>
public class MyRC5
{
    public const int RC5_12_ROUNDS = 12;
    const uint RC5_32_P = 0xB7E15163;
    const uint RC5_32_Q = 0x9E3779B9;

    /// <summary>
    /// Expands a key (BaseNet passes 16 bytes) into the round keys.
    /// </summary>
    public static MyRC5Key RC5_32_set_key(byte[] key)
    {
        MyRC5Key k = new MyRC5Key();
        int rounds = RC5_12_ROUNDS;
        k.rounds = rounds;
        int len = key == null ? 0 : key.Length;
        int c = (len + 3) / 4;
        if (c == 0)
        {
            c = 1;
        }
        uint[] L = new uint[c];
        for (int i = len - 1; i >= 0; i--)
        {
            L[i / 4] = (L[i / 4] << 8) + key[i];
        }
        int t = 2 * (rounds + 1);
        uint[] S = k.data;
        S[0] = RC5_32_P;
        for (int i = 1; i < t; i++)
        {
            S[i] = S[i - 1] + RC5_32_Q;
        }
        uint A = 0, B = 0;
        int ii = 0, jj = 0;
        int m = 3 * (t > c ? t : c);
        for (int n = 0; n < m; n++)
        {
            A = S[ii] = Rotl(S[ii] + A + B, 3);
            B = L[jj] = Rotl(L[jj] + A + B, (int)((A + B) & 31));
            ii = (ii + 1) % t;
            jj = (jj + 1) % c;
        }
        return k;
    }

    /// <summary>
    /// Encrypts the 8-byte block at offset in place.
    /// </summary>
    public static void RC5_32_encrypt(ref byte[] buf, int offset, MyRC5Key key)
    {
        uint[] S = key.data;
        uint A = ReadWord(buf, offset) + S[0];
        uint B = ReadWord(buf, offset + 4) + S[1];
        for (int i = 1; i <= key.rounds; i++)
        {
            A = Rotl(A ^ B, (int)(B & 31)) + S[2 * i];
            B = Rotl(B ^ A, (int)(A & 31)) + S[2 * i + 1];
        }
        WriteWord(buf, offset, A);
        WriteWord(buf, offset + 4, B);
    }

    /// <summary>
    /// Decrypts the 8-byte block at offset in place.
    /// </summary>
    public static void RC5_32_decrypt(ref byte[] buf, int offset, MyRC5Key key)
    {
        uint[] S = key.data;
        uint A = ReadWord(buf, offset);
        uint B = ReadWord(buf, offset + 4);
        for (int i = key.rounds; i >= 1; i--)
        {
            B = Rotr(B - S[2 * i + 1], (int)(A & 31)) ^ A;
            A = Rotr(A - S[2 * i], (int)(B & 31)) ^ B;
        }
        WriteWord(buf, offset + 4, B - S[1]);
        WriteWord(buf, offset, A - S[0]);
    }

    /// <summary>
    /// XORs the first len bytes with the key's bytes (little-endian) in turn.
    /// </summary>
    public static void XOR4_encrypt(ref byte[] buf, int len, uint key)
    {
        if (len > buf.Length)
        {
            len = buf.Length;
        }
        for (int i = 0; i < len; i++)
        {
            buf[i] ^= (byte)(key >> (8 * (i & 3)));
        }
    }

    private static uint Rotl(uint x, int n)
    {
        n &= 31;
        return (x << n) | (x >> ((32 - n) & 31));
    }

    private static uint Rotr(uint x, int n)
    {
        n &= 31;
        return (x >> n) | (x << ((32 - n) & 31));
    }

    private static uint ReadWord(byte[] buf, int offset)
    {
        return (uint)(buf[offset] | (buf[offset + 1] << 8) | (buf[offset + 2] << 16) | (buf[offset + 3] << 24));
    }

    private static void WriteWord(byte[] buf, int offset, uint value)
    {
        buf[offset] = (byte)value;
        buf[offset + 1] = (byte)(value >> 8);
        buf[offset + 2] = (byte)(value >> 16);
        buf[offset + 3] = (byte)(value >> 24);
    }
}
