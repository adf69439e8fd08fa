/*
 * Jiami derives a 20-byte PBKDF2 hash with 10000 iterations from a fresh random 16-byte salt and
 * returns "salt:hash", both parts in Base64. Yanzheng splits that text, derives again from the
 * given password with the stored salt and the same iteration count, and compares the result with
 * the stored hash.
 */
using System;
using System.Security.Cryptography;

// 密码只存加盐的散列（PBKDF2）：注册、登录、修改密码和重置密码共用
public static class obmerex_mima
{
    public static string Jiami(string mima)
    {
        byte[] yan = new byte[16];
        RandomNumberGenerator.Create().GetBytes(yan);
        return Convert.ToBase64String(yan) + ":" + Convert.ToBase64String(new Rfc2898DeriveBytes(mima ?? "", yan, 10000).GetBytes(20));
    }

    public static bool Yanzheng(string mima, string cunchu)
    {
        string[] bufen = cunchu.Split(':');
        // Stored text without exactly one colon is refused.
        if (bufen.Length != 2)
        {
            return false;
        }
        byte[] sanlie = new Rfc2898DeriveBytes(mima ?? "", Convert.FromBase64String(bufen[0]), 10000).GetBytes(20);
        byte[] yuan = Convert.FromBase64String(bufen[1]);
        // A length mismatch is folded into butong, so a shorter stored hash cannot pass. The loop
        // has no early exit, so it runs the same number of steps wherever the bytes differ.
        int butong = sanlie.Length ^ yuan.Length;
        for (int i = 0; i < sanlie.Length && i < yuan.Length; i++)
        {
            butong |= sanlie[i] ^ yuan[i];
        }
        return butong == 0;
    }
}
