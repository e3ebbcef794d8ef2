/*
 * Converts between message objects and the binary wire format used by both socket clients. A
 * message struct describes itself through getFieldList. On decode, each entry is a template
 * telling what to read; on encode, each entry is the value to write. Fields go in list order, with
 * no tags or names on the wire. DecodeRemoteMessage reads the id and error header and looks up the
 * struct factory in RemoteDecoders.messageDic; EncodeRemoteMessage and NewEncodeRemoteMessage wrap
 * an encoded body in one of two outgoing frames.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Net.Sockets;
using UnityEngine;
using Ionic.Zlib;
using GalleNo;
using LitJson;



public class BinaryProtocol
{
    /// <summary>
    /// Shared pool of 35-slot string arrays; an array that has been handed out is gone from the
    /// pool until it is put back.
    /// </summary>
    private static Queue<string[]> stringListPool = new Queue<string[]>();
    public BinaryProtocol()
    {
    }


    /// <summary>
    /// When the pool is empty it is refilled with five new arrays before one is taken, so a caller
    /// always gets an array.
    /// </summary>
    public static string[] getStringListFromPool()
    {
        if (stringListPool.Count == 0)
            for (int i = 0; i < 5; i++)
                stringListPool.Enqueue(new string[35]);
        return stringListPool.Dequeue();
    }

    /// <summary>
    /// Adds the array back as it is: contents are not cleared and its length is not checked, so a
    /// later taker may see old values.
    /// </summary>
    public static void putBackStringlistToPool(string[] list)
    {
        stringListPool.Enqueue(list);
    }


    /// <summary>
    /// InitializeStruct fills getFieldList with templates, and each entry is then replaced by, or
    /// filled with, the value read from the reader, in field order. There are four template kinds:
    /// an IList is filled with sub-structs, a nested IRemoteStruct is decoded in place, a plain
    /// type name reads one value, and a name with a dot reads a list of primitives.
    /// </summary>
    public static IRemoteStruct DecodeRemoteStruct(GBinaryReader reader, IRemoteStruct rstruct)
    {
        // blcount always equals the field index i and tells CreateListValueST which field's list
        // element to build.
        int blcount = 0;
        rstruct.InitializeStruct();
        
        object f = null;
        int l =  rstruct.getFieldList.Length;
        for (int i = 0; i < l; i++)
        {
			
            f = rstruct.getFieldList[i];
			
                    if (f is IList)
                    {
                        IList lst = f as IList;
                        // Every list is preceded by a signed 16-bit count; a count that reads as
                        // negative gives an empty list.
                        int listcount = reader.ReadShort();
                        for (int n = 0; n < listcount; n++)
                        {
                            IRemoteStruct lsin = rstruct.CreateListValueST(blcount);
                            // A null element from the factory is logged, and that element is left
                            // out of the list.
                            if (lsin == null)
                            {
                                UnityEngine.Debug.LogError("这里消息解析器需要修改，常量数组解析有错");
                            }
                            else
                            {
							DecodeRemoteStruct(reader, lsin);
							lst.Add(lsin);
							
							
                            }
                        }
                        rstruct.getFieldList[i] = f;
                    }
                    else if (!(f is IRemoteStruct))
                    {
                        //做短类型兼容
                        string valueString = f as string;
                        // A template such as "x.int" splits into two parts and names a list whose
                        // element type is the second part. "int", "long" and "short" pick those
                        // types, and anything else reads UTF-8 strings. For example, "x.short"
                        // followed by count bytes 00 02 reads two 16-bit values into a
                        // List<short>.
                        string[] fieldValues = valueString.Split('.');
                        if (fieldValues.Length > 1)
                        {
                            IList lst;
                            switch (fieldValues[1])
                            {
                                case "int": lst = new List<int>();
                                    break;
                                case "long": lst = new List<long>();
                                    break;
                                case "short": lst = new List<Int16>();
                                    break;
                                default: lst = new List<string>();
                                    break;
                            }
                            int listcount = reader.ReadShort();
                            if (fieldValues[1] == "int")
                            {
                                for (int n = 0; n < listcount; n++)
                                {
                                    lst.Add(reader.ReadInt32());
                                }
                            }
                            else if (fieldValues[1] == "long")
                            {
                                for (int n = 0; n < listcount; n++)
                                {
                                    lst.Add(reader.ReadLong());
                                }
                            }
                            else if (fieldValues[1] == "short")
                            {
                                for (int n = 0; n < listcount; n++)
                                {
                                    lst.Add(reader.ReadShort());
                                }
                            }
                            else
                            {
                                for (int n = 0; n < listcount; n++)
                                {
                                    lst.Add(reader.ReadUTF8String());
                                }
                            }

                            rstruct.getFieldList[i] = lst;
                        }
                        else
                        {
                            // A one-part template reads one value; any name other than int, long
                            // or short reads a length-prefixed UTF-8 string.
                            switch ((string)f)
                            {
                                case "int": rstruct.getFieldList[i] = reader.ReadInt32();
                                    break;
                                case "long": rstruct.getFieldList[i] = reader.ReadLong();
                                    break;
                                case "short": rstruct.getFieldList[i] = reader.ReadShort();
                                    break;
                                default: rstruct.getFieldList[i] = reader.ReadUTF8String();
                                    break;
                            }
                        }

                    }
                    else
                    {
                        // Nested structs are decoded into the existing object, so the field entry
                        // keeps its reference.
                        IRemoteStruct subrs = (IRemoteStruct)rstruct.getFieldList[i];
                        DecodeRemoteStruct(reader, subrs);  
                    }
			
            blcount++;
        }
        return rstruct;
    }

    /// <summary>
    /// Writes the fields in list order, in the same layout DecodeRemoteStruct reads: lists get a
    /// 16-bit count and then their elements, and nested structs are written inline. A value or list
    /// element whose runtime type is not int, short, long, string or IRemoteStruct writes no bytes,
    /// though it still counts toward its list's count.
    /// </summary>
    public static GBinaryWriter EncodeRemoteStruct(GBinaryWriter writer, IRemoteStruct rstruct)
    {
        int blcount = 0;
        int infolen = rstruct.getFieldList.Length;
        object f;
        for (int i = 0; i < infolen; i++)
        {
            f = rstruct.getFieldList[i];
            if (f is IList)
            {
                IList lst = f as IList;
                writer.WriteShort(lst.Count);
                for (int j = 0; j < lst.Count; j++)
                {
                    if (lst[j] is IRemoteStruct)
                    {
                        IRemoteStruct irs = (IRemoteStruct)lst[j];
                        EncodeRemoteStruct(writer, irs);
                    }
                    else if (lst[j].GetType() == typeof(int))
                    {
                        writer.WriteInt32((int)lst[j]);
                    }
                    else if (lst[j].GetType() == typeof(short))
                    {
                        writer.WriteShort((short)lst[j]);
                    }
                    else if (lst[j].GetType() == typeof(long))
                    {
                        writer.WriteInt64((long)lst[j]);
                    }
                    else if (lst[j].GetType() == typeof(string))
                    {
                        writer.WriteUTF8String((string)lst[j]);
                    }
                }
            }
            else if (!(f is IRemoteStruct))
            {
                if (f.GetType() == typeof(int))
                {
                    writer.WriteInt32((int)f);
                }
                else if (f.GetType() == typeof(short))
                {
                    writer.WriteShort((short)f);
                }
                else if (f.GetType() == typeof(long))
                {
                    writer.WriteInt64((long)f);
                }
                else if (f.GetType() == typeof(string))
                {
                    writer.WriteUTF8String((string)f);
                }
            }
            else
            {
                EncodeRemoteStruct(writer, (IRemoteStruct)f);
            }
            blcount++;
        }
        return writer;
    }


	public static RemoteMessageVO DecodeRemoteMessage (GBinaryReader msgPack, int bodylen, bool iscompress)
	{
		// A compressed body is the next bodylen bytes; they are gunzipped into a new reader, and
		// everything after this reads from that reader.
		if (iscompress) {
			msgPack = new GBinaryReader(msgPack.readGzipBytesDecompress(bodylen));
		}
		
		// Start of the message id, used below to move the reader to the end of the body.
		int pacrstartPos = msgPack.position;
		
		int msgid = msgPack.ReadShort ();
		int errorCode = msgPack.ReadShort ();
				
		IRemoteStruct msgStruct = null;
		
		RemoteMessageVO rmessage = new RemoteMessageVO (msgid, errorCode, msgStruct);
		// Message 5010 is not decoded here: the reader is handed over positioned just after the id
		// and error code, and MsgData stays null.
		if (msgid == 5010) {
            rmessage.reader = msgPack;
		    return rmessage;
		}

		// An unregistered id returns with null MsgData and the reader left just after the 4-byte
		// id and error header.
		if (RemoteDecoders.messageDic.ContainsKey (msgid)) {
			IRemoteMessage msgRebyte = RemoteDecoders.messageDic [msgid];
			// With a non-zero error code the body is not read and MsgData stays null.
			if (errorCode == 0) {
				msgStruct = BinaryProtocol.DecodeRemoteStruct (msgPack, msgRebyte.CreatMsgStruct());
			}
		} else {
			Debug.Log ("no registed msgid:" + msgid);
			return rmessage;
		}
		rmessage.MsgData = msgStruct;
		
		int datalen = bodylen;
		
		// Moves past the body however much the struct consumed. For an uncompressed body this puts
		// the caller's reader at the end of the body, e.g. 1 + 19 = 20. For a compressed one the
		// caller's reader is already there, since ReadBytes consumed bodylen bytes, and this line
		// moves only the new reader.
		msgPack.position = pacrstartPos + datalen;
		
		return rmessage;
	}
	/// <summary>
	/// Frame: a 0 byte, an Int32 length, an Int32 compression code written as 0, the 16-bit msgId,
	/// then the body. The length counts everything after itself: 4 + 2 + body. For example, a
	/// 10-byte body gives length 16 and a 21-byte frame.
	/// </summary>
	public static byte[] EncodeRemoteMessage (IRemoteSender sender)
	{
        GBinaryWriter msgWriter = new GBinaryWriter();
        msgWriter = BinaryProtocol.EncodeRemoteStruct(msgWriter, sender);

		int bodylen = msgWriter.buff.Count;

		GBinaryWriter outMsg = new GBinaryWriter ();
		outMsg.WriteByte (0);
		
		outMsg.WriteInt32 (bodylen + 6);
		int zipCode = 0x00;
		
		outMsg.WriteInt32 (zipCode);
		outMsg.WriteShort (sender.msgId);
		outMsg.WriteBytes (msgWriter.buff.ToArray ());
        ClientSocketState.clearState();
		return outMsg.buff.ToArray ();

	
	}

    /// <summary>
    /// Shorter frame that starts with byte 1 and has no compression code, so the length is 2 +
    /// body. For example, a 10-byte body gives length 12 and a 17-byte frame. GameServer uses it
    /// for msgIds 5003 and 5004.
    /// </summary>
    public static byte[] NewEncodeRemoteMessage(IRemoteSender sender)
    {
        GBinaryWriter msgWriter = new GBinaryWriter();
        msgWriter = BinaryProtocol.EncodeRemoteStruct(msgWriter, sender);

        int bodylen = msgWriter.buff.Count;

        GBinaryWriter outMsg = new GBinaryWriter();
        outMsg.WriteByte(1);
        //length = 2+bodylen
        outMsg.WriteInt32(bodylen + 2);
        outMsg.WriteShort(sender.msgId);
        outMsg.WriteBytes(msgWriter.buff.ToArray());
        ClientSocketState.clearState();
        return outMsg.buff.ToArray();
    }

}
