/*
 * Appends values to a growing byte list in big-endian order, most significant byte first;
 * JsonProtocol uses it to frame outgoing messages, and callers take the bytes from buff.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace GalleNo
{
    public class GBinaryWriter
    {
        public List<byte> buff;
        static uint[] IntToByteClear = { 0x000000FF, 0x0000FF00, 0x00FF0000, 0xFF000000 };
        static ulong[] LongToByteClear = { 0x0000000000000000ff, 0x000000000000ff00, 0x0000000000ff0000, 0x00000000ff000000, 0x000000ff00000000, 0x0000ff0000000000, 0x00ff000000000000, 0xff00000000000000 };

        public GBinaryWriter()
        {
            buff = new List<byte>();
        }

        public void WriteByte(byte value)
        {
            buff.Add(value);
        }

        public void WriteBytes(byte[] value)
        {
            for (int i = 0; i < value.Length; i++)
            {
                WriteByte(value[i]);
            }
        }

        public void WriteUint(uint value)
        {
            for (int i = 3; i >= 0; i--)
            {
                // Counting i down writes the most significant byte first: 0x12345678 becomes 12 34
                // 56 78.
                byte b = (byte)((value & IntToByteClear[i]) >> (i * 8));
                WriteByte(b);
            }
        }

        public void WriteInt32(int value)
        {
            for (int i = 3; i >= 0; i--)
            {
                byte b = (byte)((value & IntToByteClear[i]) >> (i * 8));
                WriteByte(b);
            }
        }

        public void WriteInt64(long value)
        {
            for (int i = 7; i >= 0; i--)
            {
                // Shifting then truncating to byte needs no mask; 1L gives seven zero bytes then
                // 01.
                byte b = (byte)((value >> (i * 8)));
                WriteByte(b);
            }
        }

        public void WriteShort(int value)
        {
            // Only the low 16 bits are written: 70000 (0x11170) becomes 11 70, read back as 4464.
            byte b1 = (byte)((value & IntToByteClear[1]) >> 8);
            WriteByte(b1);

            b1 = (byte)((value & IntToByteClear[0]) >> 0);
            WriteByte(b1);
        }

        public void WriteUTF8String(string value)
        {
            // The two-byte prefix counts UTF-8 bytes, not characters, so "ab" is written as 00 02
            // 61 62.
            byte[] bts = Encoding.UTF8.GetBytes(value);
            WriteShort(bts.Length);
            WriteBytes(bts);
        }
    }
}
