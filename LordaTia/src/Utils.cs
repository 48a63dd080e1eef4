using System;
using System.Collections.Generic;
using System.Globalization;

namespace LordaTia
{
    #region Event Args

    /// <summary>
    /// Carries a GPIO pin number and the value read or written on it.
    /// </summary>
    public class GPIOEventArgs : EventArgs
    {
        public int Number;
        public int Value;

        public GPIOEventArgs(int n, int v)
        {
            Number = n;
            Value = v;
        }
    }

    public class BoardErrorEventArgs : EventArgs
    {
        public int ErrorCode;
        public BoardErrorEventArgs(int err)
        {
            ErrorCode = err;
        }
        /// <summary>
        /// A single shared instance is used for the generic error. Its ErrorCode field is public
        /// and writable, so changing it affects every user.
        /// </summary>
        public static BoardErrorEventArgs Generic = new BoardErrorEventArgs(BELVITORErrorCodes.ERROR_GENERIC);
    }
    #endregion

    #region byte[] helpers
    /// <summary>
    /// Byte helpers. Integer arrays are kept LSB first, while hex strings are written MSB first.
    /// </summary>
    public static class myByteConverter
    {
        public const int MAX_BYTE = 4;
        #region to Byte array

        /// <summary>
        /// Converter int to byte array specific number of length of byte array
        /// </summary>
		///	<param name="data">int to be converted</param>
		///	<param name="nbyte">Length of byte array</param>
        /// <returns>byte array length of nbyte</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">nbyte</exception>
        public static byte[] toByteArray(int data, int nbyte) //convert int to byte array
        {
            // The array is allocated before nbyte is checked. A negative nbyte throws
            // OverflowException here instead of the documented ArgumentOutOfRangeException.
            byte[] bResult = new byte[nbyte];
            int[] iData = new int[1] { data };
            if (nbyte > MAX_BYTE | nbyte <= 0) throw new ArgumentOutOfRangeException("nbyte");

			// Interpretation is platform dependent --> byte array is ordered considering always LSB at the beginning of the array
            for (int i = 0; i < nbyte; i++)
                bResult[i] = Buffer.GetByte(iData, i);

            return bResult;

        }
        /// <summary>
        /// Converter int to byte array length of 4 bytes
        /// </summary>
        /// <param name="data">int to be converted</param>
        /// <returns>byte array length of 4</returns>
        public static byte[] toByteArray(int data)
        {
            return toByteArray(data, MAX_BYTE);

        }

        /// <summary>
        /// Converter string to byte array specific number of length of byte array
        /// </summary>
		///	<param name="s">string to be converted</param>
		///	<param name="nbyte">Length of byte array</param>
        /// <returns>byte array length of nbyte</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">nbyte</exception>
		/// <exception cref="System.ArgumentNullException">s</exception>
		/// <exception cref="System.ArgumentException">Invalid string for byte conversion</exception>

		public static byte[] toByteArray(string s, int nbyte) //convert string to byte array
		{
			// The array is allocated before the nbyte check. A negative value throws
			// OverflowException before the range check runs.
			byte[] bResult = new byte[nbyte];

			if (nbyte <= 0) throw new ArgumentOutOfRangeException("nbyte");
			if(s==null) throw new ArgumentNullException("s");
			if(s.Length==0) throw new ArgumentException("String length have to be non-zero.");
						
			// The string is consumed from its end two hex digits at a time, so the result is LSB
			// first. For example "1A2B3" gives 0xB3, 0xA2, 0x01.
			for (int i = 0; i < nbyte; i++) 
			{
				// Once the string is used up, the remaining bytes are 0.
				int it=s.Length<=2?0:(s.Length-2);

				string temp=s.Length==0?"0":s.Substring(it);
				if (!byte.TryParse(temp, NumberStyles.HexNumber, CultureInfo.InvariantCulture,out bResult[i]))
					throw new ArgumentException("String is not an hexadecimal number representation.");
				s = s.Remove(it);
			}
			return bResult;

		}
	

		/// <summary>
		/// Converter string to byte array
		/// </summary>
		/// <param name="s">string to be converted</param>
		/// <returns>byte array</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">nbyte</exception>
		/// <exception cref="System.ArgumentNullException">s</exception>
		/// <exception cref="System.ArgumentException">Invalid string for byte conversion</exception>

		public static byte[] toByteArray(string s) //convert string to byte array
		{
			// The byte count is rounded up, so an odd length adds a byte for the leading digit. A
			// null s throws NullReferenceException here, not ArgumentNullException.
			int nbyte = s.Length/2+s.Length%2;

			return toByteArray(s, nbyte);
		}


        #endregion

        #region to Data
        /// <summary>
        /// Converter byte array to int
        /// </summary>
        /// <param name="data">byte array</param>
        /// <returns>int result</returns>
        /// <exception cref="System.ArgumentNullException">data</exception>
        public static int toInt(byte[] data)
        {
            // An empty array gives 0. Fewer than four bytes are zero-extended, so the sign bit is
            // only ever set by a fourth byte of 0x80 or above.
            if (data == null) throw new ArgumentNullException("data");
            int[] iresult = new int[1];
            int ui, nbyte;

            nbyte = data.Length;
            if (nbyte > MAX_BYTE) throw new ArgumentException("Data byte array maximum length is MAX_BYTE.");

			// Interpretation is platform dependent --> byte array is ordered considering always LSB at the beginning of the array
            for (ui = 0; ui < nbyte; ui++)
                Buffer.SetByte(iresult, ui, data[ui]);

            return iresult[0];
        }

        #endregion

        #region to String
        /// <summary>
        /// Convert byte array to hexadecimal representation as string
        /// </summary>
        /// <param name="data">byte array</param>
        /// <param name="separator">byte separator</param>
        /// <returns>string</returns>
        /// <example>
        /// byte[] bData = new byte[]{0x00, 0x08, 0x10, 0x18};
        /// Console.WriteLine("byte[]-->string: " + myByteConverter.toString(bData, " "));
        /// </example>
        public static string toString(byte[] data, string separator) //convert byte array to hexadecimal representation
        {
            // A null array returns the literal "NULL" instead of throwing.
            if (data == null) return "NULL";
            string sConv = "";

			// Interpretation is platform dependent --> byte array is ordered considering always LSB at the beginning of the array
			// Since printable hex number orientation is considered always as LSB at the end of the string
			// conversion is done backwards
			for (int i = data.Length-1; i >= 0 ; i--)
				sConv += data[i].ToString("X2") + (i == 0 ? "" : separator);
			return sConv;
        }

        
        /// <summary>
        /// Convert byte array to hexadecimal representation as string
        /// </summary>
        /// <param name="data">byte array</param>
        /// <returns>string</returns>
        /// <example>
        /// byte[] bData = new byte[]{0x00, 0x08, 0x10, 0x18};
        /// Console.WriteLine("byte[]-->string: " + myByteConverter.toString(bData));
        /// </example>
        public static string toString(byte[] data)
        {
            return toString(data, string.Empty);
        }


        #endregion
    }
    #endregion
}
