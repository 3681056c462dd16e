// Stand-in for the SimpleJson plug-in, handed on to System.Text.Json with public fields. An
// `object` field keeps the raw JSON: its ToString() is that JSON text.
using System.Text.Json;

namespace SimpleJson
{
	public static class SimpleJson
	{
		static readonly JsonSerializerOptions FOptions = new JsonSerializerOptions { IncludeFields = true };

		public static string SerializeObject(object json) => JsonSerializer.Serialize(json, json.GetType(), FOptions);

		public static T DeserializeObject<T>(string json) => JsonSerializer.Deserialize<T>(json, FOptions);
	}
}
