using LitJson;
using UnityEngine;

/// <summary>
/// What the build itself carries: its version, resource version and channel, read once from
/// Resources config/settings.
/// </summary>
public class ClientInfo
{
	private static ClientInfo _instance = null;

	public GameVerStruct version;
	public int resVersion;
	public string channelId;

	private ClientInfo()
	{
		TextAsset settings = Resources.Load("config/settings") as TextAsset;
		JsonData json = JsonMapper.ToObject(settings.text);
		version = new GameVerStruct((string)json["version"]);
		resVersion = (int)json["resVersion"];
		channelId = (string)json["channelId"];
	}

	public static ClientInfo Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ClientInfo();
			}
			return _instance;
		}
	}
}
