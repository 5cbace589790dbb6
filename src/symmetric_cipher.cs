/*
 * Encrypts, decrypts or chains a binary stream through a key-derived substitution-permutation
 * cipher on 32-byte blocks. Execute builds SBox objects from the key through CSBOX. It then reads
 * the configured input stream block by block and mixes each block with a feedback register
 * according to operation_mode. Each block goes through ProcessBlock, and the result is written to
 * the output stream while progress is reported to the BackgroundWorker. ProcessBlock uses the last
 * SBox only for its 256-bit permutation and the others for byte substitution over equal slices.
 * current_config and worker must both be set before Execute() runs.
 */
using System;
using System.ComponentModel;

internal class symmetric_cipher
{
	/// <summary>
	/// Holds the streams, key, mode, direction and round count, read by both Execute and
	/// ProcessBlock.
	/// </summary>
	private configuration current_config;
	/// <summary>
	/// Polled for cancellation once per block and given a progress percentage after each block.
	/// </summary>
	private BackgroundWorker worker;
	
	/// <summary>
	/// Returns a new 32-byte array and never writes into the caller's block. Encryption permutes
	/// once before round 0, then substitutes and permutes in every round. Decryption mirrors this:
	/// each round inverse-permutes and then inverse-substitutes, and one extra inverse permutation
	/// after the last round undoes the initial one. With number_of_rounds at zero it returns 32
	/// zero bytes.
	/// </summary>
	private byte[] ProcessBlock(byte[]block,SBox[]sboxes,Int16 sbox_count,bool encrypt)
	{
		byte[]state=null;
		bool[]bits=null;
		byte[]tmp=null;
		bool[]tab=null;
		state=new byte[32];
		bits=new bool[256];
		// Slice length per substituting SBox. With 5 SBoxes, 4 of them substitute 8 bytes each and
		// the fifth is kept for the permutation.
		tmp=new byte[32/(sbox_count-1)];
		if(encrypt)
		{
			for(int r=0;r<current_config.number_of_rounds;r++)
			{
				// The initial permutation runs only in round 0; the decryption branch removes it
				// only in its last round.
				if(r==0)
				{
					for(int k=0;k<32;k++)
					{
						tab=MathOperations.to_bin((char)(block[k]));
						for(int q=0;q<8;q++)
						{
							bits[k*8+q]=tab[q];
						}
					}
					bits=sboxes[sbox_count-1].Permute(bits,256);
					// Repacks the bits so that bits[i*8+q] carries weight 2^q in byte i; bits set
					// at i*8 and i*8+3 give 0x09.
					for(int i=0;i<32;i++)
					{
						state[i]=0x0;
						if(true==bits[i*8]) state[i]+=0x01;
						if(true==bits[i*8+1]) state[i]+=0x02;
						if(true==bits[i*8+2]) state[i]+=0x04;
						if(true==bits[i*8+3]) state[i]+=0x08;
						if(true==bits[i*8+4]) state[i]+=0x10;
						if(true==bits[i*8+5]) state[i]+=0x20;
						if(true==bits[i*8+6]) state[i]+=0x40;
						if(true==bits[i*8+7]) state[i]+=0x80;
					}
					// From here block and state are the same array, so each substitution reads and
					// writes its slice in place.
					block=state;
				}
				for(int i=0;i<sbox_count-1;i++)
				{
					for(Int32 j=0;j<32/(sbox_count-1);j++)
					{
						tmp[j]=block[i*(32/(sbox_count-1))+j];
					}
					// Slice i always goes through SBox i, so decryption must pair the same slices
					// with the same SBoxes.
					tmp=sboxes[i].Substitute(tmp,(Int16)(32/(sbox_count-1)));
					for(Int32 j=0;j<32/(sbox_count-1);j++)
					{
						state[i*(32/(sbox_count-1))+j]=tmp[j];
					}
				}
				for(int k=0;k<32;k++)
				{
					tab=MathOperations.to_bin((char)(state[k]));
					for(int q=0;q<8;q++)
					{
						bits[k*8+q]=tab[q];
					}
				}
				bits=sboxes[sbox_count-1].Permute(bits,256);
				for(int i=0;i<32;i++)
				{
					state[i]=0x0;
					if(true==bits[i*8]) state[i]+=0x01;
					if(true==bits[i*8+1]) state[i]+=0x02;
					if(true==bits[i*8+2]) state[i]+=0x04;
					if(true==bits[i*8+3]) state[i]+=0x08;
					if(true==bits[i*8+4]) state[i]+=0x10;
					if(true==bits[i*8+5]) state[i]+=0x20;
					if(true==bits[i*8+6]) state[i]+=0x40;
					if(true==bits[i*8+7]) state[i]+=0x80;
				}
				block=state;
			}
		}else
		{
			for(int r=0;r<current_config.number_of_rounds;r++)
			{
				for(int k=0;k<32;k++)
				{
					tab=MathOperations.to_bin((char)(block[k]));
					for(int q=0;q<8;q++)
					{
						bits[k*8+q]=tab[q];
					}
				}
				// Decryption undoes each round's steps in reverse order: first the permutation,
				// then the substitution.
				bits=sboxes[sbox_count-1].PermuteInv(bits,256);
				for(int i=0;i<32;i++)
				{
					state[i]=0x0;
					if(true==bits[i*8]) state[i]+=0x01;
					if(true==bits[i*8+1]) state[i]+=0x02;
					if(true==bits[i*8+2]) state[i]+=0x04;
					if(true==bits[i*8+3]) state[i]+=0x08;
					if(true==bits[i*8+4]) state[i]+=0x10;
					if(true==bits[i*8+5]) state[i]+=0x20;
					if(true==bits[i*8+6]) state[i]+=0x40;
					if(true==bits[i*8+7]) state[i]+=0x80;
				}

				for(int i=0;i<sbox_count-1;i++)
				{
					for(Int32 j=0;j<32/(sbox_count-1);j++)
					{
						tmp[j]=state[i*(32/(sbox_count-1))+j];
					}
					tmp=sboxes[i].SubstituteInv(tmp,(Int16)(32/(sbox_count-1)));
					for(Int32 j=0;j<32/(sbox_count-1);j++)
					{
						state[i*(32/(sbox_count-1))+j]=tmp[j];
					}
				}
				// Extra inverse permutation that removes the one applied before round 0 of
				// encryption.
				if(r==current_config.number_of_rounds-1)
				{
					for(int k=0;k<32;k++)
					{
						tab=MathOperations.to_bin((char)(state[k]));
						for(int q=0;q<8;q++)
						{
							bits[k*8+q]=tab[q];
						}
					}
					bits=sboxes[sbox_count-1].PermuteInv(bits,256);
					for(int i=0;i<32;i++)
					{
						state[i]=0x0;
						if(true==bits[i*8]) state[i]+=0x01;
						if(true==bits[i*8+1]) state[i]+=0x02;
						if(true==bits[i*8+2]) state[i]+=0x04;
						if(true==bits[i*8+3]) state[i]+=0x08;
						if(true==bits[i*8+4]) state[i]+=0x10;
						if(true==bits[i*8+5]) state[i]+=0x20;
						if(true==bits[i*8+6]) state[i]+=0x40;
						if(true==bits[i*8+7]) state[i]+=0x80;
					}
				}
				block=state;
			}
		}
		return state;
	}

	/// <summary>
	/// Stores the config and worker, then processes the whole stream synchronously before
	/// returning.
	/// </summary>
	public void Execute(configuration config,BackgroundWorker background_worker)
	{
		current_config=config;
		worker=background_worker;
		Execute();
	}
	
	public void Execute()
	{
		UInt32 size=0;
		bool[]feedback_bits =null;
		byte[]buffer,input_block;
		bool[]block_bits;
		byte[]output=null;
		buffer=null;
		SBox []sbox;
		Int16 number_of_sbox;
		bool[]bin_buff;
		bool[]bit=new bool[1];
		bool[]input_bits=null;
		bool[]output_bits=new bool[8];
		bin_buff=new bool[1];
		block_bits=null;
		Int16 width=0;
		// size is the block width in bits, 256 or 8, so Math.Ceiling(size/8.0) yields 32 or 1
		// bytes per read.
		switch(current_config.operation_mode)
		{
		case 0:
			size=256;
			// Modes 1 and 8 write into buffer by index, so it must exist before the loop.
			buffer=new byte[(int)(Math.Ceiling(size/8.0))];
			break;
		case 1:
			size=256;
			buffer=new byte[(int)(Math.Ceiling(size/8.0))];
			break;
		case 2 :
			size=256;
			break;
		case 3 :
			size=8;
			break;
		case 4 :
			size=8;
			break;
		case 5:
			size=256;
			// Mode 5 writes into output by index instead of replacing it, so it is allocated once
			// here.
			output=new byte[(int)(Math.Ceiling(size/8.0))];
			break;
		case 6:
			size=8;
			break;
		case 7:
			size=8;
			break;
		case 8:
			size=256;
			buffer=new byte[(int)(Math.Ceiling(size/8.0))];
			break;
		}

		// Derives the SBox tables from the key; each of the number_of_sbox rows of 256 bytes is
		// passed to a new SBox through Construct.
		CSBOX cl=new CSBOX((Int16)current_config.key_size,current_config.key);
		number_of_sbox=cl.GetSboxNbr();
		byte [] sbox_row=new byte[256];
		sbox=new SBox[number_of_sbox];
		for(int i=0;i<number_of_sbox;i++)
		{
			for(int j=0;j<256;j++)
			{
				sbox_row[j]=cl.GetSboxs()[i,j];
			}
			sbox[i]=new SBox();
			sbox[i].Construct(sbox_row);
		}
		// Starting register is the bytes 0 to 31. It is the same on every run, so with the same
		// key and input the output repeats.
		byte [] feedback=new byte[32];
		for(int i=0;i<32;i++)
		{
			feedback[i]=(byte)(i);
		}
		feedback_bits=MathOperations.array_to_bin(feedback);
		// Stops at the end of input or on cancellation, checked before each read; cancelled runs
		// keep only the blocks already written.
		while(current_config.input_stream.BaseStream.Position!=current_config.input_stream.BaseStream.Length)
		{
			if(worker.CancellationPending==true)
				break;
			input_block=current_config.input_stream.ReadBytes((int)(Math.Ceiling(size/8.0)));
			width=(Int16)(input_block.GetLength(0));
			// A short last read is zero-padded to a full block, so output length rounds up: a
			// 40-byte input in mode 0 reads 32 then 8 bytes and writes 64.
			if(width<(int)(Math.Ceiling(size/8.0)))
			{
				Array.Resize<byte>(ref input_block,(int)(Math.Ceiling(size/8.0)));
				for(int i=width;i<(int)(Math.Ceiling(size/8.0));i++)
				{
					input_block[i]=0x00;
				}
			}
			switch(current_config.operation_mode)
			{
			// Each block is processed on its own, so equal input blocks give equal output blocks.
			case 0:
				if(current_config.encrypt==true)
				{					
					output=ProcessBlock(input_block,sbox,number_of_sbox,true);
				}
					
				else
				{
					output=ProcessBlock(input_block,sbox,number_of_sbox,false);
				}
				break;

			// Encryption XORs the plaintext with the previous ciphertext before the cipher.
			// Decryption reverses this and keeps the received ciphertext block as the next
			// feedback.
			case 1:
				if(current_config.encrypt==true)
				{
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						buffer[i]=(byte)(feedback[i]^input_block[i]);
					}
					output=ProcessBlock(buffer,sbox,number_of_sbox,true);
					feedback=output;

				}
				else
				{
					output=ProcessBlock(input_block,sbox,number_of_sbox,false);
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(feedback[i]^output[i]);
					}
					feedback=input_block;
				}
				break;

			// Both directions run the forward cipher on the previous ciphertext and XOR the result
			// with the input; they differ only in which block becomes feedback.
			case 2 :
				if(current_config.encrypt==true)
				{
					output=ProcessBlock(feedback,sbox,number_of_sbox,true);
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(output[i]^input_block[i]);
					}
					feedback=output;
				}
				else
				{
					output=ProcessBlock(feedback,sbox,number_of_sbox,true);
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(output[i]^input_block[i]);
					}
					feedback=input_block;
				}
				break;
			// Processes one byte as 8 separate bits. Each bit costs a full 32-byte cipher call and
			// yields one output bit taken from bin_buff[0].
			case 3 :
				input_bits=MathOperations.array_to_bin(input_block);
				for(int i=0;i<8;i++)
				{
					bit[0]=input_bits[i];
					if(current_config.encrypt==true)
					{
						// block_bits persists across blocks and is null only for the stream's very
						// first bit, which uses the starting register directly.
						if(block_bits!=null)
							block_bits=MathOperations.shift_bit(feedback_bits,bin_buff,(uint)(Math.Ceiling(size/8.0)));
						else
							block_bits=feedback_bits;
						buffer=MathOperations.bin_to_array(block_bits);
						buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
						block_bits=MathOperations.array_to_bin(buffer);
						feedback_bits=block_bits;
						bin_buff=MathOperations.filter_bit(block_bits,(uint)(Math.Ceiling(size/8.0)));
						for(int j=0;j<(int)(Math.Ceiling(size/8.0));j++)
						{
							bin_buff[j]=bin_buff[j]^bit[j];
						}
					}
					else
					{
						
						block_bits=feedback_bits;
						buffer=MathOperations.bin_to_array(block_bits);
						buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
						block_bits=MathOperations.array_to_bin(buffer);
						feedback_bits=MathOperations.shift_bit(block_bits,bit,(uint)(Math.Ceiling(size/8.0)));
						bin_buff=MathOperations.filter_bit(block_bits,(uint)(Math.Ceiling(size/8.0)));
						for(int j=0;j<(int)(Math.Ceiling(size/8.0));j++)
						{
							bin_buff[j]=bin_buff[j]^bit[j];
						}
					}
					output_bits[i]=bin_buff[0];					
				}
				output=MathOperations.bin_to_array(output_bits);
				break;
 			case 4 :
				// buffer is null only on the first block, so the starting register is encrypted as
				// is. Later blocks rebuild the register with shift_byte from feedback and the
				// previous output byte.
				if(current_config.encrypt==true)
				{
					if(buffer!=null)
						buffer=MathOperations.shift_byte(feedback,output,(uint)(Math.Ceiling(size/8.0)));
					else
						buffer=feedback;
					feedback=buffer;
					buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
					output=MathOperations.filter_byte(buffer,(uint)(Math.Ceiling(size/8.0)));
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(output[i]^input_block[i]);
					}
				}
				else
				{
					buffer=feedback;
					feedback=MathOperations.shift_byte(buffer,input_block,(uint)(Math.Ceiling(size/8.0)));
					buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
					output=MathOperations.filter_byte(buffer,(uint)(Math.Ceiling(size/8.0)));
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(output[i]^input_block[i]);
					}
				}
				break; 	

			// Identical for both directions: the keystream depends only on the key and the
			// register, never on the input.
			case 5:
				buffer=ProcessBlock(feedback,sbox,number_of_sbox,true);
				feedback=buffer;
				for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
				{
					output[i]=(byte)(buffer[i]^input_block[i]);
				}
				break;
			// Same bitwise flow as mode 3, except that feedback_bits keeps the register as fed to
			// the cipher rather than its encrypted form.
			case 6:
				input_bits=MathOperations.array_to_bin(input_block);
				for(int i=0;i<8;i++)
				{
					bit[0]=input_bits[i];
					if(current_config.encrypt==true)
					{
						if(block_bits!=null)
							block_bits=MathOperations.shift_bit(feedback_bits,bin_buff,(uint)(Math.Ceiling(size/8.0)));
						else
							block_bits=feedback_bits;
						feedback_bits=block_bits;
						buffer=MathOperations.bin_to_array(block_bits);
						buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
						block_bits=MathOperations.array_to_bin(buffer);
						bin_buff=MathOperations.filter_bit(block_bits,(uint)(Math.Ceiling(size/8.0)));
						for(int j=0;j<(int)(Math.Ceiling(size/8.0));j++)
						{
							bin_buff[j]=bin_buff[j]^bit[j];
						}
					}
					else
					{
						
						block_bits=feedback_bits;
						feedback_bits=MathOperations.shift_bit(block_bits,bit,(uint)(Math.Ceiling(size/8.0)));
						buffer=MathOperations.bin_to_array(block_bits);
						buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
						block_bits=MathOperations.array_to_bin(buffer);
						bin_buff=MathOperations.filter_bit(block_bits,(uint)(Math.Ceiling(size/8.0)));
						for(int j=0;j<(int)(Math.Ceiling(size/8.0));j++)
						{
							bin_buff[j]=bin_buff[j]^bit[j];
						}
					}
					output_bits[i]=bin_buff[0];					
				}
				output=MathOperations.bin_to_array(output_bits);
				break;
 			// Same flow as mode 4, except that feedback stores the encrypted register rather than
 			// the one fed into the cipher.
 			case 7 :
				if(current_config.encrypt==true)
				{
					if(buffer!=null)
						buffer=MathOperations.shift_byte(feedback,output,(uint)(Math.Ceiling(size/8.0)));
					else
						buffer=feedback;
					buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
					feedback=buffer;
					output=MathOperations.filter_byte(buffer,(uint)(Math.Ceiling(size/8.0)));
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(output[i]^input_block[i]);
					}
				}
				else
				{
					buffer=feedback;
					buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
					feedback=MathOperations.shift_byte(buffer,input_block,(uint)(Math.Ceiling(size/8.0)));
					output=MathOperations.filter_byte(buffer,(uint)(Math.Ceiling(size/8.0)));
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(output[i]^input_block[i]);
					}
				}
				break;

			// Chains every block like mode 1 encryption whatever the encrypt flag says, keeping
			// only the latest result; nothing is written per block.
			case 8:
				for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
				{
					buffer[i]=(byte)(feedback[i]^input_block[i]);
				}
				output=ProcessBlock(buffer,sbox,number_of_sbox,true);
				feedback=output;
				break;
			}
			// Percentage of input consumed: after the first 32 bytes of a 64-byte input this
			// reports 50.
			worker.ReportProgress((int)(((current_config.input_stream.BaseStream.Position*100)/current_config.input_stream.BaseStream.Length)));

			if(current_config.operation_mode!=8)
				current_config.output_stream.Write(output);
		}
		// Writes the final chained block once as 64 lowercase hexadecimal characters; with empty
		// input output stays null and nothing is written.
		if(current_config.operation_mode==8&&output!=null)
		{
			buffer=new byte[(int)(Math.Ceiling(size*2/8.0))];
			for(int i=0;i<output.GetLength(0);i++)
			{
				byte value=output[i];
				// Maps each nibble to '0'-'9' or 'a'-'f'; for 0xA7, 10 becomes 10+97-10=97 ('a')
				// and 7 becomes 55 ('7').
				if(value/16<10)
					buffer[i*2] =(byte)((value/16)+48);
				else
					buffer[i*2] =(byte)((value/16)+97-10);
				if(value%16<10)
					buffer[i*2+1] =(byte)((value%16)+48);
				else
					buffer[i*2+1] =(byte)((value%16)+97-10);
			}
			current_config.output_stream.Write(buffer);
		}
	}
	/// <summary>
	/// Runs the whole job inside the constructor, so construction returns only after the stream has
	/// been processed or cancelled.
	/// </summary>
	public symmetric_cipher(configuration config,BackgroundWorker background_worker)
	{
		current_config=config;
		worker=background_worker;
		Execute();
	}

	/// <summary>
	/// Leaves config and worker unset; Execute(config, background_worker) must be called before any
	/// processing.
	/// </summary>
	public symmetric_cipher()
	{
	}
}
