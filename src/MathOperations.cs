using System;

class MathOperations
{
    public MathOperations()
    {
    }

    /* Function that converts char to array of bools
     */

    public static bool[] to_bin(char num)
    {
        // Only the low 8 bits of the char are used, least significant bit first. For example, 'A'
        // (65) gives true, false, false, false, false, false, true, false.
        bool[] result = new bool[8];

        for (short i = 0; i < 8; i++)
        {
            if ((num % 2) == 1)
            {
                num = (char)((num - 1) / 2);
                result[i] = true;
            }
            else
            {
                num = (char)((num) / 2);
                result[i] = false;
            }
        }

        return result;
    }

    /* Function that converts tab of bytes
     * into tab of bits
     */

    public static bool[] array_to_bin(byte[] num)
    {
        // Byte i becomes bits 8i..8i+7, least significant bit first. This is the inverse of
        // bin_to_array for whole bytes.
        bool[] result = new bool[num.GetLength(0) * 8];

        for (int i = 0; i < num.GetLength(0); i++)
        {
            byte temp = num[i];

            for (short j = 0; j < 8; j++)
            {
                if ((temp % 2) == 1)
                {
                    temp = (byte)((temp - 1) / 2);
                    result[j + i * 8] = true;
                }
                else
                {
                    temp = (byte)((temp) / 2);
                    result[j + i * 8] = false;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Packs 8 bits per byte, least significant bit first, into ceil(n/8) bytes. A partial last
    /// byte gets zeros in its upper bits. For example, 10 bits give 2 bytes, and bits 8 and 9
    /// become weights 1 and 2 of byte 1.
    /// </summary>
    public static byte[] bin_to_array(bool[] num)
    {
        const bool TRUE = true;
        /* TRUE must be assigned to variable, because in for
         * the way it was it would not work. Compilator
         * makes first statement in for non existent
         */

        byte[] result = new byte[(int)Math.Ceiling(((float)num.GetLength(0)) / 8)];
        byte temp = 0;

        for (int i = 0; i < num.GetLength(0); i++)
        {
            // At each multiple of 8, the finished previous byte is stored. The last byte is stored
            // after the loop.
            if (((i % 8) == 0) && (i != 0))
            {
                /* Warning ! This might be a problem if num array
                 * will be smaller than or equal to 8. Since it will
                 * never happen we're clear.
                 */

                result[(i / 8) - 1] = temp;
                temp = 0;
            }

            if (num[i] == TRUE)
                temp += (byte)Math.Pow(2, (i % 8));
            
        }

        result[result.GetLength(0) - 1] = temp;

        return result;
    }

    /* Function for filtering array of bytes
     */

    public static byte[] filter_byte(byte[] input, uint size)
    {
        // Copies the first size elements. Size must not exceed the input length.
        byte[] results = new byte[size];
        uint i;

        /* Simple copy of data
         */

        for (i = 0; i < size; i++)
        {
            results[i] = input[i];
        }

        return results;
    }

    /* Same as filter_byte but for
     * array of bits
     */

    public static bool[] filter_bit(bool[] input, uint size)
    {
        bool[] results = new bool[size];
        uint i;

        /* Simple copy of data
         */

        for (i = 0; i < size; i++)
        {
            results[i] = input[i];
        }

        return results;
    }

    /* Shifts elements to left and feeds array with register
     */

    public static byte[] shift_byte(byte[] input, byte[] reg, uint shift)
    {
        // Drops the first shift elements and appends the first shift elements of reg. For example,
        // [a,b,c,d] with reg [x,y] and shift 2 gives [c,d,x,y]. Shift must not exceed the input
        // length, and reg must hold at least shift elements.
        uint i, j;
        byte[] results = new byte[input.GetLength(0)];

        /* Algorithm for shift one position to left
         */

        for (i = 0; i < (input.GetLength(0) - shift); i++)
        {
            results[i] = input[shift + i];
        }

        for (j = (uint)(input.GetLength(0) - shift); j < input.GetLength(0); j++)
        {
            results[j] = reg[j - input.GetLength(0) + shift];
        }

        return results;
    }

    /* Shifts elements to left and feeds array with register
     */

    public static bool[] shift_bit(bool[] input, bool[] reg, uint shift)
    {
        // Same as shift_byte, but for bits.
        uint i, j;
        bool[] results = new bool[input.GetLength(0)];

        /* Algorithm for shift one position to left
         */

        for (i = 0; i < (input.GetLength(0) - shift); i++)
        {
            results[i] = input[shift + i];
        }

        for (j = (uint)(input.GetLength(0) - shift); j < input.GetLength(0); j++)
        {
            results[j] = reg[j - input.GetLength(0) + shift];
        }

        return results;
    }

}
