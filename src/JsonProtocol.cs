/*
 * Converts message structs to and from positional JSON arrays with LitJson and frames outgoing
 * messages as bytes. Each IRemoteStruct exposes its fields as an ordered object array;
 * DecodeRemoteStruct first resets it with InitializeStruct, then replaces each slot, which holds a
 * type-tag string, a list or a nested struct, with the matching JSON element. EncodeRemoteStruct
 * walks the same slots in the same order, and DecodeRemoteMessage picks the struct to fill from
 * RemoteDecoders.messageDic by message id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using System.IO.Compression;
using GalleNo;
using System;

public class JsonProtocol
{
    public JsonProtocol()
    {
    }

    //方便以数组格式传输
    public static IRemoteStruct DecodeRemoteStruct(JsonData data, IRemoteStruct rstruct)
    {
        // i indexes the JSON array and rises once per field, so it always equals propIdx; JSON
        // elements past the last field are ignored.
        int i = 0;

        // Resetting restores the type tags that drive parsing; the passed instance is filled in
        // place and returned.
        rstruct.InitializeStruct();
        object value;
        IRemoteStruct structValue;
        // A nested-struct slot is decoded in place, or set to null when its JSON element is empty.
        for (int propIdx = 0; propIdx < rstruct.getFieldList.Length; propIdx++)
        {
            value = rstruct.getFieldList[propIdx];

            // Fewer JSON elements than fields throws, naming the struct type and the index.
            if (i > data.Count - 1)
                throw new System.Exception("消息读到文件尾:" + rstruct.GetType() + " id:" + i + " key:" + propIdx);

            // 处理List<T>
            if (value is IList)
            {
                IList list = value as IList;

                for (int j = 0; j < data[i].Count; j++)
                {
                    structValue = rstruct.CreateListValueST(i);

                    // With no element struct, only JSON strings and ints are added; elements of
                    // other kinds are left out.
                    if (null == structValue)
                    {
                        Debug.LogWarning("这里消息解析器需要修改，常量数组解析有错");

                        if (data[i][j].IsString)
                            list.Add((string)data[i][j]);
                        else if (data[i][j].IsInt)
                            list.Add((int)data[i][j]);

                        continue;
                    }


                    DecodeRemoteStruct(data[i][j], structValue);
                    list.Add(structValue);
                }

                rstruct.getFieldList[propIdx] = value;
            }
            else if (!(value is IRemoteStruct))
            {
                string valueString = value as string;

                // "Array.long" splits into Array and long; the part after the dot picks the list
                // type, and unknown names become string lists.
                string[] fieldValues = valueString.Split(new char[] { '.' });
                if (fieldValues.Length > 1)
                {
                    IList list;
                    switch (fieldValues[1])
                    {
                        case "int": list = new List<int>(); break;
                        case "double": list = new List<double>(); break;
                        case "long": list = new List<long>(); break;
                        default: list = new List<string>(); break;
                    }

                    for (int j = 0; j < data[i].Count; j++)
                    {
                        switch (fieldValues[1])
                        {
                            case "int": list.Add((int)data[i][j]); break;
                            case "double": list.Add(double.Parse(data[i][j].ToString())); break;
                            // Parsing the text form turns any JSON number token into the target
                            // type, so 5 becomes 5L.
                            case "long": list.Add(long.Parse(data[i][j].ToString())); break;
                            default: list.Add((string)data[i][j]); break;
                        }
                    }
                    rstruct.getFieldList[propIdx] = list;
                }
                else
                {
                    // Conversion errors are rethrown with the struct type, field index, tag and
                    // raw JSON value.
                    try
                    {
                        switch ((string)value)
                        {
                            case "int": rstruct.getFieldList[propIdx] = (int)data[i]; break;
                            case "double": rstruct.getFieldList[propIdx] = double.Parse(data[i].ToString()); break; ;
                            case "long": rstruct.getFieldList[propIdx] = long.Parse(data[i].ToString()); break;
                            default: rstruct.getFieldList[propIdx] = (string)data[i]; break;
                        }
                    }
                    catch (System.Exception e)
                    {
                        throw new System.Exception(e.Message + "\n解析格式出现异常:" + rstruct.GetType() + "." + propIdx + "<" + value + "> 值为:" + data[i]);
                    }

                }

            }
            else
            {
                //处理容器结构
                structValue = (IRemoteStruct)rstruct.getFieldList[propIdx];

                //处理值为null的容器结构
                if (data[i].Count == 0)
                    rstruct.getFieldList[propIdx] = null;
                else
                    DecodeRemoteStruct(data[i], structValue);
            }


            i++;
        }

        return rstruct;
    }

    //方便以数组格式传输EncodeRemoteStruct
    public static object[] EncodeRemoteStruct(IRemoteStruct rstruct)
    {
        // Produces one element per field in slot order, the order DecodeRemoteStruct reads; nested
        // structs become nested arrays and a null slot becomes null.
        int arrayLen = rstruct.getFieldList.Length;

        object[] data = new object[arrayLen];

        int writeIdx = 0;
        for (int i = 0; i < arrayLen; i++)
        {
            object value = rstruct.getFieldList[i];

            //处理List<T>
            if (value is IList)
            {
                IList list = value as IList;
                // Struct elements of a list are encoded recursively; other elements pass through
                // as they are.
                object[] valueData = new object[list.Count];
                for (int k = 0; k < list.Count; k++)
                {
                    if (list[k] is IRemoteStruct)
                        valueData[k] = EncodeRemoteStruct(list[k] as IRemoteStruct);
                    else
                        valueData[k] = list[k];
                }

                data[writeIdx] = valueData;
            }
            else if (!(value is IRemoteStruct))
            {
                //处理结构体列表
                data[writeIdx] = value;
            }
            else
            {
                //处理容器结构
                data[writeIdx] = EncodeRemoteStruct((IRemoteStruct)value);
            }

            writeIdx++;
        }
        return data;
    }

    // 解析收到的消息 
    public static RemoteMessageVO DecodeRemoteMessage(GBinaryReader msgPack, int bodylen, bool iscompress)
    {
        // Reads bodylen bytes as plain or compressed text; the JSON is expected as [msgId,
        // errorCode, payload].
        string ret = string.Empty;
        if (!iscompress)
            ret = msgPack.ReadString(bodylen);
        else
            ret = msgPack.ReadZipString(bodylen);

        Debug.Log("gs2c:" + ret);

        JsonData jd = null;

        jd = JsonMapper.ToObject(new JsonReader(ret));

        int msgId = (int)jd[0];

        int errorCode = (int)jd[1];
        IRemoteStruct msgData = null;

        // Built with a null payload, so MsgData is assigned after decoding; an unregistered id
        // returns it with MsgData null.
        RemoteMessageVO msgVO = new RemoteMessageVO(msgId, errorCode, msgData);

        if (!RemoteDecoders.messageDic.ContainsKey(msgId))
        {
            Debug.Log("no registed msgid:" + msgId);
            return msgVO;
        }

        IRemoteMessage rm = RemoteDecoders.messageDic[msgId];

        // A nonzero error code skips jd[2], leaving MsgData null.
        if (errorCode == 0)
        {
            msgData = DecodeRemoteStruct(jd[2], rm.CreatMsgStruct());
        }

        msgVO.MsgData = msgData;

        return msgVO;
    }

    // 发送消息编码
    public static byte[] EncodeRemoteMessage(IRemoteSender sender)
    {
        // For new C2GSChatAsk("hi", 1) this gives ["hi",1], wrapped next as [600,["hi",1]].
        string ret = JsonMapper.ToJson(EncodeRemoteStruct(sender));
        //把消息ID数据插到json串的中括号起始位置
        ret = "[" + sender.msgId + "," + ret + "]";

        byte[] jsonBytes = System.Text.Encoding.UTF8.GetBytes(ret);


        GBinaryWriter writer = new GBinaryWriter();

        // Frame: four 0xFF bytes, the UTF-8 byte length as a big-endian int, then the JSON;
        // "[6001,[]]" is 9 bytes, giving a 17-byte frame.
        writer.WriteUint(0xFFFFFFFF);

        writer.WriteInt32(jsonBytes.Length);

        writer.WriteBytes(jsonBytes);


        return writer.buff.ToArray();
    }

}
