// Replacement of Unity Serializer's JSON calls for running the game's scripts here: hands on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace Serialization
{
	public static class UnitySerializer
	{
		public static string JSONSerialize(object item)
		{
			return JsonConvert.SerializeObject(item);
		}

		public static T JSONDeserialize<T>(string json)
		{
			return JsonConvert.DeserializeObject<T>(json);
		}

		public static void JSONDeserializeInto(string json, object item)
		{
			JsonConvert.PopulateObject(json, item);
		}
	}
}
