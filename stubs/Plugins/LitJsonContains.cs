// Adapter over the served LitJson: the JsonData.Contains(key) that the older Unity fork had.
using System.Collections;

namespace LitJson
{
	public static class JsonDataExtensions
	{
		public static bool Contains(this JsonData d, string key) => ((IDictionary)d).Contains(key);
	}
}
