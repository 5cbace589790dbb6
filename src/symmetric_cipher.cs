using System;
using System.ComponentModel;

internal class symmetric_cipher
{
	private configuration current_config;
	private BackgroundWorker worker;
	
	private byte[] ProcessBlock(byte[]block,SBox[]sboxes,Int16 sbox_count,bool encrypt)
	{
		byte[]state=null;
		bool[]bits=null;
		byte[]tmp=null;
		bool[]tab=null;
		state=new byte[32];
		bits=new bool[256];
		tmp=new byte[32/(sbox_count-1)];
		if(encrypt)
		{
			for(int r=0;r<current_config.number_of_rounds;r++)
			{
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
				for(int i=0;i<sbox_count-1;i++)
				{
					for(Int32 j=0;j<32/(sbox_count-1);j++)
					{
						tmp[j]=block[i*(32/(sbox_count-1))+j];
					}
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

	public void Execute(configuration config,BackgroundWorker background_worker)
	{
		current_config=config;
		worker=background_worker;
		Execute();
	}
	
	public void Execute()
	{
		UInt32 size=0;
		bool[]tmp =null;
		byte[]buffer,tmp1;
		bool[]tmp2;
		byte[]output=null;
		buffer=null;
		SBox []sbox;
		Int16 number_of_sbox;
		bool[]bin_buff;
		bool[]bit=new bool[1];
		bool[]input_bits=null;
		bool[]tmp_bool=new bool[8];
		bin_buff=new bool[1];
		tmp2=null;
		Int16 width=0;
		switch(current_config.operation_mode)
		{
		case 0:
			size=256;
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
		byte [] tab=new byte[32];
		for(int i=0;i<32;i++)
		{
			tab[i]=(byte)(i);
		}
		tmp=MathOperations.array_to_bin(tab);
		while(current_config.input_stream.BaseStream.Position!=current_config.input_stream.BaseStream.Length)
		{
			if(worker.CancellationPending==true)
				break;
			tmp1=current_config.input_stream.ReadBytes((int)(Math.Ceiling(size/8.0)));
			width=(Int16)(tmp1.GetLength(0));
			if(width<(int)(Math.Ceiling(size/8.0)))
			{
				Array.Resize<byte>(ref tmp1,(int)(Math.Ceiling(size/8.0)));
				for(int i=(int)width;i<(int)(Math.Ceiling(size/8.0));i++)
				{
					tmp1[i]=0x00;
				}
			}
			switch(current_config.operation_mode)
			{
			case 0:
				if(current_config.encrypt==true)
				{					
					output=ProcessBlock(tmp1,sbox,number_of_sbox,true);
				}
					
				else
				{
					output=ProcessBlock(tmp1,sbox,number_of_sbox,false);
				}
				break;

			case 1:
				if(current_config.encrypt==true)
				{
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						buffer[i]=(byte)(((Byte)tab[i])^((Byte)tmp1[i]));
					}
					output=ProcessBlock(buffer,sbox,number_of_sbox,true);
					tab=output;

				}
				else
				{
					output=ProcessBlock(tmp1,sbox,number_of_sbox,false);
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(((Byte)tab[i])^((Byte)output[i]));
					}
					tab=tmp1;
				}
				break;

			case 2 :
				if(current_config.encrypt==true)
				{
					output=ProcessBlock(tab,sbox,number_of_sbox,true);
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(((Byte)output[i])^((Byte)tmp1[i]));
					}
					tab=output;
				}
				else
				{
					output=ProcessBlock(tab,sbox,number_of_sbox,true);
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(((Byte)output[i])^((Byte)tmp1[i]));
					}
					tab=tmp1;
				}
				break;
			case 3 :
				input_bits=MathOperations.array_to_bin(tmp1);
				for(int i=0;i<8;i++)
				{
					bit[0]=input_bits[i];
					if(current_config.encrypt==true)
					{
						if(tmp2!=null)
							tmp2=MathOperations.shift_bit(tmp,bin_buff,(uint)(Math.Ceiling(size/8.0)));
						else
							tmp2=tmp;
						buffer=MathOperations.bin_to_array(tmp2);
						buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
						tmp2=MathOperations.array_to_bin(buffer);
						tmp=tmp2;
						bin_buff=MathOperations.filter_bit(tmp2,(uint)(Math.Ceiling(size/8.0)));
						for(int j=0;j<(int)(Math.Ceiling(size/8.0));j++)
						{
							bin_buff[j]=bin_buff[j]^bit[j];
						}
					}
					else
					{
						
						tmp2=tmp;
						buffer=MathOperations.bin_to_array(tmp2);
						buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
						tmp2=MathOperations.array_to_bin(buffer);
						tmp=MathOperations.shift_bit(tmp2,bit,(uint)(Math.Ceiling(size/8.0)));
						bin_buff=MathOperations.filter_bit(tmp2,(uint)(Math.Ceiling(size/8.0)));
						for(int j=0;j<(int)(Math.Ceiling(size/8.0));j++)
						{
							bin_buff[j]=bin_buff[j]^bit[j];
						}
					}
					tmp_bool[i]=bin_buff[0];					
				}
				output=MathOperations.bin_to_array(tmp_bool);
				break;
 			case 4 :
				if(current_config.encrypt==true)
				{
					if(buffer!=null)
						buffer=MathOperations.shift_byte(tab,output,(uint)(Math.Ceiling(size/8.0)));
					else
						buffer=tab;
					tab=buffer;
					buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
					output=MathOperations.filter_byte(buffer,(uint)(Math.Ceiling(size/8.0)));
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(((Byte)output[i])^((Byte)tmp1[i]));
					}
				}
				else
				{
					buffer=tab;
					tab=MathOperations.shift_byte(buffer,tmp1,(uint)(Math.Ceiling(size/8.0)));
					buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
					output=MathOperations.filter_byte(buffer,(uint)(Math.Ceiling(size/8.0)));
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(((Byte)output[i])^((Byte)tmp1[i]));
					}
				}
				break; 	

			case 5:
				buffer=ProcessBlock(tab,sbox,number_of_sbox,true);
				tab=buffer;
				for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
				{
					output[i]=(byte)(((Byte)buffer[i])^((Byte)tmp1[i]));
				}
				break;
			case 6:
				input_bits=MathOperations.array_to_bin(tmp1);
				for(int i=0;i<8;i++)
				{
					bit[0]=input_bits[i];
					if(current_config.encrypt==true)
					{
						if(tmp2!=null)
							tmp2=MathOperations.shift_bit(tmp,bin_buff,(uint)(Math.Ceiling(size/8.0)));
						else
							tmp2=tmp;
						tmp=tmp2;
						buffer=MathOperations.bin_to_array(tmp2);
						buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
						tmp2=MathOperations.array_to_bin(buffer);
						bin_buff=MathOperations.filter_bit(tmp2,(uint)(Math.Ceiling(size/8.0)));
						for(int j=0;j<(int)(Math.Ceiling(size/8.0));j++)
						{
							bin_buff[j]=bin_buff[j]^bit[j];
						}
					}
					else
					{
						
						tmp2=tmp;
						tmp=MathOperations.shift_bit(tmp2,bit,(uint)(Math.Ceiling(size/8.0)));
						buffer=MathOperations.bin_to_array(tmp2);
						buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
						tmp2=MathOperations.array_to_bin(buffer);
						bin_buff=MathOperations.filter_bit(tmp2,(uint)(Math.Ceiling(size/8.0)));
						for(int j=0;j<(int)(Math.Ceiling(size/8.0));j++)
						{
							bin_buff[j]=bin_buff[j]^bit[j];
						}
					}
					tmp_bool[i]=bin_buff[0];					
				}
				output=MathOperations.bin_to_array(tmp_bool);
				break;
 			case 7 :
				if(current_config.encrypt==true)
				{
					if(buffer!=null)
						buffer=MathOperations.shift_byte(tab,output,(uint)(Math.Ceiling(size/8.0)));
					else
						buffer=tab;
					buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
					tab=buffer;
					output=MathOperations.filter_byte(buffer,(uint)(Math.Ceiling(size/8.0)));
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(((Byte)output[i])^((Byte)tmp1[i]));
					}
				}
				else
				{
					buffer=tab;
					buffer=ProcessBlock(buffer,sbox,number_of_sbox,true);
					tab=MathOperations.shift_byte(buffer,tmp1,(uint)(Math.Ceiling(size/8.0)));
					output=MathOperations.filter_byte(buffer,(uint)(Math.Ceiling(size/8.0)));
					for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
					{
						output[i]=(byte)(((Byte)output[i])^((Byte)tmp1[i]));
					}
				}
				break;

			case 8:
				for(int i=0;i<(int)(Math.Ceiling(size/8.0));i++)
				{
					buffer[i]=(byte)(((Byte)tab[i])^((Byte)tmp1[i]));
				}
				output=ProcessBlock(buffer,sbox,number_of_sbox,true);
				tab=output;
				break;
			}
			worker.ReportProgress((int)(((current_config.input_stream.BaseStream.Position*100)/current_config.input_stream.BaseStream.Length)));

			if(current_config.operation_mode!=8)
				current_config.output_stream.Write(output);
		}
		if(current_config.operation_mode==8&&output!=null)
		{
			buffer=new byte[(int)(Math.Ceiling(size*2/8.0))];
			for(int i=0;i<output.GetLength(0);i++)
			{
				byte value=output[i];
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
	public symmetric_cipher(configuration config,BackgroundWorker background_worker)
	{
		current_config=config;
		worker=background_worker;
		Execute();
	}

	public symmetric_cipher()
	{
	}
}
