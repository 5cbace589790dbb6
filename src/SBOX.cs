/// <summary>
/// Holds a 256-entry byte table and its inverse, and uses them either to substitute bytes or to
/// move bits to new positions. Both construction paths fill the inverse by setting
/// inverted[table[i]] = i, which is a true inverse only when the table is a permutation of 0..255.
/// </summary>
class SBox
{
    private byte[] sbox = null;
    private byte[] inverted_sbox;

    public SBox(byte[] sbox)
    {
        inverted_sbox = new byte[256];

        // The caller's array is kept by reference, so later changes to it alter sbox but not
        // inverted_sbox; Construct copies instead.
        this.sbox = sbox;
        

        for (short i = 0; i < 256; i++)
        {
            inverted_sbox[sbox[i]] = (byte)(i);
        }
    }

    public SBox()
    {
        this.sbox = new byte[256];
        inverted_sbox = new byte[256];
    }

    public void Construct(byte[] table)
    {
        for (int i = 0; i < 256; i++)
        {
            this.sbox[i] = table[i];
        }

        for (short i = 0; i < 256; i++)
        {
            inverted_sbox[sbox[i]] = (byte)(i);
        }
    }

    /* Substitute tab of N bytes using direct SBOX tabularly 
        */

    public byte[] Substitute(byte[] input, short size)
    {
        byte[] results = new byte[size];

        for (short i = 0; i < size; i++)
        {
            results[i] = sbox[input[i]];
        }

        return results;
    }

    /* Substitute tab of N bytes using inverted SBOX tabularly 
    */

    public byte[] SubstituteInv(byte[] input, short size)
    {
        byte[] results = new byte[size];

        for (short i = 0; i < size; i++)
        {
            results[i] = inverted_sbox[input[i]];
        }

        return results;
    }

    /* Permutation with direct SBOX.
     */

    public bool[] Permute(bool[] input, short size)
    {
        bool[] results = new bool[size];

        for (short i = 0; i < size; i++)
        {
             // Bit i moves to position sbox[i]; size must not exceed 256 or the input length, and
             // each sbox[i] read here must be below size.
             results[sbox[i]] = input[i];
        }

        return results;
    }

    /* Permutation with inverted SBOX.
     */

    public bool[] PermuteInv(bool[] input, short size)
    {
        bool[] results = new bool[size];

        for (short i = 0; i < size; i++)
        {
            results[inverted_sbox[i]] = input[i];
        }

        return results;
    }

    public void ShowSBox()
    {
    }

    public void ShowInvertedSBox()
    {
    }
}
