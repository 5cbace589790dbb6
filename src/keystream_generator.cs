/*
 * Produces a keystream one bit at a time from sixteen binary LFSRs, four each of lengths 257, 247,
 * 251 and 241, all seeded from the same 256-bit key. A 17-cell mod-5 register chooses the group on
 * each step, and a counter cycling through 1, 2, 3, 0 chooses the register within it; a selector
 * value of 0 yields no bit and the step repeats. initialize must succeed before step is called,
 * because the registers and the selector state are only built there.
 */
using System;
using System.Linq;

class keystream_generator
{
    private LFSR[] lfsr257 = null;
    private LFSR[] lfsr247 = null;
    private LFSR[] lfsr251 = null;
    private LFSR[] lfsr241 = null;
    /// <summary>
    /// Index of the register used within the chosen group; advanced before every selection,
    /// including selections that come out 0.
    /// </summary>
    private short counter;
    /// <summary>
    /// Selector register; created once and reseeded by each successful initialize.
    /// </summary>
    private readonly LFSR_INT lfsr17 = new LFSR_INT();

    

    public keystream_generator()
    {
    }

    /* Performs step certain number of times and stores
     * result in given array
     */

    public bool[] step(int length)
    {
        bool[] result = new bool[length];

        for (int i = 0; i < length; i++)
        {
            result[i] = this.step();
        }

        return result;
    }

    /* Performs one step of specified linear feedback
     * shift register.
     * Step returns appropriate bit from shift register
     * that is to be used further.
     */

    public bool step()
    {
        // After initialize sets counter to 0, the first bit comes from index 1, then 2, 3, 0 and
        // so on.
        counter = (short)((counter + 1) % 4);
        switch (lfsr17.step())
        {
            case 0:
                // A 0 from the selector uses up one selector step and one counter advance, then
                // recurses; initialize rejects an all-zero selector seed, which would make every
                // step select 0.
                return this.step();
            case 1:
                return lfsr257[counter].step();
            case 2:
                return lfsr247[counter].step();
            case 3:
                return lfsr251[counter].step();
            case 4:
                return lfsr241[counter].step();
            default:
                return this.step();
        }
      
    }

    /* Init function !
     */

    public bool initialize(byte[] key)
    {
        // Bytes are unpacked least significant bit first, so a 32-byte key gives the required 256
        // bits; any other length returns false.
        return initialize(MathOperations.array_to_bin(key));
    }

    public bool initialize(bool[] key)
    {
        Int16[] lfsr257c1 = null;
        Int16[] lfsr257c2 = null;
        Int16[] lfsr257c3 = null;
        Int16[] lfsr257c4 = null;
        Int16[] lfsr247c1 = null;
        Int16[] lfsr247c2 = null;
        Int16[] lfsr247c3 = null;
        Int16[] lfsr247c4 = null;
        Int16[] lfsr251c1 = null;
        Int16[] lfsr251c2 = null;
        Int16[] lfsr251c3 = null;
        Int16[] lfsr251c4 = null;
        Int16[] lfsr241c1 = null;
        Int16[] lfsr241c2 = null;
        Int16[] lfsr241c3 = null;
        Int16[] lfsr241c4 = null;
        Int16[] lfsr17c1 = null;
        Int16[] lfsr17c2 = null;

        /* Check key !
         */

        if (key.GetLength(0) != 256)
            return false;

        /* Set up LFSR structures */
        lfsr257 = new LFSR[4];
        // Each group's registers are rebuilt on every call, dropping any earlier state.
        for (int i = 0; i < 4; i++)
        {
            lfsr257[i] = new LFSR();
        }

        lfsr247 = new LFSR[4];
        for (int i = 0; i < 4; i++)
        {
            lfsr247[i] = new LFSR();
        }

        lfsr251 = new LFSR[4];
        for (int i = 0; i < 4; i++)
        {
            lfsr251[i] = new LFSR();
        }

        lfsr241 = new LFSR[4];
        for (int i = 0; i < 4; i++)
        {
            lfsr241[i] = new LFSR();
        }

        lfsr257c1 = new Int16[10];  
        // Each table lists tap offsets for LFSR.calculate, where offset c reads memory[(position +
        // c - 1) % length]. For this one at position p the new bit is the XOR of cells
        // (p+256)%257, (p+137)%257 and (p+7)%257 down to p; the leading entry equal to the length
        // taps the cell being overwritten.
        lfsr257c1[0] = 257;
        lfsr257c1[1] = 138;
        lfsr257c1[2] = 8;
        lfsr257c1[3] = 7;
        lfsr257c1[4] = 6;
        lfsr257c1[5] = 5;
        lfsr257c1[6] = 4;
        lfsr257c1[7] = 3;
        lfsr257c1[8] = 2;
        lfsr257c1[9] = 1;

        lfsr257c2 = new Int16[10];
        lfsr257c2[0] = 257;
        lfsr257c2[1] = 103;
        lfsr257c2[2] = 9;
        lfsr257c2[3] = 7;
        lfsr257c2[4] = 6;
        lfsr257c2[5] = 5;
        lfsr257c2[6] = 4;
        lfsr257c2[7] = 3;
        lfsr257c2[8] = 2;
        lfsr257c2[9] = 1;

        lfsr257c3 = new Int16[10];
        lfsr257c3[0] = 257;
        lfsr257c3[1] = 119;
        lfsr257c3[2] = 9;
        lfsr257c3[3] = 7;
        lfsr257c3[4] = 6;
        lfsr257c3[5] = 5;
        lfsr257c3[6] = 4;
        lfsr257c3[7] = 3;
        lfsr257c3[8] = 2;
        lfsr257c3[9] = 1;

        lfsr257c4 = new Int16[10];
        lfsr257c4[0] = 257;
        lfsr257c4[1] = 17;
        lfsr257c4[2] = 10;
        lfsr257c4[3] = 7;
        lfsr257c4[4] = 6;
        lfsr257c4[5] = 5;
        lfsr257c4[6] = 4;
        lfsr257c4[7] = 3;
        lfsr257c4[8] = 2;
        lfsr257c4[9] = 1;

        lfsr247c1 = new Int16[10];
        lfsr247c1[0] = 247;
        lfsr247c1[1] = 24;
        lfsr247c1[2] = 8;
        lfsr247c1[3] = 7;
        lfsr247c1[4] = 6;
        lfsr247c1[5] = 5;
        lfsr247c1[6] = 4;
        lfsr247c1[7] = 3;
        lfsr247c1[8] = 2;
        lfsr247c1[9] = 1;

        lfsr247c2 = new Int16[10];
        lfsr247c2[0] = 247;
        lfsr247c2[1] = 36;
        lfsr247c2[2] = 8;
        lfsr247c2[3] = 7;
        lfsr247c2[4] = 6;
        lfsr247c2[5] = 5;
        lfsr247c2[6] = 4;
        lfsr247c2[7] = 3;
        lfsr247c2[8] = 2;
        lfsr247c2[9] = 1;

        lfsr247c3 = new Int16[10];
        lfsr247c3[0] = 247;
        lfsr247c3[1] = 98;
        lfsr247c3[2] = 8;
        lfsr247c3[3] = 7;
        lfsr247c3[4] = 6;
        lfsr247c3[5] = 5;
        lfsr247c3[6] = 4;
        lfsr247c3[7] = 3;
        lfsr247c3[8] = 2;
        lfsr247c3[9] = 1;

        lfsr247c4 = new Int16[10];
        lfsr247c4[0] = 247;
        lfsr247c4[1] = 38;
        lfsr247c4[2] = 9;
        lfsr247c4[3] = 7;
        lfsr247c4[4] = 6;
        lfsr247c4[5] = 5;
        lfsr247c4[6] = 4;
        lfsr247c4[7] = 3;
        lfsr247c4[8] = 2;
        lfsr247c4[9] = 1;

        lfsr251c1 = new Int16[10];
        lfsr251c1[0] = 251;
        lfsr251c1[1] = 64;
        lfsr251c1[2] = 8;
        lfsr251c1[3] = 7;
        lfsr251c1[4] = 6;       
        lfsr251c1[5] = 5;
        lfsr251c1[6] = 4;
        lfsr251c1[7] = 3;
        lfsr251c1[8] = 2;
        lfsr251c1[9] = 1;

        lfsr251c2 = new Int16[10];
        lfsr251c2[0] = 251;
        lfsr251c2[1] = 72;
        lfsr251c2[2] = 8;
        lfsr251c2[3] = 7;
        lfsr251c2[4] = 6;
        lfsr251c2[5] = 5;
        lfsr251c2[6] = 4;
        lfsr251c2[7] = 3;
        lfsr251c2[8] = 2;
        lfsr251c2[9] = 1;

        lfsr251c3 = new Int16[10];
        lfsr251c3[0] = 251;
        lfsr251c3[1] = 105;
        lfsr251c3[2] = 8;
        lfsr251c3[3] = 7;
        lfsr251c3[4] = 6;
        lfsr251c3[5] = 5;
        lfsr251c3[6] = 4;
        lfsr251c3[7] = 3;
        lfsr251c3[8] = 2;
        lfsr251c3[9] = 1;

        lfsr251c4 = new Int16[10];
        lfsr251c4[0] = 251;
        lfsr251c4[1] = 143;
        lfsr251c4[2] = 9;
        lfsr251c4[3] = 7;
        lfsr251c4[4] = 6;
        lfsr251c4[5] = 5;
        lfsr251c4[6] = 4;
        lfsr251c4[7] = 3;
        lfsr251c4[8] = 2;
        lfsr251c4[9] = 1;

        lfsr241c1 = new Int16[10];
        lfsr241c1[0] = 241;
        lfsr241c1[1] = 14;
        lfsr241c1[2] = 8;
        lfsr241c1[3] = 7;
        lfsr241c1[4] = 6;
        lfsr241c1[5] = 5;
        lfsr241c1[6] = 4;
        lfsr241c1[7] = 3;
        lfsr241c1[8] = 2;
        lfsr241c1[9] = 1;

        lfsr241c2 = new Int16[10];
        lfsr241c2[0] = 241;
        lfsr241c2[1] = 60;
        lfsr241c2[2] = 8;
        lfsr241c2[3] = 7;
        lfsr241c2[4] = 6;
        lfsr241c2[5] = 5;
        lfsr241c2[6] = 4;
        lfsr241c2[7] = 3;
        lfsr241c2[8] = 2;
        lfsr241c2[9] = 1;

        lfsr241c3 = new Int16[10];
        lfsr241c3[0] = 241;
        lfsr241c3[1] = 224;
        lfsr241c3[2] = 8;
        lfsr241c3[3] = 7;
        lfsr241c3[4] = 6;
        lfsr241c3[5] = 5;
        lfsr241c3[6] = 4;
        lfsr241c3[7] = 3;
        lfsr241c3[8] = 2;
        lfsr241c3[9] = 1;

        lfsr241c4 = new Int16[10];
        lfsr241c4[0] = 241;
        lfsr241c4[1] = 54;
        lfsr241c4[2] = 9;
        lfsr241c4[3] = 7;
        lfsr241c4[4] = 6;
        lfsr241c4[5] = 5;
        lfsr241c4[6] = 4;
        lfsr241c4[7] = 3;
        lfsr241c4[8] = 2;
        lfsr241c4[9] = 1;

        /* Set up LFSR state
         */

        lfsr17c1 = new Int16[3];
        // Passed to the selector as its grades, that is, tap offsets 17, 2 and 1.
        lfsr17c1[0] = 17;
        lfsr17c1[1] = 2;
        lfsr17c1[2] = 1;

        lfsr17c2 = new Int16[3];
        // Passed as the selector's multipliers, so from position p the new value is
        // (2*m[(p+16)%17] + 3*m[(p+1)%17] + 2*m[p]) mod 5.
        lfsr17c2[0] = 2;
        lfsr17c2[1] = 3;
        lfsr17c2[2] = 2;

        // Every register is seeded with the same key bits: a 257-cell register takes all 256 bits
        // and its last cell stays false, while the shorter ones take only the first 247, 251 or
        // 241 bits.
        lfsr257[0].initialize(257, lfsr257c1, key);
        lfsr257[1].initialize(257, lfsr257c2, key);
        lfsr257[2].initialize(257, lfsr257c3, key);
        lfsr257[3].initialize(257, lfsr257c4, key);

        lfsr247[0].initialize(247, lfsr247c1, key);
        lfsr247[1].initialize(247, lfsr247c2, key);
        lfsr247[2].initialize(247, lfsr247c3, key);
        lfsr247[3].initialize(247, lfsr247c4, key);

        lfsr251[0].initialize(251, lfsr251c1, key);
        lfsr251[1].initialize(251, lfsr251c2, key);
        lfsr251[2].initialize(251, lfsr251c3, key);
        lfsr251[3].initialize(251, lfsr251c4, key);

        lfsr241[0].initialize(241, lfsr241c1, key);
        lfsr241[1].initialize(241, lfsr241c2, key);
        lfsr241[2].initialize(241, lfsr241c3, key);
        lfsr241[3].initialize(241, lfsr241c4, key);


        // The 256 bits repack into 32 bytes, the same bytes the byte[] overload received.
        byte[] keybytes = MathOperations.bin_to_array(key);

        ushort[] firststates = new ushort[keybytes.GetLength(0)];

        for (int i = 0; i < keybytes.GetLength(0); i++)
        {
            // Reduces each byte to a selector cell value 0..4; for example a byte of 13 becomes 3.
            // Only the first 17 of the 32 values are copied by LFSR_INT.initialize.
            firststates[i] = (ushort)(keybytes[i] % 5);
        }

        // With all 17 cells zero every weighted sum is zero, so step would recurse without end. On
        // this false return the binary registers are already rebuilt but the selector is not
        // reseeded.
        if (firststates.Take(17).All(r => r == 0))
            return false;

        lfsr17.initialize(17, lfsr17c2, lfsr17c1, firststates);
        // Restarting the counter makes the bit sequence depend only on the key, not on earlier use
        // of this object.
        counter = 0;

        return true;
    }


    
}
