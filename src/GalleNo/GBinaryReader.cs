/*
 * Reads big-endian integers and length-prefixed UTF-8 strings from a byte array, advancing a
 * public position that callers may also set directly. The socket clients create or rewind one
 * reader per received packet, and BinaryProtocol reads fields from it in order; gzip helpers
 * decompress a slice of the buffer.
 */
using System;
using System.Text;
using System.IO;
using Ionic.Zlib;


namespace GalleNo
{
    public class GBinaryReader
    {
        public byte[] buff;
        public int position;

        public GBinaryReader(byte[] buff)
        {
            this.buff = buff;
            this.position = 0;
        }

        /// <summary>
        /// Bytes left to read, from position to the end of buff.
        /// </summary>
        public int available
        {
            get
            {
                return buff.Length - position;
            }
        }


        /// <summary>
        /// Most significant byte first: bytes 00 00 01 02 give 258. There is no bounds check beyond
        /// the array's own.
        /// </summary>
        public static int ReadInt32(byte[] buff, int offset)
        {
            int val = 0;
            for (int i = 0; i < 4; i++)
            {
                val |= buff[i + offset] << (8 * (4 - i - 1));
            }
            return val;
        }

        public void ResetBuf(byte[] buff)
        {
            this.buff = buff;
            this.position = 0;
        }

        /// <summary>
        /// Same big-endian order over eight bytes; each byte is widened to Int64 before shifting so
        /// the upper bytes are kept.
        /// </summary>
        public Int64 ReadLong()
        {
            Int64 val = 0;

            for (int i = 0; i < 8; i++)
            {
                val |= (Int64)buff[i + position] << (8 * (8 - i - 1));
            }
            position += 8;
            return val;
        }

        public Int32 ReadInt32()
        {
            Int32 val = ReadInt32(buff, position);
            position += 4;
            return val;
        }
        /// <summary>
        /// checkLength runs first, so a read that is too long throws before any byte is consumed;
        /// the fixed-size reads rely only on array bounds.
        /// </summary>
        public byte[] ReadBytes(int len)
        {
            checkLength(len);
            byte[] rslt = new byte[len];
            for (int i = 0; i < len; i++)
            {
                rslt[i] = ReadByte();
            }
            return rslt;
        }
        public byte ReadByte()
        {
            byte val = buff[position];
            position += 1;
            return val;
        }

        public short ReadShort()
        {
            // Signed: bytes FF FE give -2, so counts and string lengths of 0x8000 or more come out
            // negative.
            short val = (short)((buff[position] << 8) | buff[position + 1]);
            position += 2;
            return val;
        }

        public string ReadString(int len)
        {
            checkLength(len);
            byte[] bytes = new byte[len];
            for (int i = 0; i < len; i++)
            {
                bytes[i] = buff[i + position];
            }
            position += len;
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }
        /// <summary>
        /// The prefix counts UTF-8 bytes, not characters.
        /// </summary>
        public string ReadUTF8String()
        {
            //确定有效字符串长度
            int len = this.ReadShort();
            return ReadString(len);
        }

        public string ReadZipString(int len)
        {
            checkLength(len);
            byte[] bytes = new byte[len];
            for (int i = 0; i < len; i++)
            {
                bytes[i] = buff[i + position];
            }
            position += len;
            return Decompress(bytes);
        }
        /// <summary>
        /// Reads the whole gzip stream as UTF-8 text.
        /// </summary>
        private static string Decompress(byte[] zippedData)
        {
            MemoryStream ms = new MemoryStream(zippedData);
            GZipStream compressedzipStream = new GZipStream(ms, CompressionMode.Decompress);
            StreamReader sr = new StreamReader(compressedzipStream, Encoding.UTF8);
            return sr.ReadToEnd();
        }
        /// <summary>
        /// Consumes len bytes and returns them gunzipped; position ends just past the compressed
        /// data.
        /// </summary>
        public byte[] readGzipBytesDecompress(int len)
        {
            byte[] bytes = ReadBytes(len);
            return GZipStream.UncompressBuffer(bytes);
        }

        private void checkLength(int len)
        {
            if (len > available)
            {
                throw new IndexOutOfRangeException();
            }
        }
    }
}
