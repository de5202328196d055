// Replacement for the Boomlagoon.JSON library, handing on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace Boomlagoon.JSON
{
	public class JSONObject
	{
		readonly JsonElement element;

		internal JSONObject(JsonElement element) => this.element = element;

		public static JSONObject Parse(string json) => new JSONObject(JsonDocument.Parse(json).RootElement);

		/// <summary>
		/// A missing key throws here, from GetProperty; Boomlagoon's indexer gives null instead.
		/// </summary>
		public JSONValue this[string key] => new JSONValue(element.GetProperty(key));

		public IEnumerable<JSONValue> GetArray(string key) => element.GetProperty(key).EnumerateArray().Select(e => new JSONValue(e)).ToList();
	}

	public class JSONValue
	{
		readonly JsonElement element;

		internal JSONValue(JsonElement element) => this.element = element;

		public string Str => element.GetString();

		public JSONObject Obj => new JSONObject(element);
	}
}
