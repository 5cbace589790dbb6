using System;

/// <summary>
/// Holds one 256-entry byte table per 64-bit slice of the key bits. Output bit x of slice h at
/// input b is the parity of (mask x AND T[b]), where T is the AES forward or inverse table chosen
/// by bit 63 of the slice.
/// </summary>
class CSBOX
{

    /// <summary>
    /// Indexed [table, bit, input]: table 0 is forward and 1 is inverse. Entry [t, k, b] is bit k
    /// of that table's output for input b. It is static, so every constructor rebuilds and shares
    /// it.
    /// </summary>
    static private bool[,,] baseFunctions;
    private Byte[,] createdSboxs;
    private Int16 sboxnbr;
    private bool[] keybody;
    private Byte[,] usedKLs;
    /// <summary>
    /// Marks the XOR span of the masks chosen so far in the current slice. A 1 at index v means v
    /// is the XOR of some subset of those masks. Index 0 is always marked.
    /// </summary>
    private Byte[] validKL_tab;
    private bool[] is_Sbox_inv;
    static Byte[] FwrdSbox;
    static Byte[] InvSbox;
   
    /// <summary>
    /// Picks the eighth mask of slice c. The 7-bit number n in key bits c*64+56..62 selects the
    /// (n+1)-th nonzero value that is not in the span of the first seven masks. At most 128 values
    /// lie in that span, so at least 128 lie outside it, and n (at most 127) always finds one
    /// before g passes 255. The result is therefore never zero and never an XOR of the first seven
    /// masks.
    /// </summary>
    private Byte gen_lastKL(Int16 c)
    {
        Byte g = 0;
        Byte b = 0;
        // Bit 63 of the slice is not part of any mask; it only picks the inverse table.
        is_Sbox_inv[c] = keybody[c * 64 + 63];
        while (b <= to_dec(keybody, 7, Convert.ToInt16(c * 64 + 56)))
        {
            g++;
            if (validKL_tab[g] == 0)
                b++;

        }
        return g;
    }

    /// <summary>
    /// Extends the span with KL in place. Each newly marked c^KL, when reached later in the loop,
    /// only re-marks c, so one pass gives exactly the span of the old set plus KL. For example,
    /// with {0, 3} and KL=5 the result is {0, 3, 5, 6}.
    /// </summary>
    private void update_KLtab(Byte KL)
    {
        for (Int16 c = 0; c < 256; c++)
            if (validKL_tab[c] == 1) validKL_tab[c ^ KL] = 1;
    }
    /// <summary>
    /// Resets the span to the empty set of masks, whose only member is 0.
    /// </summary>
    private void clr_KLtab()
    {
        validKL_tab[0] = 1;
        for (Int16 c = 1; c < 256; c++) validKL_tab[c] = 0;
    }
    /// <summary>
    /// Splits both AES tables into their eight output-bit functions, so construct can combine them
    /// bit by bit.
    /// </summary>
    static private void separate()
    {
        for (Int16 SB = 0; SB < 8; SB++)
        {
            // Equals 1 << SB, which is 1, 2, 4 … 128 for SB 0..7.
            Byte outbit = (Byte)((long)Math.Pow(2, SB) & 255);
            for (Int16 sb = 0; sb < 256; sb++)
            {
                if ((FwrdSbox[sb] & outbit) == outbit) { baseFunctions[0, SB, sb] = true; }
                else { baseFunctions[0, SB, sb] = false; }
                if ((InvSbox[sb] & outbit) == outbit) { baseFunctions[1, SB, sb] = true; }
                else { baseFunctions[1, SB, sb] = false; }



            }
        }


    }
   
    /// <summary>
    /// Fills createdSboxs. Entries are accumulated with +=, so this relies on a freshly zeroed
    /// array and must run only once per instance. Each bit x is added at most once, so the sum
    /// never carries.
    /// </summary>
    private void construct()
    {
        Int16 h, b, k, x;
        bool c;

        bool[] b1 = new bool[8];
        Int16 hh;


        for (h = 0; h < sboxnbr; h++)
        {
            // 1 selects the inverse-table bit functions for this slice.
            hh = Convert.ToInt16(is_Sbox_inv[h] == true ? 1 : 0);

            for (x = 0; x < 8; x++)
            {
               
                // b1[k] is bit k of mask x, least significant bit first.
                to_bin(usedKLs[h, x],b1);


                for (b = 0; b < 256; b++)
                {

                   
                    c = false;
                    // XOR-folds the table bits selected by the mask. For mask 0x03 and a table
                    // output of 0x63, bits 0 and 1 are both 1, so the parity is 0.
                    for (k = 0; k < 8; k++)
                    {
                        c ^= b1[k] && baseFunctions[hh, k, b];

                    }

                    // Places the parity in bit x of the output byte.
                    createdSboxs[h, b] += (byte)(Convert.ToByte(c == true?1:0) * (byte)((long)Math.Pow(2, x) & 255));
                }


            }
        }

    }
    /// <summary>
    /// Writes the 8 bits of dec into bin, least significant first. For example, 6 becomes false,
    /// true, true, false, … bin must hold at least 8 entries.
    /// </summary>
    private void to_bin(Byte dec, bool[] bin)
    {
        for (Int16 h = 0; h < 8; h++)
        {
            if (dec % 2 == 1)
            {
                dec = (Byte)((dec - 1) / 2);
                bin[h] = true;
            }
            else
            {
                dec = (Byte)(dec / 2);
                bin[h] = false;
            }
        }



    }
    /// <summary>
    /// Reads n bits starting at begin, with bin[begin] as the lowest bit. For example, bits 1, 0, 1
    /// give 5. For n up to 8 the sum fits in a byte. The caller must ensure begin+n does not exceed
    /// bin's length.
    /// </summary>
    private Byte to_dec(bool[] bin, Int16 n, Int16 begin)
    {
        Int16 h;
        Byte dec = 0;

        for (h = 0; h < n; h++) { dec += (byte)((bin[h+begin]==true?1:0) * ((long)Math.Pow(2, h) & 255)); }


        return dec;
    }
    public void WriteSboxs()
    {
        Int16 b, c;


        for (b = 0; b < sboxnbr; b++)
        {
            for (c = 0; c < 256; c++)
            {
                // Values below 0x10 print as a single hex digit, with no padding.
                Console.Write("{0:x}", createdSboxs[b, c]);
                Console.Write(",");
                // Breaks the line after every 16 entries, so each table prints as 16 rows.
                if ((c+1) % 16 == 0)
                    Console.WriteLine();
            }
            Console.WriteLine();
            Console.WriteLine();
        }
    }
    /// <summary>
    /// Returns the internal array itself, so changes made by the caller affect this instance.
    /// </summary>
    public Byte[,] GetSboxs()
    {
        return createdSboxs;
    }
    public Int16 GetSboxNbr()
    {
        return sboxnbr;
    }
   
    /// <summary>
    /// sboxnbr is a count of key bits. It is divided by 64 to get the number of tables, and any
    /// remainder bits are ignored. keybody must hold at least 64 bits per table.
    /// </summary>
    public CSBOX(Int16 sboxnbr, bool[] keybody)
    {
        this.sboxnbr = Convert.ToInt16(sboxnbr / 64);
        validKL_tab = new Byte[256];
        is_Sbox_inv = new bool[this.sboxnbr];
        usedKLs = new Byte[this.sboxnbr, 8];


        this.keybody = keybody;
        for (Int16 c = 0; c < this.sboxnbr; c++)
        {

            // Each slice's span starts empty, so masks from one slice never constrain another.
            clr_KLtab();


            // The first seven masks are raw key bytes, taken from bits g*8..g*8+7 of the slice.
            // They may be zero or repeat; only the eighth is forced outside their span.
            for (Int16 g = 0; g < 7; g++)
            {

                usedKLs[c, g] = to_dec(this.keybody, 8, Convert.ToInt16(c * 64 + (g) * 8));
                update_KLtab(usedKLs[c, g]);

            }

            usedKLs[c, 7] = gen_lastKL(c);


        }

        // Must be rebuilt before construct, because the static array is shared and the tables come
        // from the static constructor.
        baseFunctions = new bool[2, 8, 256];
        separate();

        createdSboxs = new byte[this.sboxnbr, 256];
        construct();
    }
    /// <summary>
    /// Loads the two fixed 256-byte tables that every instance derives from. They are set once per
    /// process, before any instance is created.
    /// </summary>
    static CSBOX()
    {


        Byte[] INV_SBOX = null;
        Byte[] inv_SBOX = null;
        inv_SBOX = null;

        INV_SBOX = new byte[256];
        INV_SBOX[0] = 0x63;
        INV_SBOX[1] = 0x7C;
        INV_SBOX[2] = 0x77;
        INV_SBOX[3] = 0x7B;
        INV_SBOX[4] = 0xF2;
        INV_SBOX[5] = 0x6B;
        INV_SBOX[6] = 0x6F;
        INV_SBOX[7] = 0xC5;
        INV_SBOX[8] = 0x30;
        INV_SBOX[9] = 0x01;
        INV_SBOX[10] = 0x67;
        INV_SBOX[11] = 0x2B;
        INV_SBOX[12] = 0xFE;
        INV_SBOX[13] = 0xD7;
        INV_SBOX[14] = 0xAB;
        INV_SBOX[15] = 0x76;
        INV_SBOX[16] = 0xCA;
        INV_SBOX[17] = 0x82;
        INV_SBOX[18] = 0xC9;
        INV_SBOX[19] = 0x7D;
        INV_SBOX[20] = 0xFA;
        INV_SBOX[21] = 0x59;
        INV_SBOX[22] = 0x47;
        INV_SBOX[23] = 0xF0;
        INV_SBOX[24] = 0xAD;
        INV_SBOX[25] = 0xD4;
        INV_SBOX[26] = 0xA2;
        INV_SBOX[27] = 0xAF;
        INV_SBOX[28] = 0x9C;
        INV_SBOX[29] = 0xA4;
        INV_SBOX[30] = 0x72;
        INV_SBOX[31] = 0xC0;
        INV_SBOX[32] = 0xB7;
        INV_SBOX[33] = 0xFD;
        INV_SBOX[34] = 0x93;
        INV_SBOX[35] = 0x26;
        INV_SBOX[36] = 0x36;
        INV_SBOX[37] = 0x3F;
        INV_SBOX[38] = 0xF7;
        INV_SBOX[39] = 0xCC;
        INV_SBOX[40] = 0x34;
        INV_SBOX[41] = 0xA5;
        INV_SBOX[42] = 0xE5;
        INV_SBOX[43] = 0xF1;
        INV_SBOX[44] = 0x71;
        INV_SBOX[45] = 0xD8;
        INV_SBOX[46] = 0x31;
        INV_SBOX[47] = 0x15;
        INV_SBOX[48] = 0x04;
        INV_SBOX[49] = 0xC7;
        INV_SBOX[50] = 0x23;
        INV_SBOX[51] = 0xC3;
        INV_SBOX[52] = 0x18;
        INV_SBOX[53] = 0x96;
        INV_SBOX[54] = 0x05;
        INV_SBOX[55] = 0x9A;
        INV_SBOX[56] = 0x07;
        INV_SBOX[57] = 0x12;
        INV_SBOX[58] = 0x80;
        INV_SBOX[59] = 0xE2;
        INV_SBOX[60] = 0xEB;
        INV_SBOX[61] = 0x27;
        INV_SBOX[62] = 0xB2;
        INV_SBOX[63] = 0x75;
        INV_SBOX[64] = 0x09;
        INV_SBOX[65] = 0x83;
        INV_SBOX[66] = 0x2C;
        INV_SBOX[67] = 0x1A;
        INV_SBOX[68] = 0x1B;
        INV_SBOX[69] = 0x6E;
        INV_SBOX[70] = 0x5A;
        INV_SBOX[71] = 0xA0;
        INV_SBOX[72] = 0x52;
        INV_SBOX[73] = 0x3B;
        INV_SBOX[74] = 0xD6;
        INV_SBOX[75] = 0xB3;
        INV_SBOX[76] = 0x29;
        INV_SBOX[77] = 0xE3;
        INV_SBOX[78] = 0x2F;
        INV_SBOX[79] = 0x84;
        INV_SBOX[80] = 0x53;
        INV_SBOX[81] = 0xD1;
        INV_SBOX[82] = 0x00;
        INV_SBOX[83] = 0xED;
        INV_SBOX[84] = 0x20;
        INV_SBOX[85] = 0xFC;
        INV_SBOX[86] = 0xB1;
        INV_SBOX[87] = 0x5B;
        INV_SBOX[88] = 0x6A;
        INV_SBOX[89] = 0xCB;
        INV_SBOX[90] = 0xBE;
        INV_SBOX[91] = 0x39;
        INV_SBOX[92] = 0x4A;
        INV_SBOX[93] = 0x4C;
        INV_SBOX[94] = 0x58;
        INV_SBOX[95] = 0xCF;
        INV_SBOX[96] = 0xD0;
        INV_SBOX[97] = 0xEF;
        INV_SBOX[98] = 0xAA;
        INV_SBOX[99] = 0xFB;
        INV_SBOX[100] = 0x43;
        INV_SBOX[101] = 0x4D;
        INV_SBOX[102] = 0x33;
        INV_SBOX[103] = 0x85;
        INV_SBOX[104] = 0x45;
        INV_SBOX[105] = 0xF9;
        INV_SBOX[106] = 0x02;
        INV_SBOX[107] = 0x7F;
        INV_SBOX[108] = 0x50;
        INV_SBOX[109] = 0x3C;
        INV_SBOX[110] = 0x9F;
        INV_SBOX[111] = 0xA8;
        INV_SBOX[112] = 0x51;
        INV_SBOX[113] = 0xA3;
        INV_SBOX[114] = 0x40;
        INV_SBOX[115] = 0x8F;
        INV_SBOX[116] = 0x92;
        INV_SBOX[117] = 0x9D;
        INV_SBOX[118] = 0x38;
        INV_SBOX[119] = 0xF5;
        INV_SBOX[120] = 0xBC;
        INV_SBOX[121] = 0xB6;
        INV_SBOX[122] = 0xDA;
        INV_SBOX[123] = 0x21;
        INV_SBOX[124] = 0x10;
        INV_SBOX[125] = 0xFF;
        INV_SBOX[126] = 0xF3;
        INV_SBOX[127] = 0xD2;
        INV_SBOX[128] = 0xCD;
        INV_SBOX[129] = 0x0C;
        INV_SBOX[130] = 0x13;
        INV_SBOX[131] = 0xEC;
        INV_SBOX[132] = 0x5F;
        INV_SBOX[133] = 0x97;
        INV_SBOX[134] = 0x44;
        INV_SBOX[135] = 0x17;
        INV_SBOX[136] = 0xC4;
        INV_SBOX[137] = 0xA7;
        INV_SBOX[138] = 0x7E;
        INV_SBOX[139] = 0x3D;
        INV_SBOX[140] = 0x64;
        INV_SBOX[141] = 0x5D;
        INV_SBOX[142] = 0x19;
        INV_SBOX[143] = 0x73;
        INV_SBOX[144] = 0x60;
        INV_SBOX[145] = 0x81;
        INV_SBOX[146] = 0x4F;
        INV_SBOX[147] = 0xDC;
        INV_SBOX[148] = 0x22;
        INV_SBOX[149] = 0x2A;
        INV_SBOX[150] = 0x90;
        INV_SBOX[151] = 0x88;
        INV_SBOX[152] = 0x46;
        INV_SBOX[153] = 0xEE;
        INV_SBOX[154] = 0xB8;
        INV_SBOX[155] = 0x14;
        INV_SBOX[156] = 0xDE;
        INV_SBOX[157] = 0x5E;
        INV_SBOX[158] = 0x0B;
        INV_SBOX[159] = 0xDB;
        INV_SBOX[160] = 0xE0;
        INV_SBOX[161] = 0x32;
        INV_SBOX[162] = 0x3A;
        INV_SBOX[163] = 0x0A;
        INV_SBOX[164] = 0x49;
        INV_SBOX[165] = 0x06;
        INV_SBOX[166] = 0x24;
        INV_SBOX[167] = 0x5C;
        INV_SBOX[168] = 0xC2;
        INV_SBOX[169] = 0xD3;
        INV_SBOX[170] = 0xAC;
        INV_SBOX[171] = 0x62;
        INV_SBOX[172] = 0x91;
        INV_SBOX[173] = 0x95;
        INV_SBOX[174] = 0xE4;
        INV_SBOX[175] = 0x79;
        INV_SBOX[176] = 0xE7;
        INV_SBOX[177] = 0xC8;
        INV_SBOX[178] = 0x37;
        INV_SBOX[179] = 0x6D;
        INV_SBOX[180] = 0x8D;
        INV_SBOX[181] = 0xD5;
        INV_SBOX[182] = 0x4E;
        INV_SBOX[183] = 0xA9;
        INV_SBOX[184] = 0x6C;
        INV_SBOX[185] = 0x56;
        INV_SBOX[186] = 0xF4;
        INV_SBOX[187] = 0xEA;
        INV_SBOX[188] = 0x65;
        INV_SBOX[189] = 0x7A;
        INV_SBOX[190] = 0xAE;
        INV_SBOX[191] = 0x08;
        INV_SBOX[192] = 0xBA;
        INV_SBOX[193] = 0x78;
        INV_SBOX[194] = 0x25;
        INV_SBOX[195] = 0x2E;
        INV_SBOX[196] = 0x1C;
        INV_SBOX[197] = 0xA6;
        INV_SBOX[198] = 0xB4;
        INV_SBOX[199] = 0xC6;
        INV_SBOX[200] = 0xE8;
        INV_SBOX[201] = 0xDD;
        INV_SBOX[202] = 0x74;
        INV_SBOX[203] = 0x1F;
        INV_SBOX[204] = 0x4B;
        INV_SBOX[205] = 0xBD;
        INV_SBOX[206] = 0x8B;
        INV_SBOX[207] = 0x8A;
        INV_SBOX[208] = 0x70;
        INV_SBOX[209] = 0x3E;
        INV_SBOX[210] = 0xB5;
        INV_SBOX[211] = 0x66;
        INV_SBOX[212] = 0x48;
        INV_SBOX[213] = 0x03;
        INV_SBOX[214] = 0xF6;
        INV_SBOX[215] = 0x0E;
        INV_SBOX[216] = 0x61;
        INV_SBOX[217] = 0x35;
        INV_SBOX[218] = 0x57;
        INV_SBOX[219] = 0xB9;
        INV_SBOX[220] = 0x86;
        INV_SBOX[221] = 0xC1;
        INV_SBOX[222] = 0x1D;
        INV_SBOX[223] = 0x9E;
        INV_SBOX[224] = 0xE1;
        INV_SBOX[225] = 0xF8;
        INV_SBOX[226] = 0x98;
        INV_SBOX[227] = 0x11;
        INV_SBOX[228] = 0x69;
        INV_SBOX[229] = 0xD9;
        INV_SBOX[230] = 0x8E;
        INV_SBOX[231] = 0x94;
        INV_SBOX[232] = 0x9B;
        INV_SBOX[233] = 0x1E;
        INV_SBOX[234] = 0x87;
        INV_SBOX[235] = 0xE9;
        INV_SBOX[236] = 0xCE;
        INV_SBOX[237] = 0x55;
        INV_SBOX[238] = 0x28;
        INV_SBOX[239] = 0xDF;
        INV_SBOX[240] = 0x8C;
        INV_SBOX[241] = 0xA1;
        INV_SBOX[242] = 0x89;
        INV_SBOX[243] = 0x0D;
        INV_SBOX[244] = 0xBF;
        INV_SBOX[245] = 0xE6;
        INV_SBOX[246] = 0x42;
        INV_SBOX[247] = 0x68;
        INV_SBOX[248] = 0x41;
        INV_SBOX[249] = 0x99;
        INV_SBOX[250] = 0x2D;
        INV_SBOX[251] = 0x0F;
        INV_SBOX[252] = 0xB0;
        INV_SBOX[253] = 0x54;
        INV_SBOX[254] = 0xBB;
        INV_SBOX[255] = 0x16;
        // This array becomes the forward table, read as table 0 in baseFunctions.
        FwrdSbox = INV_SBOX;

        inv_SBOX = new byte[256];
        inv_SBOX[0] = 0x52;
        inv_SBOX[1] = 0x09;
        inv_SBOX[2] = 0x6A;
        inv_SBOX[3] = 0xD5;
        inv_SBOX[4] = 0x30;
        inv_SBOX[5] = 0x36;
        inv_SBOX[6] = 0xA5;
        inv_SBOX[7] = 0x38;
        inv_SBOX[8] = 0xBF;
        inv_SBOX[9] = 0x40;
        inv_SBOX[10] = 0xA3;
        inv_SBOX[11] = 0x9E;
        inv_SBOX[12] = 0x81;
        inv_SBOX[13] = 0xF3;
        inv_SBOX[14] = 0xD7;
        inv_SBOX[15] = 0xFB;
        inv_SBOX[16] = 0x7C;
        inv_SBOX[17] = 0xE3;
        inv_SBOX[18] = 0x39;
        inv_SBOX[19] = 0x82;
        inv_SBOX[20] = 0x9B;
        inv_SBOX[21] = 0x2F;
        inv_SBOX[22] = 0xFF;
        inv_SBOX[23] = 0x87;
        inv_SBOX[24] = 0x34;
        inv_SBOX[25] = 0x8E;
        inv_SBOX[26] = 0x43;
        inv_SBOX[27] = 0x44;
        inv_SBOX[28] = 0xC4;
        inv_SBOX[29] = 0xDE;
        inv_SBOX[30] = 0xE9;
        inv_SBOX[31] = 0xCB;
        inv_SBOX[32] = 0x54;
        inv_SBOX[33] = 0x7B;
        inv_SBOX[34] = 0x94;
        inv_SBOX[35] = 0x32;
        inv_SBOX[36] = 0xA6;
        inv_SBOX[37] = 0xC2;
        inv_SBOX[38] = 0x23;
        inv_SBOX[39] = 0x3D;
        inv_SBOX[40] = 0xEE;
        inv_SBOX[41] = 0x4C;
        inv_SBOX[42] = 0x95;
        inv_SBOX[43] = 0x0B;
        inv_SBOX[44] = 0x42;
        inv_SBOX[45] = 0xFA;
        inv_SBOX[46] = 0xC3;
        inv_SBOX[47] = 0x4E;
        inv_SBOX[48] = 0x08;
        inv_SBOX[49] = 0x2E;
        inv_SBOX[50] = 0xA1;
        inv_SBOX[51] = 0x66;
        inv_SBOX[52] = 0x28;
        inv_SBOX[53] = 0xD9;
        inv_SBOX[54] = 0x24;
        inv_SBOX[55] = 0xB2;
        inv_SBOX[56] = 0x76;
        inv_SBOX[57] = 0x5B;
        inv_SBOX[58] = 0xA2;
        inv_SBOX[59] = 0x49;
        inv_SBOX[60] = 0x6D;
        inv_SBOX[61] = 0x8B;
        inv_SBOX[62] = 0xD1;
        inv_SBOX[63] = 0x25;
        inv_SBOX[64] = 0x72;
        inv_SBOX[65] = 0xF8;
        inv_SBOX[66] = 0xF6;
        inv_SBOX[67] = 0x64;
        inv_SBOX[68] = 0x86;
        inv_SBOX[69] = 0x68;
        inv_SBOX[70] = 0x98;
        inv_SBOX[71] = 0x16;
        inv_SBOX[72] = 0xD4;
        inv_SBOX[73] = 0xA4;
        inv_SBOX[74] = 0x5C;
        inv_SBOX[75] = 0xCC;
        inv_SBOX[76] = 0x5D;
        inv_SBOX[77] = 0x65;
        inv_SBOX[78] = 0xB6;
        inv_SBOX[79] = 0x92;
        inv_SBOX[80] = 0x6C;
        inv_SBOX[81] = 0x70;
        inv_SBOX[82] = 0x48;
        inv_SBOX[83] = 0x50;
        inv_SBOX[84] = 0xFD;
        inv_SBOX[85] = 0xED;
        inv_SBOX[86] = 0xB9;
        inv_SBOX[87] = 0xDA;
        inv_SBOX[88] = 0x5E;
        inv_SBOX[89] = 0x15;
        inv_SBOX[90] = 0x46;
        inv_SBOX[91] = 0x57;
        inv_SBOX[92] = 0xA7;
        inv_SBOX[93] = 0x8D;
        inv_SBOX[94] = 0x9D;
        inv_SBOX[95] = 0x84;
        inv_SBOX[96] = 0x90;
        inv_SBOX[97] = 0xD8;
        inv_SBOX[98] = 0xAB;
        inv_SBOX[99] = 0x00;
        inv_SBOX[100] = 0x8C;
        inv_SBOX[101] = 0xBC;
        inv_SBOX[102] = 0xD3;
        inv_SBOX[103] = 0x0A;
        inv_SBOX[104] = 0xF7;
        inv_SBOX[105] = 0xE4;
        inv_SBOX[106] = 0x58;
        inv_SBOX[107] = 0x05;
        inv_SBOX[108] = 0xB8;
        inv_SBOX[109] = 0xB3;
        inv_SBOX[110] = 0x45;
        inv_SBOX[111] = 0x06;
        inv_SBOX[112] = 0xD0;
        inv_SBOX[113] = 0x2C;
        inv_SBOX[114] = 0x1E;
        inv_SBOX[115] = 0x8F;
        inv_SBOX[116] = 0xCA;
        inv_SBOX[117] = 0x3F;
        inv_SBOX[118] = 0x0F;
        inv_SBOX[119] = 0x02;
        inv_SBOX[120] = 0xC1;
        inv_SBOX[121] = 0xAF;
        inv_SBOX[122] = 0xBD;
        inv_SBOX[123] = 0x03;
        inv_SBOX[124] = 0x01;
        inv_SBOX[125] = 0x13;
        inv_SBOX[126] = 0x8A;
        inv_SBOX[127] = 0x6B;
        inv_SBOX[128] = 0x3A;
        inv_SBOX[129] = 0x91;
        inv_SBOX[130] = 0x11;
        inv_SBOX[131] = 0x41;
        inv_SBOX[132] = 0x4F;
        inv_SBOX[133] = 0x67;
        inv_SBOX[134] = 0xDC;
        inv_SBOX[135] = 0xEA;
        inv_SBOX[136] = 0x97;
        inv_SBOX[137] = 0xF2;
        inv_SBOX[138] = 0xCF;
        inv_SBOX[139] = 0xCE;
        inv_SBOX[140] = 0xF0;
        inv_SBOX[141] = 0xB4;
        inv_SBOX[142] = 0xE6;
        inv_SBOX[143] = 0x73;
        inv_SBOX[144] = 0x96;
        inv_SBOX[145] = 0xAC;
        inv_SBOX[146] = 0x74;
        inv_SBOX[147] = 0x22;
        inv_SBOX[148] = 0xE7;
        inv_SBOX[149] = 0xAD;
        inv_SBOX[150] = 0x35;
        inv_SBOX[151] = 0x85;
        inv_SBOX[152] = 0xE2;
        inv_SBOX[153] = 0xF9;
        inv_SBOX[154] = 0x37;
        inv_SBOX[155] = 0xE8;
        inv_SBOX[156] = 0x1C;
        inv_SBOX[157] = 0x75;
        inv_SBOX[158] = 0xDF;
        inv_SBOX[159] = 0x6E;
        inv_SBOX[160] = 0x47;
        inv_SBOX[161] = 0xF1;
        inv_SBOX[162] = 0x1A;
        inv_SBOX[163] = 0x71;
        inv_SBOX[164] = 0x1D;
        inv_SBOX[165] = 0x29;
        inv_SBOX[166] = 0xC5;
        inv_SBOX[167] = 0x89;
        inv_SBOX[168] = 0x6F;
        inv_SBOX[169] = 0xB7;
        inv_SBOX[170] = 0x62;
        inv_SBOX[171] = 0x0E;
        inv_SBOX[172] = 0xAA;
        inv_SBOX[173] = 0x18;
        inv_SBOX[174] = 0xBE;
        inv_SBOX[175] = 0x1B;
        inv_SBOX[176] = 0xFC;
        inv_SBOX[177] = 0x56;
        inv_SBOX[178] = 0x3E;
        inv_SBOX[179] = 0x4B;
        inv_SBOX[180] = 0xC6;
        inv_SBOX[181] = 0xD2;
        inv_SBOX[182] = 0x79;
        inv_SBOX[183] = 0x20;
        inv_SBOX[184] = 0x9A;
        inv_SBOX[185] = 0xDB;
        inv_SBOX[186] = 0xC0;
        inv_SBOX[187] = 0xFE;
        inv_SBOX[188] = 0x78;
        inv_SBOX[189] = 0xCD;
        inv_SBOX[190] = 0x5A;
        inv_SBOX[191] = 0xF4;
        inv_SBOX[192] = 0x1F;
        inv_SBOX[193] = 0xDD;
        inv_SBOX[194] = 0xA8;
        inv_SBOX[195] = 0x33;
        inv_SBOX[196] = 0x88;
        inv_SBOX[197] = 0x07;
        inv_SBOX[198] = 0xC7;
        inv_SBOX[199] = 0x31;
        inv_SBOX[200] = 0xB1;
        inv_SBOX[201] = 0x12;
        inv_SBOX[202] = 0x10;
        inv_SBOX[203] = 0x59;
        inv_SBOX[204] = 0x27;
        inv_SBOX[205] = 0x80;
        inv_SBOX[206] = 0xEC;
        inv_SBOX[207] = 0x5F;
        inv_SBOX[208] = 0x60;
        inv_SBOX[209] = 0x51;
        inv_SBOX[210] = 0x7F;
        inv_SBOX[211] = 0xA9;
        inv_SBOX[212] = 0x19;
        inv_SBOX[213] = 0xB5;
        inv_SBOX[214] = 0x4A;
        inv_SBOX[215] = 0x0D;
        inv_SBOX[216] = 0x2D;
        inv_SBOX[217] = 0xE5;
        inv_SBOX[218] = 0x7A;
        inv_SBOX[219] = 0x9F;
        inv_SBOX[220] = 0x93;
        inv_SBOX[221] = 0xC9;
        inv_SBOX[222] = 0x9C;
        inv_SBOX[223] = 0xEF;
        inv_SBOX[224] = 0xA0;
        inv_SBOX[225] = 0xE0;
        inv_SBOX[226] = 0x3B;
        inv_SBOX[227] = 0x4D;
        inv_SBOX[228] = 0xAE;
        inv_SBOX[229] = 0x2A;
        inv_SBOX[230] = 0xF5;
        inv_SBOX[231] = 0xB0;
        inv_SBOX[232] = 0xC8;
        inv_SBOX[233] = 0xEB;
        inv_SBOX[234] = 0xBB;
        inv_SBOX[235] = 0x3C;
        inv_SBOX[236] = 0x83;
        inv_SBOX[237] = 0x53;
        inv_SBOX[238] = 0x99;
        inv_SBOX[239] = 0x61;
        inv_SBOX[240] = 0x17;
        inv_SBOX[241] = 0x2B;
        inv_SBOX[242] = 0x04;
        inv_SBOX[243] = 0x7E;
        inv_SBOX[244] = 0xBA;
        inv_SBOX[245] = 0x77;
        inv_SBOX[246] = 0xD6;
        inv_SBOX[247] = 0x26;
        inv_SBOX[248] = 0xE1;
        inv_SBOX[249] = 0x69;
        inv_SBOX[250] = 0x14;
        inv_SBOX[251] = 0x63;
        inv_SBOX[252] = 0x55;
        inv_SBOX[253] = 0x21;
        inv_SBOX[254] = 0x0C;
        inv_SBOX[255] = 0x7D;
        // This array becomes the inverse table, read as table 1 in baseFunctions.
        InvSbox = inv_SBOX;
    }


   
}
