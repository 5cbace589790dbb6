/*
 * Implements a shift register whose cells hold values mod 5 instead of bits. Each step writes a
 * weighted sum of tapped cells, reduced mod 5, into the cell just before the current position and
 * returns it. The buffer is circular and its start moves back one cell per step, so nothing is
 * shifted. initialize must run before step or GetMemory, since memory starts null.
 */
using System;
using System.Collections.Generic;

class LFSR_INT
{
    private ushort[] memory = null; //Table with bits. This is shift register itself
    private int position = 0; //Specifies current position in shift register
    private int length = 0; //How many registers...
    private Int16[] coefficients = null; //Table determining ways of adding...
    /// <summary>
    /// Tap offsets paired index by index with coefficients; offset g reads cell (position + g - 1)
    /// mod length, so an offset equal to length reads the cell about to be overwritten.
    /// </summary>
    private Int16[] grades = null;

    private ushort calculate()
    {
        ushort result = 0;

        for (int i = 0; i < coefficients.GetLength(0); i++)
        {
            result += (ushort)(coefficients[i] * memory[(position + grades[i] - 1) % length]);
        }

        // Only the final sum is reduced, so each computed value is 0..4; seed values from
        // firststates are not reduced here.
        result %= 5;

        return result;
    }

    public LFSR_INT()
    {
        
    }

    /* Initialize linear-feedback shift register
     * by transfering parameters
     */

    public void initialize(int length, Int16[] coefficients, Int16[] grades, ushort[] firststates)
    {
        int copylength;

        memory = new ushort[length];

        // A shorter seed leaves the remaining cells 0; a longer one is cut to length.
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

        this.grades = new Int16[grades.GetLength(0)];
        grades.CopyTo(this.grades, 0);

        this.length = length;
        this.position = 0;
    }

    /* Performs step certain number of times and stores
     * result in given array
     */

    public ushort[] step(int length)
    {
        ushort[] result = new ushort[length];

        for (int i = 0; i < length; i++)
        {
            result[i] = this.step();
        }

        return result;
    }

    public ushort step()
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

    public ushort[] GetMemory()
    {
        ushort[] results = new ushort[length];

        for (int i = 0; i < length; i++)
        {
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
