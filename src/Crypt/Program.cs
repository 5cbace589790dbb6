/*
 * Runs a console menu that lets the user encrypt or decrypt typed characters one key at a time
 * inside a box-drawn frame, or read instructions. Main loops over menu(), which returns 1 to 4,
 * and passes control to Encrypt, Decrypt or Instruction, or exits. Each accepted character is
 * rotated, looked up by its position in the data table, written as 6 bits, has each 3-bit half
 * reversed and is read back as a table position. Decrypt runs the same steps in the other order.
 * Both the rotation and the half reversal undo themselves when applied twice, so the reversed
 * order restores the original character. All screens share fixed coordinates: frame columns 15 to
 * 55, input on row 12 and output on row 16.
 */
using System;

namespace Crypt
{
    class Program
    {


        //Method for creating the border
        private static void box()
        {
            { 
                // The frame coordinates go up to column 55 and row 20, so they need a window of at
                // least this size.
                // Only Windows can size the console; elsewhere the terminal keeps its own size.
                if (OperatingSystem.IsWindows())
                {
                    Console.SetWindowSize(75,30);
                    Console.SetBufferSize(75,30);
                }

                //Sets the Horizontal Bar
                for (int a = 15; a < 55; a++)
                {
                    // Top edge on row 5 and bottom edge on row 20 span columns 15 to 54; column 55
                    // is left for the corner characters drawn below.
                    Console.SetCursorPosition(a,5);
                    Console.WriteLine("═");
                    Console.SetCursorPosition(a,20);
                    Console.WriteLine("═");
                }

                //Sets the Vertical Bars
                for (int b = 6; b < 20; b++)
                {
                    // Side edges fill rows 6 to 19 only, leaving rows 5 and 20 for the corners.
                    Console.SetCursorPosition(15,b);
                    Console.WriteLine("║");
                    Console.SetCursorPosition(55,b);
                    Console.WriteLine("║");
                }

                //Sets the Corners
                Console.SetCursorPosition(15,5);
                Console.WriteLine("╔");
                Console.SetCursorPosition(55,5);
                Console.WriteLine("╗");
                Console.SetCursorPosition(15,20);
                Console.WriteLine("╚");
                Console.SetCursorPosition(55,20);
                Console.WriteLine("╝");

                //Sets the Horizontal bar inside the box
                for (int c = 16; c < 55; c++)
                {
                    // The divider on row 9 separates the title on row 7 from the body.
                    Console.SetCursorPosition(c,9);
                    Console.WriteLine("═");
                }

                // The junctions replace the side bars that the vertical loop drew on row 9, so
                // they must be drawn after that loop.
                Console.SetCursorPosition(15,9);
                Console.WriteLine("╠");
                Console.SetCursorPosition(55,9);
                Console.WriteLine("╣");
            }
        }


        //Method for menu
        private static int menu()
        {
            box();

            Console.CursorVisible = false;

            Console.SetCursorPosition(24,7);
            Console.WriteLine("Welcome to Biont Cipher");
            
            // Encryption starts in cyan to match the initial indicator of 1.
            Console.ForegroundColor = ConsoleColor.Cyan;
            Console.SetCursorPosition(30,11);Console.Write("Encryption");
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.SetCursorPosition(30,13);Console.Write("Decryption");
            Console.SetCursorPosition(29,15);Console.Write("Instructions");
            Console.SetCursorPosition(33,17);Console.Write("Exit");

            string key = "";

            int indicator = 1;

            // Compares the ConsoleKey name as text, so any key other than Enter, UpArrow or
            // DownArrow just redraws the current highlight.
            while(key.Equals("Enter") == false)
            {
                // ReadKey echoes the pressed key at the cursor, so it is read at the top-left
                // corner, away from the frame, and blanked right after.
                Console.SetCursorPosition(0,0);
                key = Console.ReadKey().Key.ToString();
                Console.SetCursorPosition(0,0);
                Console.WriteLine(" ");

                // All four items are repainted gray before the selected one is drawn in cyan, so
                // the old highlight clears whichever way the selection moved.
                Console.ForegroundColor = ConsoleColor.Gray;
                Console.SetCursorPosition(30,11);Console.Write("Encryption");
                Console.SetCursorPosition(30,13);Console.Write("Decryption");
                Console.SetCursorPosition(29,15);Console.Write("Instructions");
                Console.SetCursorPosition(33,17);Console.Write("Exit");

                Console.SetCursorPosition(33,17);

                // The selection wraps within 1 to 4: Down from 4 gives 5 and then 1, and Up from 1
                // gives 0 and then 4. Each wrap check follows its own step, so one key applies at
                // most one wrap.
                if(key.Equals("DownArrow")){indicator++;}
                if(indicator == 5){indicator=1;}
                if(key.Equals("UpArrow")){indicator--;}
                if(indicator == 0){indicator=4;} //number of menu

                switch(indicator)
                {
                    case 1:
                        Console.ForegroundColor = ConsoleColor.Cyan;
                        Console.SetCursorPosition(30,11);Console.Write("Encryption");
                    break;
                    case 2:
                        Console.ForegroundColor = ConsoleColor.Cyan;
                        Console.SetCursorPosition(30,13);Console.Write("Decryption");
                    break;
                    case 3:
                        Console.ForegroundColor = ConsoleColor.Cyan;
                        Console.SetCursorPosition(29,15);Console.Write("Instructions");
                    break;
                    case 4:
                        Console.ForegroundColor = ConsoleColor.Cyan;
                        Console.SetCursorPosition(33,17);Console.Write("Exit");
                    break;
                }
                
            }

            // Restores gray so the next screen is not drawn in the highlight color.
            Console.ForegroundColor = ConsoleColor.Gray;

            // The value matches the cases in Main: 1 Encryption, 2 Decryption, 3 Instructions, 4
            // Exit.
            return indicator;
        }


        //Method for creating the border input
        private static void inputbox()
        {
            //Sets the Horizontal bar inside the box
            for (int a = 16; a < 55;a++)
            {
                // Dividers on rows 11, 13, 15 and 17 split the body into single-row bands: prompt
                // on 10, input on 12, result label on 14, output on 16, and hints on 18 and 19.
                for(int b = 11; b < 19;b+=2)
                {
                    Console.SetCursorPosition(a,b);
                    Console.WriteLine("═");
                }
            }

            for(int c = 11;c < 19; c+=2)
            {
                // These junctions overwrite the side bars drawn by box(), so this method has to
                // run after box().
                Console.SetCursorPosition(15,c);
                Console.WriteLine("╠");
                Console.SetCursorPosition(55,c);
                Console.WriteLine("╣");
            }
        }


        //Method for Designing Biont Cipher Encryption
        private static void EnDesign()
        {
            // box() comes first so that inputbox() can replace its side bars with junctions.
            box();

            inputbox();
            

            Console.SetCursorPosition(24,7);
            Console.WriteLine("Biont Cipher: Encryption");

            Console.SetCursorPosition(17,10);
            // The 35 matches the input columns 18 to 52 that Encrypt accepts before it stops at
            // column 53.
            Console.Write("Enter Word: (limited in 35 Character)");

            Console.SetCursorPosition(17,14);
            Console.Write("Word Encrypted:");

            Console.SetCursorPosition(17,18);
            Console.Write("Use Dash (-) for Backspace");

            Console.SetCursorPosition(17,19);
            Console.Write("Use Period (.) to Exit");
        }


        //Method for Designing Biont Cipher Decryption
        private static void DeDesign()
        {
            // Uses the same layout as EnDesign, so Decrypt reads and writes the same rows and
            // columns.
            box();

            inputbox();

            Console.SetCursorPosition(24,7);
            Console.WriteLine("Biont Cipher: Decryption");

            Console.SetCursorPosition(17,10);
            Console.Write("Enter Encrypted Word:");

            Console.SetCursorPosition(17,14);
            Console.Write("Word Decrypted:");

            Console.SetCursorPosition(17,18);
            Console.Write("Use Dash (-) for Backspace");

            Console.SetCursorPosition(17,19);
            Console.Write("Use Period (.) to Exit");
        }


        //Method for declaring the characters
        private static String data(int position)
        {
            // Position 0 is the empty string, a-z are 1 to 26, A-Z are 27 to 52 and 0-9 are 53 to
            // 62, which is 63 entries. Any position outside 0 to 62 throws
            // IndexOutOfRangeException.
            String[] data_store = new String[]
            {
                "", 

                "a","b","c","d","e","f","g","h","i","j","k","l","m","n","o","p","q","r","s","t","u","v","w","x","y","z",
                "A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z",
                "0","1","2","3","4","5","6","7","8","9",
            };

            return data_store[position];
        }


        //Method for Rotating the characters
        private static String Rotation(String input)
        {
            //***rotation variables***//
            int access = 0;
            // access stays 0 when input is not a single letter or digit, such as a space, and the
            // method then returns the character with code 0.
            int remainder = 0;

            //***alphabet rotation 13*** 
            for(int i = 'a';i<'z' + 1;i++)
            {
                if(((char)i).ToString().Equals(input))
                {
                    // Example: 'x' is 120; plus 13 gives 133, which is past 'z' (122). The
                    // remainder is 133 - 123 = 10, so the result is 'a' + 10 = 'k'. Applying it
                    // twice gives back the original letter.
                    access = i + 13;
                    if(access > 'z')
                    {
                            remainder = access - ('z' + 1);
                            access = 'a' + remainder;
                    }
                }
            }

            //*** Upper Case Rotation 13 ***
            for (int i = 'A';i<'Z' + 1;i++)
            {
                if(((char)i).ToString().Equals(input))
                {
                    access = i + 13;
                    if(access > 'Z')
                    {
                            remainder = access - ('Z'+1);
                            access = 'A' + remainder;
                    }
                }
            }

            //*** Number Rotation random Key chose 5
            for (int i = '0';i<'9'+1;i++)
            {
                if(((char)i).ToString().Equals(input))
                {
                    
                    // Digits shift by 5 modulo 10: '7' gives 60, which is past '9' (57), leaving
                    // remainder 2 and result '2'. Two shifts add 10 and restore the digit, which
                    // Decrypt relies on.
                    access = i + 5;
                    if(access > '9')
                    {
                        remainder = access - ('9'+1);
                        access = '0' + remainder;
                    }
                }
            }
   
            
            return ((char)access).ToString();
        }



        //Method for bringing data's index
        private static int Index(String input)
        {
            int index = 0;

            // Scans positions 1 to 62 and keeps the last match. The entries are distinct, so at
            // most one matches, and input that is not in the table gives 0.
            for(int i = 1; i<63; i++) //Length of data
            {
                if(data(i).Equals(input))
                    index = i;  
            }

            return index;
        }



        //Method for converting character to 6 bits binary
        private static String BinaryConversion(String input)
        {
            int indexcode = Index(input);
            String conversion = "";
            
            // Prepends remainders while the value exceeds 1, then prepends the final 0 or 1.
            // Example: 14 yields remainders 0, 1, 1 and then a final 1, giving 1110.
            while(indexcode > 1)
            {
                conversion = (indexcode%2).ToString() + conversion;

                indexcode = indexcode/2;
            }

            conversion = indexcode.ToString() + conversion;

            // Pads to exactly 6 digits, because BinaryHalf and DecimalConversion index by
            // position. The largest position, 62, is 111110 and needs no padding.
            for(int i = conversion.Length; i < 6; i++)
            {
                conversion = "0" + conversion;
            }

            return conversion;
        }



        //Method for altering binary others reverse others not
        private static String BinaryHalf (String input)
        {
            String leftString = "";
            String rightString ="";
            String result = "";


            // Needs at least 6 characters, or the indexing throws.
            for(int index = 0; index < 3;index++)
            {
                leftString = leftString + input[index];
            }

            

            for(int index = 3; index < 6;index++)
            {
                rightString =rightString + input[index];
            }

            // Reversing each half undoes itself when applied twice. Example: 001110 becomes 100 +
            // 011 = 100011. Because 111111 (63) maps only to itself, inputs 0 to 62 give results
            // within 0 to 62, which stay inside the data table.
            result =  BinaryReverse(leftString) + BinaryReverse(rightString);

            return result;
        }


        //Method for Reversing 
        private static String BinaryReverse(String input)
        {
            String output = "";

            // Walks from the last character to the first and appends each one.
            for(int i = input.Length - 1; i >= 0;i--)
            {
                char temp = input[i];
                 output += temp.ToString();

            }

      
            return output;
        }
  


        //Method for converting binary to Decimal
        private static String DecimalConversion(String input)
        {
            int increment = 0;

            int[] pointskey = new int[]{32,16,8,4,2,1};

            for (int i = 0; i <pointskey.Length; i++)
            {
                // Convert.ToInt16 on a char yields its character code, so subtracting 48 ('0')
                // gives the digit 0 or 1.
                int value = Convert.ToInt16(input[i])-48;

                // Weights 32 down to 1 read the digits most significant first: 100011 is 32 + 2 +
                // 1 = 35.
                increment += pointskey[i] * value;

            }

            return increment.ToString();
        }




        //Method for Encryption
        private static void Encrypt()
        {
            EnDesign();

            Console.CursorVisible = true;

            String key = "";
            // input is the screen column of the next character on both row 12 and row 16. It
            // starts at 18, and 53 means the field is full, which gives 35 slots.
            int input = 18;
            int accepted = 0;

            // A period is not in the data table, so it is never encrypted; it is blanked below and
            // then ends the loop.
            while(key.Equals(".") == false)
            {
                
                Console.SetCursorPosition(input,12);
                key = Console.ReadKey().KeyChar.ToString();  
                // Overwrites the echoed key with a degree sign, so the typed text is not shown on
                // the input row.
                Console.SetCursorPosition(input,12);Console.WriteLine("°"); //Cursor Access

                
                // accepted is reset on every pass, so it stays 1 only when the break after an
                // encryption ends the loop.
                for(int i = 0; i<63;i++)
                {
                    accepted = 0;

                    // A space matches on the first pass. It rotates to the code-0 character, gets
                    // position 0 and encrypts to data(0), the empty string, so nothing visible is
                    // written but the column still advances.
                    if(key.Equals(data(i)) || key.Equals(" ")) //"limited is 53. If one character is 53 slot is full"
                    {
                        if(input != 53)
                        {
                            //***Encryption Step***//
                            key = Rotation(key); 
                            // Example: 'a' rotates to 'n', which is position 14, binary 001110,
                            // reversed halves 100011, decimal 35, and is shown as data(35), 'I'.
                            key = BinaryConversion(key); 
                            key = BinaryHalf(key);
                            key = DecimalConversion(key);
                     
                            Console.SetCursorPosition(input,16);
                            Console.WriteLine(data(Convert.ToInt16(key)));
                            //***Encryption Step***//
                            input++;
                            accepted = 1; 
                            // key now holds the decimal text. Without this break a one-digit
                            // result such as "5" could match the table entry "5" on a later pass
                            // and be encrypted again.
                            break;
                        }
                        else //Error Prevention in 35 slot
                        {
                            // When the field is full the key is not encrypted. This clears column
                            // 54 of the input row, and the blanking below erases the echo at
                            // column 53.
                            Console.SetCursorPosition(54,12);Console.WriteLine(" ");     
                        }
                    }
                    // Dash clears the current and previous columns on the input and output rows
                    // and steps back one column. At column 18 nothing is erased and the dash is
                    // only blanked.
                    if(key.Equals("-") && input != 18)
                    {
                        Console.SetCursorPosition(input,12);Console.WriteLine(" ");
                        Console.SetCursorPosition(input,16);Console.WriteLine(" ");
                        Console.SetCursorPosition(input-1,12);Console.WriteLine(" ");
                        Console.SetCursorPosition(input-1,16);Console.WriteLine(" ");
                        input--;
                        break;
                    } 
                }

                // Any key that was not encrypted, such as a period, a dash or a character outside
                // the table, has its echo and output at the current column cleared.
                if(accepted == 0)
                {
                    Console.SetCursorPosition(input,12);Console.WriteLine(" ");
                    Console.SetCursorPosition(input,16);Console.WriteLine(" ");
                }

                // Hides the cursor while the field is full.
                if(input == 53)
                    Console.CursorVisible = false;
                else
                    Console.CursorVisible = true;
            }
        }

    

        //Method for Decryption
        private static void Decrypt()
        {
            DeDesign();

            Console.CursorVisible = true;

            String key = "";
            int input = 18;
            int accepted = 0;


            while(key.Equals(".") == false)
            {
                
                Console.SetCursorPosition(input,12); 
                // No mask is written here, so the typed encrypted text stays visible on row 12.
                key = Console.ReadKey().KeyChar.ToString();

                for(int i = 0; i <63;i++)
                {
                    accepted = 0;
                    
                    if(key.Equals(data(i)) || key.Equals(" ")) //"limited is 53. If one character is 53 slot is full"
                    {
                        if(input != 53)
                        {
                            //**Decryption Step**//
                            key = BinaryConversion(key); 
                            key = BinaryHalf(key);
                            key = DecimalConversion(key);
                            // Rotation comes last because the table lookup yields the rotated
                            // character, and rotating it again gives the plaintext.
                            key = Rotation(data(Convert.ToInt16(key)));
                     
                            Console.SetCursorPosition(input,16);
                            Console.WriteLine(key);
                            //**Decryption Step**//
                            input++;
                            accepted = 1; 
                            // The decrypted character is itself a table entry, so without this
                            // break it could match a later pass and be decrypted again.
                            break;
                        }
                        else //Error Prevention in 35 slot
                        {
                            Console.SetCursorPosition(54,12);Console.WriteLine(" ");     
                        }
                    }
                    if(key.Equals("-") && input != 18)
                    {
                        Console.SetCursorPosition(input,12);Console.WriteLine(" ");
                        Console.SetCursorPosition(input,16);Console.WriteLine(" ");
                        Console.SetCursorPosition(input-1,12);Console.WriteLine(" ");
                        Console.SetCursorPosition(input-1,16);Console.WriteLine(" ");
                        input--;
                        break;
                    } 
                }

                if(accepted == 0)
                {
                    Console.SetCursorPosition(input,12);Console.WriteLine(" ");
                    Console.SetCursorPosition(input,16);Console.WriteLine(" ");
                }

                
                
                if(input == 53)
                    Console.CursorVisible = false;
                else
                    Console.CursorVisible = true;
            }
        }


        //Method for Instructions
        private static void Instruction()
        {
            box();

            Console.SetCursorPosition(24,7);
            Console.WriteLine("Biont Cipher: Instruction");

            Console.SetCursorPosition(19,10);
            Console.WriteLine("For Encryption:");
            Console.SetCursorPosition(23,11);
            Console.WriteLine("When you enter a text it will");
            Console.SetCursorPosition(23,12);
            Console.WriteLine("transform in another text.");
            Console.SetCursorPosition(23,13);
            Console.WriteLine("The purpose of this is for ");
            Console.SetCursorPosition(23,14);
            Console.WriteLine("security or to hide the");
            Console.SetCursorPosition(23,15);
            Console.WriteLine("true text or message.");

            Console.SetCursorPosition(22,18);Console.WriteLine("Press any key to continue");

            // Waits for a key at the corner and then blanks the echo. The second page is drawn
            // over the same rows without clearing, and each new line is at least as long as the
            // one it covers, so no old text remains.
            Console.SetCursorPosition(0,0);Console.ReadKey();
            Console.SetCursorPosition(0,0);Console.WriteLine(" ");


            
            Console.SetCursorPosition(19,10);
            Console.WriteLine("For Decryption:");
            Console.SetCursorPosition(23,11);
            Console.WriteLine("When you enter a text which is");
            Console.SetCursorPosition(23,12);
            Console.WriteLine("hidden or encrypted, it will");
            Console.SetCursorPosition(23,13);
            Console.WriteLine("transform it to normal text.");
            Console.SetCursorPosition(23,14);
            Console.WriteLine("The purpose is to read the");
            Console.SetCursorPosition(23,15);
            Console.WriteLine("encrypted text or message.");

            Console.SetCursorPosition(22,18);Console.WriteLine("Press any key to Exit ...");

            // After this key the method returns, and Main clears the screen and shows the menu
            // again.
            Console.SetCursorPosition(0,0);Console.ReadKey();
            Console.SetCursorPosition(0,0);Console.WriteLine(" ");
        }



        static void Main(string[] args)
        {

          
          
            while(true) 
            {
                // Clearing before each menu is needed because every screen draws at fixed
                // positions without erasing what is already there.
                Console.Clear();

                switch(menu())
                {
                    
                    case 1:
                        Console.Clear();
                        Encrypt();
                    break;
                    case 2:
                        Console.Clear();
                        Decrypt();
                    break;
                    case 3:
                        Console.Clear();
                        Instruction();
                    break;
                    case 4:
                        // Environment.Exit ends the process, so the break after it is not reached.
                        Environment.Exit(0);                      
                    break;
                }
            }
        }
    }
}
