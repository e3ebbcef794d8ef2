/*
 * Passes raw UDP packets from another thread to Unity's main thread and dispatches them by opcode.
 * putUdpDataToQuene enqueues each byte array under a lock on this component. Update drains the
 * queue every frame, loads each packet into a shared GBinaryReader and reads a leading short as
 * the opcode. Most opcodes forward the reader through a Common.facade notification. The enter-room
 * reply becomes one of two notifications that carry no data, and opcodes without a case are
 * dropped.
 */
using UnityEngine;
using System.Collections;
using GalleNo;
using System.Collections.Generic;
using Game.FrameWork.Interfaces;


public class UdpMsgReceive : MonoBehaviour
{
    //已收数据队列。底层线程接收数据，添加数据；UI线程读取数据，处理数据；
    private Queue<byte[]> udpDataList = new Queue<byte[]>();
    //已完成数据帧。主线程来使用这个中间量，减少锁访问时间
    private GBinaryReader udpTempReader = new GBinaryReader(null);

    private int lastId = 0;

    void Update()
    {
        while(udpDataList.Count > 0)
        {
            byte[] data;
            lock (this)
            {
                data = udpDataList.Dequeue();
            }
            // Every packet reuses this one reader, so a listener that receives it below sees its
            // contents replaced when the next packet is loaded.
            udpTempReader.ResetBuf(data);

            // The opcode is the first short, so notified listeners read from just after it.
            int opcode = udpTempReader.ReadShort();

            switch(opcode)
            {
                case 10001:
                    updReceiveEnterRoom(udpTempReader);
                    break;

                case 10002:
                    Common.facade.SendNotification("udp_move_receive", udpTempReader);
                    break;

                case 10101:
                    Common.facade.SendNotification("udp_my_ammo_receive", udpTempReader);
                    break;
                case 10102:
                    Common.facade.SendNotification("udp_safe_area_warning_push", udpTempReader);
                    break;
                case 10103:
                    Common.facade.SendNotification("udp_plane_move_receive", udpTempReader);
                    break;
                case 10104:
                    Common.facade.SendNotification("mv_upd_receive_self_hp", udpTempReader);
                    break;
                case 20000:
                    Common.facade.SendNotification("udp_ping_pong_receive", udpTempReader);
                    break;
                case 10105:
                    Common.facade.SendNotification("udp_blink_cd_receive", udpTempReader);
                    break;

                default:
                    {

                    }
                    break;
            }
        }
    }
    private void updReceiveEnterRoom(GBinaryReader reader)
    {
        var errType = reader.ReadShort();   //必须先读错误码

        if (errType == 304 || errType == 605)   //房间已经结束或找不到房间
        {
            Common.facade.SendNotification("mv_room_has_end");
        }
        else
        {
            Common.facade.SendNotification("mv_upd_receive_enter_room");
        }
    }
    /// <summary>
    /// 接管数据闭包前的操作
    /// </summary>
    /// <param name="buf"></param>
    public void putUdpDataToQuene(byte[] buf)
    {
        // Uses the same lock as Update, guarding the queue between the receiving thread and the
        // main thread.
        lock (this)
        {
            udpDataList.Enqueue(buf);
        }


    }
}
