/*
 * Converts between space-separated hex text, byte arrays and per-bit integer arrays.
 * hexStringToByte and hexStringToBit both parse through StringToByteArray.
 */
using System;
using System.Text;

namespace udsRENVAVO
{
    public static class clsConvert
    {
        // "22 F1 90" -> { 0x22, 0xF1, 0x90 }
        public static byte[] StringToByteArray(string hex)
        {
            hex = hex.Replace(" ", "");
            // An odd count of digits drops the last digit, so "ABC" gives the single byte 0xAB. A
            // pair that is not hex makes Convert.ToByte throw FormatException.
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return bytes;
        }

        public static byte[] hexStringToByte(string hex)
        {
            return StringToByteArray(hex);
        }

        // { 0x3D, 0x01 } -> "3D 01 "
        public static string byteToHexString(byte[] bytes)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                // Each byte, including the last, is followed by a space, and an empty array gives
                // "".
                sb.Append(b.ToString("X2") + " ");
            }
            return sb.ToString();
        }

        // "01" -> { 1, 0, 0, 0, 0, 0, 0, 0 }: [0] ilk byte'in 0. biti
        public static int[] hexStringToBit(string hex)
        {
            byte[] bytes = StringToByteArray(hex);
            int[] bits = new int[bytes.Length * 8];
            for (int i = 0; i < bits.Length; i++)
            {
                // Bits run least significant first within each byte, so for "02" bits[0] is 0 and
                // bits[1] is 1.
                bits[i] = (bytes[i / 8] >> (i % 8)) & 1;
            }
            return bits;
        }
    }
}
