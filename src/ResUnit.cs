/// <summary>
/// One entry of the resource registry: path, the resource version that changed it last, and type.
/// </summary>
public class ResUnit
{
	public string clearPath;
	public int version;
	public string type;
}
