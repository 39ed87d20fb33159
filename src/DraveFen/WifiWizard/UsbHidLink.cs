using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace DraveFen.WifiWizard
{
    /// <summary>
    /// Reads and writes the settings held in the memory image of each attached device
    /// (Mainform.Devices[i].Memory). Each range is a pair: element 0 is the byte offset and element 1
    /// the length.
    /// </summary>
    internal static class UsbHidLink
    {
        /// <summary>
        /// Writes the text as ASCII and fills the rest of the range with zeros. False, and nothing
        /// written, when the text is longer than the range.
        /// </summary>
        internal static bool WriteBytesToMemory(string text, int[] range, int device)
        {
            byte[] bytes = new byte[range[1]];
            if (text.Length > bytes.Length)
            {
                return false;
            }
            Encoding.ASCII.GetBytes(text, 0, text.Length, bytes, 0);
            return WriteBytesToMemory(bytes, range, device);
        }

        /// <summary>
        /// Writes the number in the text over the whole range, least significant byte first unless
        /// bigEndian is set. False, and nothing written, when the text is no number or the number
        /// does not fit the range.
        /// </summary>
        internal static bool WriteBytesToMemory(string number, bool bigEndian, int[] range, int device)
        {
            ulong value;
            if (!ulong.TryParse(number, out value) || (range[1] < 8 && value >> (8 * range[1]) != 0))
            {
                return false;
            }
            byte[] bytes = new byte[range[1]];
            for (int i = 0; i < bytes.Length; i++)
            {
                bytes[bigEndian ? bytes.Length - 1 - i : i] = (byte)(value >> (8 * i));
            }
            return WriteBytesToMemory(bytes, range, device);
        }

        /// <summary>
        /// Copies the bytes to the start of the range. False, and nothing written, when they are
        /// more than the range holds.
        /// </summary>
        internal static bool WriteBytesToMemory(byte[] bytes, int[] range, int device)
        {
            if (bytes.Length > range[1])
            {
                return false;
            }
            List<byte> memory = Mainform.Devices[device].Memory;
            for (int i = 0; i < bytes.Length; i++)
            {
                memory[range[0] + i] = bytes[i];
            }
            return true;
        }

        /// <summary>
        /// Reads the bytes as one number, the first byte most significant unless littleEndian is
        /// set.
        /// </summary>
        internal static uint ReadUint32(byte[] bytes, bool littleEndian)
        {
            uint value = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                value = (value << 8) | bytes[littleEndian ? bytes.Length - 1 - i : i];
            }
            return value;
        }

        /// <summary>
        /// The bytes up to the first zero byte.
        /// </summary>
        internal static byte[] ParseCapturedString(byte[] bytes)
        {
            int length = Array.IndexOf(bytes, (byte)0);
            return length < 0 ? bytes : new List<byte>(bytes).GetRange(0, length).ToArray();
        }

        /// <summary>
        /// The text without the zeros and blanks that pad it.
        /// </summary>
        internal static string TrimEnd(string text)
        {
            return text.TrimEnd('\0', ' ');
        }

        /// <summary>
        /// The WPA2 pre-shared key of a passphrase: PBKDF2 with HMAC-SHA1, the SSID as salt, 4096
        /// rounds and 32 bytes. Null for a passphrase of fewer than 8 or more than 63 characters.
        /// </summary>
        internal static byte[] GenerateWpaKey(string passphrase, string ssid)
        {
            if (passphrase.Length < 8 || passphrase.Length > 63)
            {
                return null;
            }
            byte[] salt = Encoding.ASCII.GetBytes(ssid);
            byte[] key = new byte[32];
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(passphrase)))
            {
                for (int block = 1; block * 20 - 20 < key.Length; block++)
                {
                    byte[] first = new byte[salt.Length + 4];
                    salt.CopyTo(first, 0);
                    first[salt.Length + 3] = (byte)block;
                    byte[] u = hmac.ComputeHash(first);
                    byte[] sum = (byte[])u.Clone();
                    for (int round = 1; round < 4096; round++)
                    {
                        u = hmac.ComputeHash(u);
                        for (int i = 0; i < sum.Length; i++)
                        {
                            sum[i] ^= u[i];
                        }
                    }
                    Array.Copy(sum, 0, key, block * 20 - 20, Math.Min(20, key.Length - (block * 20 - 20)));
                }
            }
            return key;
        }

        /// <summary>
        /// Hands the entry on to the program's log file.
        /// </summary>
        internal static void WriteLogFile(string text)
        {
            Api.Resources.WriteLog(text);
        }
    }
}
