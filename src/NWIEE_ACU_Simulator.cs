/*
 * Builds simulated ACU reply frames and pulls the query out of incoming frames. ExtractCommand is
 * static and needs no instance. GetStatusBytes hands a status string to GenerateReplyBytes, which
 * writes five fixed header bytes, the string's ASCII bytes and a 0x10 byte into a 100-byte buffer.
 */
using System;

namespace NewtecAZ110Simulator
{
    /// <summary>
    /// simulator to simulate an ACU
    /// </summary>
    class NWIEE_ACU_Simulator
    {
        public byte[] GetStatus = new byte[] { 0x53, 0x54, 0x41, 0x54, 0x55, 0x53, 0x5F, 0x3F };

        /// <summary>
        /// extracts query command out of incoming command byte array
        /// </summary>
        /// <param name="incomingBytes"></param>
        /// <returns></returns>
        public static byte[] ExtractCommand(byte[] incomingBytes)
        {
            // Two passes over the input: the first counts bytes to size the result, and the second
            // copies them. Input of five bytes or fewer yields an empty array.
            int length = 0;

            // The query starts after the five-byte header and ends at the first carriage return
            // (0x0D).
            for (int i = 5; i < incomingBytes.Length; i++)
            {
                if (incomingBytes[i] == 0x0D)
                    break;

                length++;
            }

            byte[] outBytes = new byte[length];

            for (int i = 5; i < incomingBytes.Length; i++)
            {
                if (incomingBytes[i] == 0x0D)
                    break;

                outBytes[i-5] = incomingBytes[i];
            }

            return outBytes;
        }

        private byte[] GetBytesFromASCII(string asciiString)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(asciiString);

            return bytes;
        }

        public byte[] GenerateReplyBytes(byte[] commandBytes, string parameterValue)
        {
            // The buffer has a fixed size, so unused trailing bytes stay zero, and a value longer
            // than 94 ASCII bytes runs past the end and throws.
            byte[] returnBytes = new byte[100];

            returnBytes[0] = 0x3E;
            returnBytes[1] = 0x31;
            returnBytes[2] = 0x32;
            returnBytes[3] = 0x30;
            returnBytes[4] = 0x2F;

            byte[] valueBytes = GetBytesFromASCII(parameterValue);

            Array.Copy(valueBytes, 0, returnBytes, 5, valueBytes.Length);

            // Example: the value "OK" fills indexes 5 and 6, so 0x10 lands at index 7.
            returnBytes[5 + valueBytes.Length] = 0x10;

            return returnBytes;
        }

        public byte[] GetStatusBytes(string statusString)
        {
            byte[] replyBytes = GenerateReplyBytes(GetStatus, statusString);

            return replyBytes;
        }

    }
}
