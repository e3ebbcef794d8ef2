// Stand-in for UnityEngine.TextAsset: the bytes of a text file from Resources or an AssetBundle.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] data;

		public TextAsset() : this(string.Empty, new byte[0]) { }

		public TextAsset(string text) : this(string.Empty, Encoding.UTF8.GetBytes(text)) { }

		internal TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			data = bytes;
		}

		public byte[] bytes { get { return data; } }

		public string text { get { return Encoding.UTF8.GetString(data); } }

		public override string ToString()
		{
			return text;
		}
	}
}
