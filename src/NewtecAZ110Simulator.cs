/*
 * Simulates device replies. Each reply frame is 0x06, the address byte, the command code, the
 * value as ASCII, a 0x03 byte and an XOR checksum, written into a fixed zero-filled buffer. The
 * four Get*Bytes methods pair one stored four-byte query code with a value string and go through
 * the four-byte overload of GenerateReplyBytes; none of them calls the one-byte overload.
 * ExtractCommand works the other way and takes the query bytes out of an incoming frame.
 */
using System;

namespace NewtecAZ110Simulator
{
    /// <summary>
    /// simulator to simulate a Newtec Az110
    /// </summary>
    class NewtecAZ110Simulator
    {
        /// <summary>
        /// Copied into byte 1 of every reply, so changing it changes all later frames.
        /// </summary>
        public byte    address = 0x30;

        /// <summary>
        /// Four-byte query codes; each is copied unchanged into bytes 2 to 5 of its reply.
        /// </summary>
        public byte[]   GetOutputFrequency   = new byte[] {0x4F, 0x4F, 0x46, 0x3F};
        public byte[]   GetTransmitStatus    = new byte[] {0x74, 0x78, 0x73, 0x3F};
        public byte[]   GetOutputLevel       = new byte[] {0x4F, 0x4F, 0x4C, 0x3F};
        public byte[]   GetAlarmState        = new byte[] {0x43, 0x41, 0x73, 0x3F};

        /// <summary>
        /// extracts query command out of incoming command byte array
        /// </summary>
        /// <param name="incomingBytes"></param>
        /// <returns></returns>
        public static byte[] ExtractCommand(byte[] incomingBytes)
        {
            // The count pass sizes the result and the copy pass fills it. Input of two bytes or
            // fewer, or with 0x03 at index 2, gives an empty array.
            int length = 0;

            // Byte 0 and the address byte are skipped; the query runs up to the first 0x03 or to
            // the end.
            for (int i = 2; i < incomingBytes.Length; i++)
            {
                if (incomingBytes[i] == 0x03)
                    break;

                length++;
            }

            byte[] outBytes = new byte[length];

            for (int i = 2; i < incomingBytes.Length; i++)
            {
                if (incomingBytes[i] == 0x03)
                    break;

                outBytes[i - 2] = incomingBytes[i];
            }

            return outBytes;
        }

        private byte CalculateCheckSum(byte[] csArray, int length)
        {
            // XOR of bytes 0 through length-1; zero bytes leave it unchanged, and an empty range
            // gives 0.
            int checkSum = 0;

            for (int i = 0; i < length; i++)
            {
                checkSum ^= csArray[i];
            }

            return (byte)checkSum;
        }

        private byte[] GetBytesFromASCII(string asciiString)
        {
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes(asciiString);

            return bytes;
        }

        /// <summary>
        /// generates reply bytes for 4 byte command values as byte array
        /// </summary>
        /// <param name="commandBytes"></param>
        /// <param name="parameterValue"></param>
        /// <returns></returns>
        public byte[] GenerateReplyBytes(byte[] commandBytes, string parameterValue)
        {
            // Holds values of up to 42 ASCII bytes; longer ones throw, and bytes after the
            // checksum stay zero.
            byte[] returnBytes = new byte[50];
            
            returnBytes[0] = 0x06;
            returnBytes[1] = this.address;

            // Copies exactly four bytes, so a shorter command array throws.
            Array.Copy(commandBytes, 0, returnBytes, 2, 4);

            byte[] valueBytes = GetBytesFromASCII(parameterValue);

            Array.Copy(valueBytes, 0, returnBytes, 6, valueBytes.Length);

            returnBytes[6 + valueBytes.Length] = 0x03;
            
            // The range ends at the still-zero checksum slot, which adds nothing to the XOR.
            // Example: the value "12" sits at 6 and 7, 0x03 at 8, and the checksum of bytes 0 to 9
            // at 9.
            returnBytes[6 + valueBytes.Length + 1] = CalculateCheckSum(returnBytes, 6 + valueBytes.Length + 2);

            return returnBytes;
        }

        /// <summary>
        /// generates reply bytes for 1 byte command values as byte array
        /// </summary>
        /// <param name="commandByte"></param>
        /// <param name="parameterValue"></param>
        /// <returns></returns>
        public byte[] GenerateReplyBytes(byte commandByte, string parameterValue)
        {
            // Same layout with a single command byte, so the value starts at index 3; this buffer
            // fits up to 145 value bytes.
            byte[] returnBytes = new byte[150];

            returnBytes[0] = 0x06;
            returnBytes[1] = this.address;
            returnBytes[2] = commandByte;

            byte[] valueBytes = GetBytesFromASCII(parameterValue);

            Array.Copy(valueBytes, 0, returnBytes, 3, valueBytes.Length);

            returnBytes[3 + valueBytes.Length] = 0x03;

            returnBytes[3 + valueBytes.Length + 1] = CalculateCheckSum(returnBytes, 3 + valueBytes.Length + 2);

            return returnBytes;
        }

        public byte[] GetAlarmBytes(string alarmString)
        {
            byte[] replyBytes = GenerateReplyBytes(GetAlarmState, alarmString);

            return replyBytes;
        }

        public byte[] GetTransmitStatusBytes(string transmitStatus)
        {
            byte[] replyBytes = GenerateReplyBytes(GetTransmitStatus, transmitStatus);

            return replyBytes;
        }

        public byte[] GetFrequencyBytes(string frequency)
        {
            byte[] replyBytes = GenerateReplyBytes(GetOutputFrequency, frequency);

            return replyBytes;
        }

        public byte[] GetOutputLevelBytes(string outputLevel)
        {
            byte[] replyBytes = GenerateReplyBytes(GetOutputLevel, outputLevel);

            return replyBytes;
        }

    }
}
