/*
 * Holds one HTTP request: a relative URL and a JSON body that starts as an empty object.
 */
using UnityEngine;
using LitJson;

public class HttpSendMsgVO {
	public string msgurl = string.Empty;
    public JsonData json;
    public HttpSendMsgVO()
    {
        json = new JsonData();
        json.SetJsonType(JsonType.Object);
    }
}
