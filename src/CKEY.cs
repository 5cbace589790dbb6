using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// A key is a run of 64-bit blocks. In each block, bits 0..55 hold seven key-lock bytes, and each
/// lock lies outside the XOR span of the locks before it. Bits 56..63 hold a random byte that picks
/// the eighth lock and the S-box direction.
/// </summary>
class CKEY
{
    private byte temp;
    private Int16 keylength; /* Key length in bits */
    private bool[] keybody;
    private byte[,] usedKLs; /* Used key locks */
    private byte[] validKL_tab;
    /// <summary>
    /// One flag per block. True selects the inverse S-box.
    /// </summary>
    private bool[] is_Sbox_inv;
    /* Get Key lock table
     */

    private byte[,] GetKLtab()
    {
        return usedKLs;
    }

    /* Get information about S-Box used.
     * 0 - Direct S-Box
     * 1 - Inverse S-Box
     */

    private bool[] GetSboxType()
    {
        return is_Sbox_inv;
    }

    /* Function for checking used and unused Key Locks
     * It marks used addressed
     */

    private void update_KLtab(byte temp)
    {
        // Turns the marked set S into S plus (S XOR temp). A cell marked during this pass at
        // i^temp maps back to i, which is already marked, so updating in place gives the same
        // result. Starting from {0}, each lock outside the set doubles it, so after seven locks
        // 128 of the 256 values are marked.
        Int16 i = 0;

        while (i < 256)
        {
            if (validKL_tab[i] == 1)
            {
                validKL_tab[i ^ temp] = 1;
            }

            i++;
        }
    }

    /* Function for erasing KL table.
     * Every validKL_tab will be marked as unused
     * except for address 0x00. Because this state is
     * always occupied.
     */

    private void clr_KLtab()
    {
        // Value 0 always counts as used, so a zero lock or a repeated lock is always rejected.
        validKL_tab[0] = 1;

        for (Int16 i = 1; i < 256; i++)
        {
            validKL_tab[i] = 0;
        }
    }

    /* Function generates pseudorandom number.
     */

    private static byte CSrandom()
    {
        RNGCryptoServiceProvider randgen = new RNGCryptoServiceProvider();
        byte[] tempbuf = new byte[1];

        randgen.GetBytes(tempbuf);

        return tempbuf[0];
    }

    private byte gen_lastKL(byte temp, Int16 keynum)
    {
        // Bits 56..63 of the block store the raw random byte. The eighth lock itself is never
        // written into keybody.
        to_bin(temp, keybody, 8, (Int16)(keynum * 64 + 56));

        byte unused = 0;
        byte lastKL;

        // The low 7 bits give a value from 0 to 127, which indexes the 128 values left unmarked
        // after seven locks.
        byte choice = to_dec(keybody, 7, (Int16)(keynum * 64 + 56));
        
        // The top bit of the random byte selects the S-box direction.
        is_Sbox_inv[keynum] = keybody[keynum * 64 + 63];

        lastKL = 0;
        // Picks the (choice+1)-th unmarked value, counting up from 1. For example, choice 0 gives
        // the smallest unmarked value. Exactly 128 unmarked values exist, so the loop stops before
        // lastKL passes 255.
        while (unused <= choice)
        {
            lastKL++;

            if (validKL_tab[lastKL] == 0)
            {
                unused++;
            }
        }

        return lastKL;
    }

    /* Convert from byte to array of booleans
     */

    private void to_bin(byte num, bool[] tab, Int16 size, Int16 offset)
    {
        // Least significant bit first. For example, 6 gives false, true, true, false, and the rest
        // false.
        for (Int16 i = 0; i < size; i++)
        {
            if ((num % 2) == 1)
            {
                num = (byte)((num - 1) / 2);
                tab[i + offset] = true;
            }
            else
            {
                num = (byte)((num) / 2);
                tab[i + offset] = false;
            }
        }
    }

    /* Convert from array of booleans to byte
     */

    private byte to_dec(bool[] tab, Int16 size, Int16 offset)
    {
        Int16 i;
        byte num = 0;

        for (i = 0; i < size; i++)
        {
            num += (byte)((tab[i + offset] == true ? 1 : 0) * ((byte)Math.Pow(2, i)));
        }

        return num;
    }

    /* Constructor that initializes Key Locks
     */

    public CKEY(Int16 length)
    {
        // These lengths give 2, 3, 5 or 9 blocks. Any other length leaves every field null.
        if ((length == 128) || (length == 192) || (length == 320) || (length == 576))
        {
            keylength = length;
            keybody = new bool[keylength];
            usedKLs = new byte[keylength / 64, 8];
            validKL_tab = new byte[256];
            is_Sbox_inv = new bool[keylength / 64];

            for (Int16 i = 0; i < (keylength / 64); i++)
            {
                clr_KLtab();

                for (byte j = 0; j < 7; j++)
                {
                    usedKLs[i, j] = CSrandom();

                    // Redraw until the byte lies outside the span of this block's earlier locks.
                    while (validKL_tab[usedKLs[i, j]] == 1)
                    {
                        usedKLs[i, j] = CSrandom();
                    }

                    update_KLtab(usedKLs[i, j]);
                    to_bin(usedKLs[i, j], keybody, 8, (Int16)(i * 64 + j * 8));
                }

                usedKLs[i, 7] = gen_lastKL(CSrandom(), i);
            }
        }
    }

    /* Default CKEY constructor
    */

    public CKEY()
    {
        
    }

    /* Public function thath returns array of 
     * bits representing full KeyChain
     */

    public bool[] GetKey()
    {
        return keybody;
    }

    /// <summary>
    /// Only the seven locks of each block are checked. Bits 56..63 are not checked, and usedKLs and
    /// is_Sbox_inv stay unchanged. On success, the passed array itself becomes keybody.
    /// </summary>
    public bool ValidateKey(bool[] key)
    {
        if ((key.GetLength(0) == 128) || (key.GetLength(0) == 192) || (key.GetLength(0) == 320) || (key.GetLength(0) == 576))
        {
            validKL_tab = new byte[256];

            for (Int16 i = 0; i < (key.GetLength(0) / 64); i++)
            {
                clr_KLtab(); 
                
                for (byte j = 0; j < 7; j++)
                {
                    temp = to_dec(key, 8, (Int16)(i * 64 + j * 8));

                    if (validKL_tab[temp] == 1)
                        return false;

                    update_KLtab(temp);
                }
            }

            keylength = (Int16)key.GetLength(0);
            keybody = key;
        }
        else
            return false;

        return true;
    }

}
