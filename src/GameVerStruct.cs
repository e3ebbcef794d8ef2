/// <summary>
/// A client version such as "1.0.3": major, minor and patch.
/// </summary>
public class GameVerStruct
{
	public int major = 0;
	public int minor = 0;
	public int patch = 0;

	public GameVerStruct(string ver)
	{
		string[] parts = ver.Split('.');
		if (parts.Length > 0)
		{
			major = int.Parse(parts[0]);
		}
		if (parts.Length > 1)
		{
			minor = int.Parse(parts[1]);
		}
		if (parts.Length > 2)
		{
			patch = int.Parse(parts[2]);
		}
	}

	/// <summary>
	/// The number used in file names: "1.0.3" gives 10003.
	/// </summary>
	public int ToMarkInt()
	{
		return major * 10000 + minor * 100 + patch;
	}

	/// <summary>
	/// 0 when both are equal, above 0 when this one is newer, below 0 when it is older.
	/// </summary>
	public int isBiggerThan(GameVerStruct o)
	{
		if (major != o.major)
		{
			return major.CompareTo(o.major);
		}
		if (minor != o.minor)
		{
			return minor.CompareTo(o.minor);
		}
		return patch.CompareTo(o.patch);
	}

	public override string ToString()
	{
		return major + "." + minor + "." + patch;
	}
}
