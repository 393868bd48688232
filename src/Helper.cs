using System;
using System.Collections;
using System.Windows.Forms;

namespace NewtecAZ110Simulator
{
    /// <summary>
    /// Helper class to handle byte manipulations.
    /// Bit order is reversed counting from highest bit to lowest bit.
    /// </summary>
    class Helper
    {
        /// <summary>
        /// Reads characters 0 to 31 of the string, so it needs at least 32 characters; character i
        /// sets BitArray bit i, so the first character becomes the lowest bit of bytes[0].
        /// </summary>
        public static byte[] GetByteOutOfBits(string bits)
        {
            bool[] BitSet = new bool[32];

            for (int i = 31; i >= 0; i--)
            {
                if (bits[i] == '1')
                    BitSet[i] = true;
                else
                    BitSet[i] = false;
            }

            BitArray b = new BitArray(BitSet);

            // Byte count comes from the string length, but CopyTo writes all 32 bits, so a string
            // shorter than 25 characters leaves too few bytes and the copy throws.
            int numBytes = (bits.Length - 1) / 8 + 1;
            byte[] bytes = new byte[numBytes];

            b.CopyTo(bytes, 0);

            return bytes;
        }

        /// <summary>
        /// Converts the passed bits to a byte.
        /// </summary>
        /// <param name="bits">The bits.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentException">illegal number of bits</exception>
        public static byte ConvertToByte(BitArray bits)
        {
            if (bits.Count != 8)
            {
                throw new ArgumentException("illegal number of bits");
            }

            byte returnValue = new byte();

            // Index 0 is the most significant bit: bits 1,0,0,0,0,0,0,1 give 128 + 1 = 129.
            if (bits.Get(7))
                returnValue += 1;
            if (bits.Get(6))
                returnValue += 2;
            if (bits.Get(5))
                returnValue += 4;
            if (bits.Get(4))
                returnValue += 8;
            if (bits.Get(3))
                returnValue += 16;
            if (bits.Get(2))
                returnValue += 32;
            if (bits.Get(1))
                returnValue += 64;
            if (bits.Get(0))
                returnValue += 128;

            return returnValue;
        }

        /// <summary>
        /// Gets the byte out of the grid by extracting the configured bits and converting them to a byte.
        /// </summary>
        /// <param name="gridBits">The grid bits.</param>
        /// <param name="start">The start.</param>
        /// <returns></returns>
        public static byte GetByteOutOfGrid(DataGridView gridBits, int start)
        {
            bool[] BitSet = new bool[8];

            for (int i = 0; i < BitSet.Length; i++)
            {
                // Grid rows start to start+7 are read as the highest bit first, so row start ends
                // up as bit 0 of the array and as 128 after ConvertToByte.
                BitSet[i] = (bool)gridBits.Rows[i + start].Cells["BitValue"].Value;
            }

            BitArray byteBits = new BitArray(BitSet);

            return ConvertToByte(byteBits);
        }
    }
}
