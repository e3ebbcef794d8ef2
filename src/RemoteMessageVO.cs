/*
 * Holds one received message: id, error code and decoded payload; State and reader are not set by
 * the constructor.
 */
using GalleNo;

public class RemoteMessageVO
{
    public int MsgId;
    public int ErrorCode;
    public int State;
    public IRemoteStruct MsgData;
    public GBinaryReader reader;

    public RemoteMessageVO(int msgId, int errorCode, IRemoteStruct msgData)
    {
        MsgId = msgId;
        this.ErrorCode = errorCode;
        MsgData = msgData;
    }
}
