/*
 * Turns text into key bytes: OctetStreamToByteArray decodes pairs of ASCII hex digits into bytes,
 * and GetAESKey and GetAESIV each join three Base64 fragments and decode the result.
 */
using System;

namespace uk.co.RenbeFen
{
	public class Certificates
	{
		public static byte[] OctetStreamToByteArray(byte[] input)
		{
			byte[] output=new byte[input.Length/2];
			for (int i=0;i<output.Length;i++)
			{
				// The first digit of each pair is weighted by 16; for "4F", '4' gives 4 and 'F'
				// gives 15, so the byte is 79.
				int j=(int)OctetByteToInt(input[i*2])*16;
				j+=(int)OctetByteToInt(input[i*2+1]);
				output[i]=(byte)j;
			}
			return output;
		}
		
		private static int OctetByteToInt(byte input)
		{
			int output=(int)input-0x30;
			if (output>9)
				output-=7;
			return output;
		}

		public static byte[] GetAESKey()
		{
			string a = "AES_KEY_MIDDLE_PLACEHOLDER";
			
			return Convert.FromBase64String("AES_KEY_PREFIX_PLACEHOLDER" + a + "AES_KEY_SUFFIX_PLACEHOLDER");
		}

		public static byte[] GetAESIV()
		{
			string a = "AES_IV_MIDDLE_PLACEHOLDER";
			return Convert.FromBase64String("AES_IV_PREFIX_PLACEHOLDER"+a+"AES_IV_SUFFIX_PLACEHOLDER");
		}
	}
}
