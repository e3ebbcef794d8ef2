// Stand-in servers: the TCP frames of the game and battle servers (net.md §3), read and written with
// the project's own BinaryProtocol and GalleNo reader/writer.
using System;
using System.Collections.Generic;
using System.IO;
using GalleNo;

namespace Servers
{
	public static class Wire
	{
		static Dictionary<int, Type> senders;

		/// <summary>The request class (C2GS*, any IRemoteSender of the game) with this msgId, or null.</summary>
		public static Type SenderType(int msgId)
		{
			if (senders == null)
			{
				Dictionary<int, Type> d = new Dictionary<int, Type>();
				foreach (Type t in typeof(IRemoteSender).Assembly.GetTypes())
					if (typeof(IRemoteSender).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
						d[((IRemoteSender)Activator.CreateInstance(t)).msgId] = t;
				senders = d;
			}
			senders.TryGetValue(msgId, out Type type);
			return type;
		}

		/// <summary>
		/// One client frame: type 0 = u8 0, i32 L, i32 zip flag (always 0 from the client), i16 msgId,
		/// body; type 1 = u8 1, i32 L, i16 msgId, body. False at the end of the stream.
		/// </summary>
		public static bool Read(Stream s, out int msgId, out byte[] body)
		{
			msgId = 0;
			body = null;
			byte[] head = new byte[5];
			if (!ReadFully(s, head))
				return false;
			byte[] rest = new byte[GBinaryReader.ReadInt32(head, 1)];
			if (!ReadFully(s, rest))
				return false;
			GBinaryReader r = new GBinaryReader(rest);
			if (head[0] == 0)
				r.ReadInt32();
			msgId = r.ReadShort();
			body = r.ReadBytes(r.available);
			return true;
		}

		/// <summary>The request decoded into its C2GS class (the values land in its getFieldList slots).</summary>
		public static IRemoteSender Decode(int msgId, byte[] body)
		{
			IRemoteSender ask = (IRemoteSender)Activator.CreateInstance(SenderType(msgId));
			BinaryProtocol.DecodeRemoteStruct(new GBinaryReader(body), ask);
			return ask;
		}

		public static byte[] Encode(IRemoteStruct st)
		{
			GBinaryWriter w = new GBinaryWriter();
			if (st != null)
				BinaryProtocol.EncodeRemoteStruct(w, st);
			return w.buff.ToArray();
		}

		/// <summary>
		/// A reply or push, type 0: u8 0 | i32 N | i32 flag 0 | i32 bodyLen | i16 id | i16 err | struct
		/// [| i32 state, game server only]. An error reply carries no struct.
		/// </summary>
		public static byte[] Frame(int msgId, int err, byte[] structBytes, int? state)
		{
			GBinaryWriter body = new GBinaryWriter();
			body.WriteShort(msgId);
			body.WriteShort(err);
			if (err == 0)
				body.WriteBytes(structBytes);
			GBinaryWriter w = new GBinaryWriter();
			w.WriteByte(0);
			w.WriteInt32(8 + body.buff.Count + (state.HasValue ? 4 : 0));
			w.WriteInt32(0);
			w.WriteInt32(body.buff.Count);
			w.buff.AddRange(body.buff);
			if (state.HasValue)
				w.WriteInt32(state.Value);
			return w.buff.ToArray();
		}

		static bool ReadFully(Stream s, byte[] buff)
		{
			int off = 0;
			while (off < buff.Length)
			{
				int n = s.Read(buff, off, buff.Length - off);
				if (n <= 0)
					return false;
				off += n;
			}
			return true;
		}
	}
}
