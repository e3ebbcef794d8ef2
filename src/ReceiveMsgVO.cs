/// <summary>
/// One received frame: the type byte of its header and the bytes after the length.
/// </summary>
public class ReceiveMsgVO
{
	public int msgTpye;
	public byte[] msgBytes;
}
