/*
 * Writes the same big-endian encoding as GBinaryWriter into a fixed array sized at construction,
 * advancing a write position instead of growing a list.
 */
using UnityEngine;
using System.Text;

namespace GalleNo
{
    public class GBinaryWriterFast
    {
        public byte[] buff;
        private int position;

        static uint[] IntToByteClear = { 0x000000FF, 0x0000FF00, 0x00FF0000, 0xFF000000 };
        static ulong[] LongToByteClear = { 0x0000000000000000ff, 0x000000000000ff00, 0x0000000000ff0000, 0x00000000ff000000, 0x000000ff00000000, 0x0000ff0000000000, 0x00ff000000000000, 0xff00000000000000 };

        public GBinaryWriterFast(int len)
        {
            buff = new byte[len];
            position = 0;
        }


        /// <summary>
        /// Count of bytes written since construction or the last Clear, that is the valid prefix of
        /// buff.
        /// </summary>
        public int available
        {
            get { return position; }
        }

        public void Clear()
        {
            // Only the position is reset; old bytes stay in buff until later writes overwrite
            // them.
            position = 0;
        }

        public void WriteByte(byte value)
        {
            // Writing past the constructor's length throws IndexOutOfRangeException; the array
            // never grows.
            buff[position] = value;
            position++;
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
                byte b = (byte)((value & IntToByteClear[i]) >> (i * 8));
                WriteByte(b);
            }
        }

        public void WriteInt32(int value)
        {
            for (int i = 3; i >= 0; i--)
            {
                // int & uint widens both to long, so -1 still writes FF FF FF FF.
                byte b = (byte)((value & IntToByteClear[i]) >> (i * 8));
                WriteByte(b);
            }
        }

        public void WriteInt64(long value)
        {
            for (int i = 7; i >= 0; i--)
            {
                byte b = (byte)((value >> (i * 8)));
                WriteByte(b);
            }
        }

        public void WriteShort(int value)
        {
            byte b1 = (byte)((value & IntToByteClear[1]) >> 8);
            WriteByte(b1);

            b1 = (byte)((value & IntToByteClear[0]) >> 0);
            WriteByte(b1);
        }

        public void WriteUTF8String(string value)
        {
            // Needs room in buff for two bytes plus the UTF-8 byte count, and the prefix keeps
            // only 16 bits.
            byte[] bts = Encoding.UTF8.GetBytes(value);
            WriteShort(bts.Length);
            WriteBytes(bts);
        }
    }
}
