using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Bit shift register held as a circular buffer. Position is the newest cell, and each step moves
/// it back by one and writes the feedback bit there.
/// </summary>
class LFSR
{
    private bool[] memory = null; //Table with bits. This is shift register itself
    private int position = 0; //Specifies current position in shift register
    private int length = 0; //How many registers...
    private Int16[] coefficients = null; //Table determining ways of adding...

    private bool calculate()
    {
        bool result = false;

        for (int i = 0; i < coefficients.GetLength(0); i++)
        {
            // Tap c counts from the newest cell, starting at 1. A tap of 1 reads the newest cell,
            // and a tap equal to length reads cell (position-1) mod length, the oldest cell, which
            // is overwritten next. Taps must be at least 1, since tap 0 at position 0 gives index
            // -1.
            result ^= memory[(position + coefficients[i] - 1) % length];
        }

        return result;
    }

    public LFSR()
    {
    }

    /* Initialize linear-feedback shift register
     * by transfering parameters
     */

    public void initialize(int length, Int16[] coefficients, bool[] firststates)
    {
        int copylength;

        memory = new bool[length];

        // A shorter seed leaves the remaining cells false. A longer seed is cut to length.
        if (firststates.GetLength(0) < length)
        {
            copylength = firststates.GetLength(0);
        }
        else
        {
            copylength = length;
        }

        Array.Copy(firststates, memory, copylength);
        this.coefficients = new Int16[coefficients.GetLength(0)];
        coefficients.CopyTo(this.coefficients, 0);
        this.length = length;
        this.position = 0;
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
        if (position == 0)
        {
            memory[length - 1] = calculate();
            position = length - 1;
        }
        else
        {
            memory[position - 1] = calculate();
            position = position - 1;
        }

        return memory[position];
    }

    public bool[] GetMemory()
    {
        bool[] results = new bool[length];

        for (int i = 0; i < length; i++)
        {
            // Cells come out newest first.
            results[i] = memory[(position + i) % length];
        }

        return results;
    }

    public int GetLength()
    {
        return length;
    }
    public Int16[] GetCoefficients()
    {
        return coefficients;
    }
}
