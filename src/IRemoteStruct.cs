/// <summary>
/// A message body for BinaryProtocol: the slots of getFieldList in wire order, and the element
/// CreateListValueST builds for a list slot.
/// </summary>
public interface IRemoteStruct
{
	object[] getFieldList { get; }

	void InitializeStruct();

	IRemoteStruct CreateListValueST(int propIdx);
}
