/*
 * Derives key-dependent 256-entry byte tables from two fixed 256-entry tables. For each 64-bit
 * slice of the key bits, the constructor reads seven 8-bit masks. It then picks an eighth mask
 * that is not the XOR of any subset of the first seven, and reads one bit that chooses between the
 * forward and the inverse base table. separate splits both base tables into bit planes, and
 * construct builds each output bit as the parity of one mask ANDed with the base value, so each
 * derived table is its base table followed by a fixed 8×8 bit-matrix multiply. Masks and flags
 * must exist before the planes and tables are built, and the results are read through GetSboxs,
 * GetSboxNbr or WriteSboxs.
 */
using System;

class CSBOX
{

    /// <summary>
    /// Bit planes of both base tables, indexed [table, bit 0..7, input 0..255]; table 0 is forward
    /// and 1 is inverse. Static, so every instance shares it.
    /// </summary>
    static private bool[,,] baseFunctions;
    /// <summary>
    /// Derived tables, indexed [table, input 0..255].
    /// </summary>
    private Byte[,] createdSboxs;
    /// <summary>
    /// Number of tables, one per whole 64 key bits.
    /// </summary>
    private Int16 sboxnbr;
    /// <summary>
    /// Key bits, 64 per table: bits 0 to 55 are seven masks, 56 to 62 are the index for the eighth
    /// mask, and 63 is the table choice.
    /// </summary>
    private bool[] keybody;
    /// <summary>
    /// Eight masks per table; entry x is the row that builds output bit x in construct.
    /// </summary>
    private Byte[,] usedKLs;
    /// <summary>
    /// Entry v is 1 when v is the XOR of some subset of the masks added so far for the current
    /// table, and 0 otherwise.
    /// </summary>
    private Byte[] validKL_tab;
    /// <summary>
    /// Per table, true when bit 63 of its key slice selects the inverse base table.
    /// </summary>
    private bool[] is_Sbox_inv;
    static Byte[] FwrdSbox;
    static Byte[] InvSbox;
   
    /// <summary>
    /// Picks the eighth mask for table c by walking values 1, 2, 3 … and counting only those that
    /// validKL_tab leaves unmarked. The 7-bit number in key bits c*64+56 to c*64+62 says how many
    /// unmarked values to pass before stopping. Example: if the marked set is {0, 1} and that
    /// number is 0, g=1 is marked and skipped, then g=2 is unmarked, b becomes 1 and the loop ends,
    /// returning 2. The marked set holds at most 128 values including 0, so at least 128 unmarked
    /// values lie in 1..255, and an index of at most 127 never carries g past 255.
    /// </summary>
    private Byte gen_lastKL(Int16 c)
    {
        Byte g = 0;
        Byte b = 0;
        is_Sbox_inv[c] = keybody[c * 64 + 63];
        // b counts the unmarked values seen so far, so the loop stops right after the (index+1)-th
        // one. The bound is re-read on every pass but does not change.
        while (b <= to_dec(keybody, 7, Convert.ToInt16(c * 64 + 56)))
        {
            g++;
            if (validKL_tab[g] == 0)
                b++;

        }
        return g;
    }

    /// <summary>
    /// Grows the marked set S to S plus every s XOR KL, so after the constructor's seven calls it
    /// holds the XOR of every subset of the seven masks. Updating in place during an ascending scan
    /// works, because a value marked earlier in the same pass is c' XOR KL for some smaller c', and
    /// marking its partner only re-marks c'. Example: from {0}, KL=3 gives {0,3}, and then KL=5
    /// gives {0,3,5,6}. A KL of 0, or one already in the set, leaves the set unchanged.
    /// </summary>
    private void update_KLtab(Byte KL)
    {
        for (Int16 c = 0; c < 256; c++)
            if (validKL_tab[c] == 1) validKL_tab[c ^ KL] = 1;
    }
    /// <summary>
    /// Resets the marked set to just {0}, the XOR of no masks. It runs before each table so that
    /// one table's masks do not affect the next table's choice of eighth mask.
    /// </summary>
    private void clr_KLtab()
    {
        validKL_tab[0] = 1;
        for (Int16 c = 1; c < 256; c++) validKL_tab[c] = 0;
    }
    /// <summary>
    /// Fills baseFunctions so that entry [t, k, b] is bit k of table t's entry at b. It must run
    /// after baseFunctions is allocated and before construct reads it.
    /// </summary>
    static private void separate()
    {
        for (Int16 k = 0; k < 8; k++)
        {
            // Equals 1 << k, which is 1, 2, 4 … 128 for k 0..7.
            Byte outbit = (Byte)Math.Pow(2, k);
            for (Int16 b = 0; b < 256; b++)
            {
                if ((FwrdSbox[b] & outbit) == outbit) { baseFunctions[0, k, b] = true; }
                else { baseFunctions[0, k, b] = false; }
                if ((InvSbox[b] & outbit) == outbit) { baseFunctions[1, k, b] = true; }
                else { baseFunctions[1, k, b] = false; }



            }
        }


    }
   
    /// <summary>
    /// For every table h, output bit x and input b, sets bit x of createdSboxs[h, b] to the parity
    /// of usedKLs[h, x] ANDed with the chosen base entry at b. Row x of the mask matrix therefore
    /// picks which base bits are XORed together. Example: mask 0x03 applied to a base value with
    /// bits 0 and 1 both set gives parity 0, so bit x stays clear.
    /// </summary>
    private void construct()
    {
        Int16 h, b, k, x;
        bool c;

        bool[] b1 = new bool[8];
        Int16 hh;


        for (h = 0; h < sboxnbr; h++)
        {
            // 0 selects the forward planes and 1 the inverse planes.
            hh = Convert.ToInt16(is_Sbox_inv[h] == true ? 1 : 0);

            for (x = 0; x < 8; x++)
            {
               
                // b1 is shared across all rows; to_bin overwrites all eight entries each time, so
                // no clearing is needed.
                to_bin(usedKLs[h, x],b1);


                for (b = 0; b < 256; b++)
                {

                   
                    // The parity restarts for each input value.
                    c = false;
                    for (k = 0; k < 8; k++)
                    {
                        c ^= b1[k] && baseFunctions[hh, k, b];

                    }

                    // Adding 2^x acts as setting bit x, because the entry starts at zero and each
                    // bit position is added once per entry.
                    createdSboxs[h, b] += (byte)((c ? 1 : 0) * Math.Pow(2, x));
                }


            }
        }

    }
    /// <summary>
    /// Writes the eight bits of dec into bin, least significant first, halving dec at each step;
    /// bin needs at least eight slots. Example: 6 gives false, true, true, false, false, false,
    /// false, false.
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
    /// Reads n entries starting at bin[begin] and weights entry h by 2^h, which matches the bit
    /// order of to_bin. Example: true, false, true with n 3 gives 5. The byte result holds n up to
    /// 8, and the callers pass 8 and 7.
    /// </summary>
    private Byte to_dec(bool[] bin, Int16 n, Int16 begin)
    {
        Int16 h;
        Byte dec = 0;

        for (h = 0; h < n; h++) { dec += (byte)((bin[h+begin] ? 1 : 0) * Math.Pow(2, h)); }


        return dec;
    }
    /// <summary>
    /// Prints each table as 16 lines of 16 comma-terminated entries, with a blank line after each
    /// table. The {0:x} format gives lowercase hex without padding, so values below 0x10 print as
    /// one digit.
    /// </summary>
    public void WriteSboxs()
    {
        Int16 b, c;


        for (b = 0; b < sboxnbr; b++)
        {
            for (c = 0; c < 256; c++)
            {
                Console.Write("{0:x}", createdSboxs[b, c]);
                Console.Write(",");
                if ((c+1) % 16 == 0)
                    Console.WriteLine();
            }
            Console.WriteLine();
            Console.WriteLine();
        }
    }
    /// <summary>
    /// Returns the internal array itself, indexed [table, input], so changes the caller makes show
    /// up in later WriteSboxs output.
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
    /// keylength is a count of key bits. It is divided by 64 to get the number of tables, and any
    /// remainder bits are ignored. keybody must hold at least 64 bits per table.
    /// </summary>
    public CSBOX(Int16 keylength, bool[] keybody)
    {
        // A keylength below 64 gives 0 here, and then every per-table array is empty and no table
        // is built.
        this.sboxnbr = Convert.ToInt16(keylength / 64);
        validKL_tab = new Byte[256];
        is_Sbox_inv = new bool[this.sboxnbr];
        usedKLs = new Byte[this.sboxnbr, 8];


        // The array is kept by reference, not copied.
        this.keybody = keybody;
        for (Int16 c = 0; c < this.sboxnbr; c++)
        {

            clr_KLtab();


            // Key bits c*64 to c*64+55 give masks 0 to 6, each read least significant bit first.
            // Each mask is folded into the marked set before the next one is read.
            for (Int16 g = 0; g < 7; g++)
            {

                usedKLs[c, g] = to_dec(this.keybody, 8, Convert.ToInt16(c * 64 + (g) * 8));
                update_KLtab(usedKLs[c, g]);

            }

            // Needs the marked set from the seven update_KLtab calls above, so it must come after
            // that loop. It also sets is_Sbox_inv[c].
            usedKLs[c, 7] = gen_lastKL(c);


        }

        // baseFunctions is static and rebuilt on every construction. Its contents come only from
        // the two fixed tables, so each rebuild gives the same values.
        baseFunctions = new bool[2, 8, 256];
        separate();

        // A new byte array starts zeroed, which the additions in construct rely on.
        createdSboxs = new byte[this.sboxnbr, 256];
        construct();
    }
    /// <summary>
    /// Runs once before any instance constructor, so the two fixed tables are always filled when
    /// separate reads them.
    /// </summary>
    static CSBOX()
    {


        // The forward table, read as table 0 in baseFunctions.
        FwrdSbox = new byte[256];
        FwrdSbox[0] = 0x63;
        FwrdSbox[1] = 0x7C;
        FwrdSbox[2] = 0x77;
        FwrdSbox[3] = 0x7B;
        FwrdSbox[4] = 0xF2;
        FwrdSbox[5] = 0x6B;
        FwrdSbox[6] = 0x6F;
        FwrdSbox[7] = 0xC5;
        FwrdSbox[8] = 0x30;
        FwrdSbox[9] = 0x01;
        FwrdSbox[10] = 0x67;
        FwrdSbox[11] = 0x2B;
        FwrdSbox[12] = 0xFE;
        FwrdSbox[13] = 0xD7;
        FwrdSbox[14] = 0xAB;
        FwrdSbox[15] = 0x76;
        FwrdSbox[16] = 0xCA;
        FwrdSbox[17] = 0x82;
        FwrdSbox[18] = 0xC9;
        FwrdSbox[19] = 0x7D;
        FwrdSbox[20] = 0xFA;
        FwrdSbox[21] = 0x59;
        FwrdSbox[22] = 0x47;
        FwrdSbox[23] = 0xF0;
        FwrdSbox[24] = 0xAD;
        FwrdSbox[25] = 0xD4;
        FwrdSbox[26] = 0xA2;
        FwrdSbox[27] = 0xAF;
        FwrdSbox[28] = 0x9C;
        FwrdSbox[29] = 0xA4;
        FwrdSbox[30] = 0x72;
        FwrdSbox[31] = 0xC0;
        FwrdSbox[32] = 0xB7;
        FwrdSbox[33] = 0xFD;
        FwrdSbox[34] = 0x93;
        FwrdSbox[35] = 0x26;
        FwrdSbox[36] = 0x36;
        FwrdSbox[37] = 0x3F;
        FwrdSbox[38] = 0xF7;
        FwrdSbox[39] = 0xCC;
        FwrdSbox[40] = 0x34;
        FwrdSbox[41] = 0xA5;
        FwrdSbox[42] = 0xE5;
        FwrdSbox[43] = 0xF1;
        FwrdSbox[44] = 0x71;
        FwrdSbox[45] = 0xD8;
        FwrdSbox[46] = 0x31;
        FwrdSbox[47] = 0x15;
        FwrdSbox[48] = 0x04;
        FwrdSbox[49] = 0xC7;
        FwrdSbox[50] = 0x23;
        FwrdSbox[51] = 0xC3;
        FwrdSbox[52] = 0x18;
        FwrdSbox[53] = 0x96;
        FwrdSbox[54] = 0x05;
        FwrdSbox[55] = 0x9A;
        FwrdSbox[56] = 0x07;
        FwrdSbox[57] = 0x12;
        FwrdSbox[58] = 0x80;
        FwrdSbox[59] = 0xE2;
        FwrdSbox[60] = 0xEB;
        FwrdSbox[61] = 0x27;
        FwrdSbox[62] = 0xB2;
        FwrdSbox[63] = 0x75;
        FwrdSbox[64] = 0x09;
        FwrdSbox[65] = 0x83;
        FwrdSbox[66] = 0x2C;
        FwrdSbox[67] = 0x1A;
        FwrdSbox[68] = 0x1B;
        FwrdSbox[69] = 0x6E;
        FwrdSbox[70] = 0x5A;
        FwrdSbox[71] = 0xA0;
        FwrdSbox[72] = 0x52;
        FwrdSbox[73] = 0x3B;
        FwrdSbox[74] = 0xD6;
        FwrdSbox[75] = 0xB3;
        FwrdSbox[76] = 0x29;
        FwrdSbox[77] = 0xE3;
        FwrdSbox[78] = 0x2F;
        FwrdSbox[79] = 0x84;
        FwrdSbox[80] = 0x53;
        FwrdSbox[81] = 0xD1;
        FwrdSbox[82] = 0x00;
        FwrdSbox[83] = 0xED;
        FwrdSbox[84] = 0x20;
        FwrdSbox[85] = 0xFC;
        FwrdSbox[86] = 0xB1;
        FwrdSbox[87] = 0x5B;
        FwrdSbox[88] = 0x6A;
        FwrdSbox[89] = 0xCB;
        FwrdSbox[90] = 0xBE;
        FwrdSbox[91] = 0x39;
        FwrdSbox[92] = 0x4A;
        FwrdSbox[93] = 0x4C;
        FwrdSbox[94] = 0x58;
        FwrdSbox[95] = 0xCF;
        FwrdSbox[96] = 0xD0;
        FwrdSbox[97] = 0xEF;
        FwrdSbox[98] = 0xAA;
        FwrdSbox[99] = 0xFB;
        FwrdSbox[100] = 0x43;
        FwrdSbox[101] = 0x4D;
        FwrdSbox[102] = 0x33;
        FwrdSbox[103] = 0x85;
        FwrdSbox[104] = 0x45;
        FwrdSbox[105] = 0xF9;
        FwrdSbox[106] = 0x02;
        FwrdSbox[107] = 0x7F;
        FwrdSbox[108] = 0x50;
        FwrdSbox[109] = 0x3C;
        FwrdSbox[110] = 0x9F;
        FwrdSbox[111] = 0xA8;
        FwrdSbox[112] = 0x51;
        FwrdSbox[113] = 0xA3;
        FwrdSbox[114] = 0x40;
        FwrdSbox[115] = 0x8F;
        FwrdSbox[116] = 0x92;
        FwrdSbox[117] = 0x9D;
        FwrdSbox[118] = 0x38;
        FwrdSbox[119] = 0xF5;
        FwrdSbox[120] = 0xBC;
        FwrdSbox[121] = 0xB6;
        FwrdSbox[122] = 0xDA;
        FwrdSbox[123] = 0x21;
        FwrdSbox[124] = 0x10;
        FwrdSbox[125] = 0xFF;
        FwrdSbox[126] = 0xF3;
        FwrdSbox[127] = 0xD2;
        FwrdSbox[128] = 0xCD;
        FwrdSbox[129] = 0x0C;
        FwrdSbox[130] = 0x13;
        FwrdSbox[131] = 0xEC;
        FwrdSbox[132] = 0x5F;
        FwrdSbox[133] = 0x97;
        FwrdSbox[134] = 0x44;
        FwrdSbox[135] = 0x17;
        FwrdSbox[136] = 0xC4;
        FwrdSbox[137] = 0xA7;
        FwrdSbox[138] = 0x7E;
        FwrdSbox[139] = 0x3D;
        FwrdSbox[140] = 0x64;
        FwrdSbox[141] = 0x5D;
        FwrdSbox[142] = 0x19;
        FwrdSbox[143] = 0x73;
        FwrdSbox[144] = 0x60;
        FwrdSbox[145] = 0x81;
        FwrdSbox[146] = 0x4F;
        FwrdSbox[147] = 0xDC;
        FwrdSbox[148] = 0x22;
        FwrdSbox[149] = 0x2A;
        FwrdSbox[150] = 0x90;
        FwrdSbox[151] = 0x88;
        FwrdSbox[152] = 0x46;
        FwrdSbox[153] = 0xEE;
        FwrdSbox[154] = 0xB8;
        FwrdSbox[155] = 0x14;
        FwrdSbox[156] = 0xDE;
        FwrdSbox[157] = 0x5E;
        FwrdSbox[158] = 0x0B;
        FwrdSbox[159] = 0xDB;
        FwrdSbox[160] = 0xE0;
        FwrdSbox[161] = 0x32;
        FwrdSbox[162] = 0x3A;
        FwrdSbox[163] = 0x0A;
        FwrdSbox[164] = 0x49;
        FwrdSbox[165] = 0x06;
        FwrdSbox[166] = 0x24;
        FwrdSbox[167] = 0x5C;
        FwrdSbox[168] = 0xC2;
        FwrdSbox[169] = 0xD3;
        FwrdSbox[170] = 0xAC;
        FwrdSbox[171] = 0x62;
        FwrdSbox[172] = 0x91;
        FwrdSbox[173] = 0x95;
        FwrdSbox[174] = 0xE4;
        FwrdSbox[175] = 0x79;
        FwrdSbox[176] = 0xE7;
        FwrdSbox[177] = 0xC8;
        FwrdSbox[178] = 0x37;
        FwrdSbox[179] = 0x6D;
        FwrdSbox[180] = 0x8D;
        FwrdSbox[181] = 0xD5;
        FwrdSbox[182] = 0x4E;
        FwrdSbox[183] = 0xA9;
        FwrdSbox[184] = 0x6C;
        FwrdSbox[185] = 0x56;
        FwrdSbox[186] = 0xF4;
        FwrdSbox[187] = 0xEA;
        FwrdSbox[188] = 0x65;
        FwrdSbox[189] = 0x7A;
        FwrdSbox[190] = 0xAE;
        FwrdSbox[191] = 0x08;
        FwrdSbox[192] = 0xBA;
        FwrdSbox[193] = 0x78;
        FwrdSbox[194] = 0x25;
        FwrdSbox[195] = 0x2E;
        FwrdSbox[196] = 0x1C;
        FwrdSbox[197] = 0xA6;
        FwrdSbox[198] = 0xB4;
        FwrdSbox[199] = 0xC6;
        FwrdSbox[200] = 0xE8;
        FwrdSbox[201] = 0xDD;
        FwrdSbox[202] = 0x74;
        FwrdSbox[203] = 0x1F;
        FwrdSbox[204] = 0x4B;
        FwrdSbox[205] = 0xBD;
        FwrdSbox[206] = 0x8B;
        FwrdSbox[207] = 0x8A;
        FwrdSbox[208] = 0x70;
        FwrdSbox[209] = 0x3E;
        FwrdSbox[210] = 0xB5;
        FwrdSbox[211] = 0x66;
        FwrdSbox[212] = 0x48;
        FwrdSbox[213] = 0x03;
        FwrdSbox[214] = 0xF6;
        FwrdSbox[215] = 0x0E;
        FwrdSbox[216] = 0x61;
        FwrdSbox[217] = 0x35;
        FwrdSbox[218] = 0x57;
        FwrdSbox[219] = 0xB9;
        FwrdSbox[220] = 0x86;
        FwrdSbox[221] = 0xC1;
        FwrdSbox[222] = 0x1D;
        FwrdSbox[223] = 0x9E;
        FwrdSbox[224] = 0xE1;
        FwrdSbox[225] = 0xF8;
        FwrdSbox[226] = 0x98;
        FwrdSbox[227] = 0x11;
        FwrdSbox[228] = 0x69;
        FwrdSbox[229] = 0xD9;
        FwrdSbox[230] = 0x8E;
        FwrdSbox[231] = 0x94;
        FwrdSbox[232] = 0x9B;
        FwrdSbox[233] = 0x1E;
        FwrdSbox[234] = 0x87;
        FwrdSbox[235] = 0xE9;
        FwrdSbox[236] = 0xCE;
        FwrdSbox[237] = 0x55;
        FwrdSbox[238] = 0x28;
        FwrdSbox[239] = 0xDF;
        FwrdSbox[240] = 0x8C;
        FwrdSbox[241] = 0xA1;
        FwrdSbox[242] = 0x89;
        FwrdSbox[243] = 0x0D;
        FwrdSbox[244] = 0xBF;
        FwrdSbox[245] = 0xE6;
        FwrdSbox[246] = 0x42;
        FwrdSbox[247] = 0x68;
        FwrdSbox[248] = 0x41;
        FwrdSbox[249] = 0x99;
        FwrdSbox[250] = 0x2D;
        FwrdSbox[251] = 0x0F;
        FwrdSbox[252] = 0xB0;
        FwrdSbox[253] = 0x54;
        FwrdSbox[254] = 0xBB;
        FwrdSbox[255] = 0x16;

        // The inverse table, read as table 1 in baseFunctions.
        InvSbox = new byte[256];
        InvSbox[0] = 0x52;
        InvSbox[1] = 0x09;
        InvSbox[2] = 0x6A;
        InvSbox[3] = 0xD5;
        InvSbox[4] = 0x30;
        InvSbox[5] = 0x36;
        InvSbox[6] = 0xA5;
        InvSbox[7] = 0x38;
        InvSbox[8] = 0xBF;
        InvSbox[9] = 0x40;
        InvSbox[10] = 0xA3;
        InvSbox[11] = 0x9E;
        InvSbox[12] = 0x81;
        InvSbox[13] = 0xF3;
        InvSbox[14] = 0xD7;
        InvSbox[15] = 0xFB;
        InvSbox[16] = 0x7C;
        InvSbox[17] = 0xE3;
        InvSbox[18] = 0x39;
        InvSbox[19] = 0x82;
        InvSbox[20] = 0x9B;
        InvSbox[21] = 0x2F;
        InvSbox[22] = 0xFF;
        InvSbox[23] = 0x87;
        InvSbox[24] = 0x34;
        InvSbox[25] = 0x8E;
        InvSbox[26] = 0x43;
        InvSbox[27] = 0x44;
        InvSbox[28] = 0xC4;
        InvSbox[29] = 0xDE;
        InvSbox[30] = 0xE9;
        InvSbox[31] = 0xCB;
        InvSbox[32] = 0x54;
        InvSbox[33] = 0x7B;
        InvSbox[34] = 0x94;
        InvSbox[35] = 0x32;
        InvSbox[36] = 0xA6;
        InvSbox[37] = 0xC2;
        InvSbox[38] = 0x23;
        InvSbox[39] = 0x3D;
        InvSbox[40] = 0xEE;
        InvSbox[41] = 0x4C;
        InvSbox[42] = 0x95;
        InvSbox[43] = 0x0B;
        InvSbox[44] = 0x42;
        InvSbox[45] = 0xFA;
        InvSbox[46] = 0xC3;
        InvSbox[47] = 0x4E;
        InvSbox[48] = 0x08;
        InvSbox[49] = 0x2E;
        InvSbox[50] = 0xA1;
        InvSbox[51] = 0x66;
        InvSbox[52] = 0x28;
        InvSbox[53] = 0xD9;
        InvSbox[54] = 0x24;
        InvSbox[55] = 0xB2;
        InvSbox[56] = 0x76;
        InvSbox[57] = 0x5B;
        InvSbox[58] = 0xA2;
        InvSbox[59] = 0x49;
        InvSbox[60] = 0x6D;
        InvSbox[61] = 0x8B;
        InvSbox[62] = 0xD1;
        InvSbox[63] = 0x25;
        InvSbox[64] = 0x72;
        InvSbox[65] = 0xF8;
        InvSbox[66] = 0xF6;
        InvSbox[67] = 0x64;
        InvSbox[68] = 0x86;
        InvSbox[69] = 0x68;
        InvSbox[70] = 0x98;
        InvSbox[71] = 0x16;
        InvSbox[72] = 0xD4;
        InvSbox[73] = 0xA4;
        InvSbox[74] = 0x5C;
        InvSbox[75] = 0xCC;
        InvSbox[76] = 0x5D;
        InvSbox[77] = 0x65;
        InvSbox[78] = 0xB6;
        InvSbox[79] = 0x92;
        InvSbox[80] = 0x6C;
        InvSbox[81] = 0x70;
        InvSbox[82] = 0x48;
        InvSbox[83] = 0x50;
        InvSbox[84] = 0xFD;
        InvSbox[85] = 0xED;
        InvSbox[86] = 0xB9;
        InvSbox[87] = 0xDA;
        InvSbox[88] = 0x5E;
        InvSbox[89] = 0x15;
        InvSbox[90] = 0x46;
        InvSbox[91] = 0x57;
        InvSbox[92] = 0xA7;
        InvSbox[93] = 0x8D;
        InvSbox[94] = 0x9D;
        InvSbox[95] = 0x84;
        InvSbox[96] = 0x90;
        InvSbox[97] = 0xD8;
        InvSbox[98] = 0xAB;
        InvSbox[99] = 0x00;
        InvSbox[100] = 0x8C;
        InvSbox[101] = 0xBC;
        InvSbox[102] = 0xD3;
        InvSbox[103] = 0x0A;
        InvSbox[104] = 0xF7;
        InvSbox[105] = 0xE4;
        InvSbox[106] = 0x58;
        InvSbox[107] = 0x05;
        InvSbox[108] = 0xB8;
        InvSbox[109] = 0xB3;
        InvSbox[110] = 0x45;
        InvSbox[111] = 0x06;
        InvSbox[112] = 0xD0;
        InvSbox[113] = 0x2C;
        InvSbox[114] = 0x1E;
        InvSbox[115] = 0x8F;
        InvSbox[116] = 0xCA;
        InvSbox[117] = 0x3F;
        InvSbox[118] = 0x0F;
        InvSbox[119] = 0x02;
        InvSbox[120] = 0xC1;
        InvSbox[121] = 0xAF;
        InvSbox[122] = 0xBD;
        InvSbox[123] = 0x03;
        InvSbox[124] = 0x01;
        InvSbox[125] = 0x13;
        InvSbox[126] = 0x8A;
        InvSbox[127] = 0x6B;
        InvSbox[128] = 0x3A;
        InvSbox[129] = 0x91;
        InvSbox[130] = 0x11;
        InvSbox[131] = 0x41;
        InvSbox[132] = 0x4F;
        InvSbox[133] = 0x67;
        InvSbox[134] = 0xDC;
        InvSbox[135] = 0xEA;
        InvSbox[136] = 0x97;
        InvSbox[137] = 0xF2;
        InvSbox[138] = 0xCF;
        InvSbox[139] = 0xCE;
        InvSbox[140] = 0xF0;
        InvSbox[141] = 0xB4;
        InvSbox[142] = 0xE6;
        InvSbox[143] = 0x73;
        InvSbox[144] = 0x96;
        InvSbox[145] = 0xAC;
        InvSbox[146] = 0x74;
        InvSbox[147] = 0x22;
        InvSbox[148] = 0xE7;
        InvSbox[149] = 0xAD;
        InvSbox[150] = 0x35;
        InvSbox[151] = 0x85;
        InvSbox[152] = 0xE2;
        InvSbox[153] = 0xF9;
        InvSbox[154] = 0x37;
        InvSbox[155] = 0xE8;
        InvSbox[156] = 0x1C;
        InvSbox[157] = 0x75;
        InvSbox[158] = 0xDF;
        InvSbox[159] = 0x6E;
        InvSbox[160] = 0x47;
        InvSbox[161] = 0xF1;
        InvSbox[162] = 0x1A;
        InvSbox[163] = 0x71;
        InvSbox[164] = 0x1D;
        InvSbox[165] = 0x29;
        InvSbox[166] = 0xC5;
        InvSbox[167] = 0x89;
        InvSbox[168] = 0x6F;
        InvSbox[169] = 0xB7;
        InvSbox[170] = 0x62;
        InvSbox[171] = 0x0E;
        InvSbox[172] = 0xAA;
        InvSbox[173] = 0x18;
        InvSbox[174] = 0xBE;
        InvSbox[175] = 0x1B;
        InvSbox[176] = 0xFC;
        InvSbox[177] = 0x56;
        InvSbox[178] = 0x3E;
        InvSbox[179] = 0x4B;
        InvSbox[180] = 0xC6;
        InvSbox[181] = 0xD2;
        InvSbox[182] = 0x79;
        InvSbox[183] = 0x20;
        InvSbox[184] = 0x9A;
        InvSbox[185] = 0xDB;
        InvSbox[186] = 0xC0;
        InvSbox[187] = 0xFE;
        InvSbox[188] = 0x78;
        InvSbox[189] = 0xCD;
        InvSbox[190] = 0x5A;
        InvSbox[191] = 0xF4;
        InvSbox[192] = 0x1F;
        InvSbox[193] = 0xDD;
        InvSbox[194] = 0xA8;
        InvSbox[195] = 0x33;
        InvSbox[196] = 0x88;
        InvSbox[197] = 0x07;
        InvSbox[198] = 0xC7;
        InvSbox[199] = 0x31;
        InvSbox[200] = 0xB1;
        InvSbox[201] = 0x12;
        InvSbox[202] = 0x10;
        InvSbox[203] = 0x59;
        InvSbox[204] = 0x27;
        InvSbox[205] = 0x80;
        InvSbox[206] = 0xEC;
        InvSbox[207] = 0x5F;
        InvSbox[208] = 0x60;
        InvSbox[209] = 0x51;
        InvSbox[210] = 0x7F;
        InvSbox[211] = 0xA9;
        InvSbox[212] = 0x19;
        InvSbox[213] = 0xB5;
        InvSbox[214] = 0x4A;
        InvSbox[215] = 0x0D;
        InvSbox[216] = 0x2D;
        InvSbox[217] = 0xE5;
        InvSbox[218] = 0x7A;
        InvSbox[219] = 0x9F;
        InvSbox[220] = 0x93;
        InvSbox[221] = 0xC9;
        InvSbox[222] = 0x9C;
        InvSbox[223] = 0xEF;
        InvSbox[224] = 0xA0;
        InvSbox[225] = 0xE0;
        InvSbox[226] = 0x3B;
        InvSbox[227] = 0x4D;
        InvSbox[228] = 0xAE;
        InvSbox[229] = 0x2A;
        InvSbox[230] = 0xF5;
        InvSbox[231] = 0xB0;
        InvSbox[232] = 0xC8;
        InvSbox[233] = 0xEB;
        InvSbox[234] = 0xBB;
        InvSbox[235] = 0x3C;
        InvSbox[236] = 0x83;
        InvSbox[237] = 0x53;
        InvSbox[238] = 0x99;
        InvSbox[239] = 0x61;
        InvSbox[240] = 0x17;
        InvSbox[241] = 0x2B;
        InvSbox[242] = 0x04;
        InvSbox[243] = 0x7E;
        InvSbox[244] = 0xBA;
        InvSbox[245] = 0x77;
        InvSbox[246] = 0xD6;
        InvSbox[247] = 0x26;
        InvSbox[248] = 0xE1;
        InvSbox[249] = 0x69;
        InvSbox[250] = 0x14;
        InvSbox[251] = 0x63;
        InvSbox[252] = 0x55;
        InvSbox[253] = 0x21;
        InvSbox[254] = 0x0C;
        InvSbox[255] = 0x7D;
    }


   
}
