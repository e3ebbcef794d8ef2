// Stand-in for Unity's small engine types: Screen, Debug, Gizmos, LayerMask, enums, the Android bridge, ParticleSystem, UnityAction.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("[log] " + message); }
		public static void LogWarning(object message) { Console.WriteLine("[warn] " + message); }
		public static void LogError(object message) { Console.WriteLine("[error] " + message); }
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public struct LayerMask
	{
		public static int NameToLayer(string layerName) => layerName switch { "Default" => 0, "Ignore Raycast" => 2, "UI" => 5, _ => -1 };
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum Space { World, Self }

	// Nothing is simulated, so a particle system is never playing.
	public class ParticleSystem : Component
	{
		public bool isPlaying => false;
	}

	// The Android bridge: each call is logged; the device has no downloaded update package, an update
	// download, once asked for, reports its start, and the photo picker uploads the picture PHOTO_FILE
	// names (the blank placeholder by default).
	public class AndroidJavaObject : IDisposable
	{
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("[android] " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")");
			// The device's answers come back by UnitySendMessage to the object named MsgToUnity.
			switch (className + "." + methodName)
			{
				case "com.mm.kjsn.UpdateApkManager.isExistfile":
					EngineLoop.SendMessage("MsgToUnity", "IsApkFileExist", "false");
					break;
				case "com.mm.kjsn.UpdateApkManager.upToDateAPK":
					EngineLoop.SendMessage("MsgToUnity", "UploadApkProgress", "0");
					break;
				case "com.mm.kjsn.AndroidTools.openPhoto":
					// (appId, bucket, sign, fileId, quality, width): the picture is posted to the image
					// cloud under the file id asked for, and the cloud's answer is reported.
					Task.Run(() => UploadPhoto("http://" + args[1] + "-" + args[0] + ".image.myqcloud.com/" + args[3], (string)args[2]));
					break;
			}
		}
		public T Call<T>(string methodName, params object[] args) { Call(methodName, args); return default; }

		static async Task UploadPhoto(string url, string sign)
		{
			string result;
			try
			{
				string file = Environment.GetEnvironmentVariable("PHOTO_FILE") ?? Path.Combine(EngineLoop.ResourcesPath, "Img", "none", "none.png");
				var req = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, url) { Content = new System.Net.Http.ByteArrayContent(await File.ReadAllBytesAsync(file)) };
				req.Headers.TryAddWithoutValidation("Authorization", sign);
				using (var resp = await WWW.client.SendAsync(req))
				{
					result = await resp.Content.ReadAsStringAsync();
					if (!resp.IsSuccessStatusCode) throw new Exception((int)resp.StatusCode + " " + resp.ReasonPhrase);
				}
			}
			catch (Exception e)
			{
				result = "{\"code\":-1,\"message\":\"" + e.Message.Replace("\"", "'") + "\"}";
			}
			Console.WriteLine("[android] upload " + url + ": " + result);
			EngineLoop.SendMessage("MsgToUnity", "AndroidUploadPhotoResult", result);
		}
		public void Dispose() { }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);
}
