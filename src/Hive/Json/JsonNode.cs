/*
 * Wraps System.Text.Json elements in read-only nodes. ParseJsonString parses text and clones the
 * root element, and Wrap picks JsonArray, JsonObject or a plain JsonNode by the value kind. The
 * Opt readers look a key up on an object node through TryGet, which succeeds only when the value
 * has the kind asked for. Array indexing wraps each element in the same way.
 */
namespace Hive.Json
{
	using System.Text.Json;

	/// <summary>
	/// A read-only JSON value. The Opt readers return the fallback when the key is missing or
	/// holds another kind of value.
	/// </summary>
	public class JsonNode
	{
		protected readonly JsonElement element;

		protected JsonNode(JsonElement element)
		{
			this.element = element;
		}

		public static JsonNode ParseJsonString(string json)
		{
			using (JsonDocument document = JsonDocument.Parse(json)) {
				// Clone detaches the element from the document, which is disposed when the using
				// block ends; without it, later reads of the element would fail.
				return Wrap(document.RootElement.Clone());
			}
		}

		internal static JsonNode Wrap(JsonElement element)
		{
			switch (element.ValueKind) {
			case JsonValueKind.Array: return new JsonArray(element);
			case JsonValueKind.Object: return new JsonObject(element);
			}
			return new JsonNode(element);
		}

		/// <summary>
		/// The string this value holds, or null.
		/// </summary>
		public string AsString
		{
			get {
				return element.ValueKind == JsonValueKind.String ? element.GetString() : null;
			}
		}

		private bool TryGet(string key, JsonValueKind kind, out JsonElement value)
		{
			value = default(JsonElement);
			// Non-object nodes give false before TryGetProperty is reached, because TryGetProperty
			// throws on anything but an object.
			return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out value) &&
				value.ValueKind == kind;
		}

		public int OptInt32(string key, int fallback = 0)
		{
			JsonElement value;
			int result;
			// A number outside the Int32 range or with a fraction, such as 2.5, fails TryGetInt32
			// and gives the fallback.
			return TryGet(key, JsonValueKind.Number, out value) && value.TryGetInt32(out result) ? result : fallback;
		}

		public float OptSingle(string key, float fallback = 0f)
		{
			JsonElement value;
			return TryGet(key, JsonValueKind.Number, out value) ? value.GetSingle() : fallback;
		}

		public string OptString(string key, string fallback = null)
		{
			JsonElement value;
			return TryGet(key, JsonValueKind.String, out value) ? value.GetString() : fallback;
		}

		public JsonArray OptArray(string key)
		{
			JsonElement value;
			return TryGet(key, JsonValueKind.Array, out value) ? new JsonArray(value) : null;
		}

		public JsonObject OptObject(string key)
		{
			JsonElement value;
			return TryGet(key, JsonValueKind.Object, out value) ? new JsonObject(value) : null;
		}
	}

	public class JsonArray : JsonNode
	{
		internal JsonArray(JsonElement element) : base(element)
		{
		}

		public int Count
		{
			get {
				return element.GetArrayLength();
			}
		}

		public JsonNode this[int index]
		{
			get {
				return Wrap(element[index]);
			}
		}
	}

	public class JsonObject : JsonNode
	{
		internal JsonObject(JsonElement element) : base(element)
		{
		}
	}
}
