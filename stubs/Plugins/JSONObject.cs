// Stand-in for the JSONObject plug-in class (not the original library): parsing is handed to System.Text.Json;
// only the accessors the game's code calls. Anything that is not valid JSON reads as an empty object.
using System;
using System.Collections;
using System.Text.Json;

public class JSONObject
{
	private readonly JsonElement element;

	// the elements of an array, each as a JSONObject
	public ArrayList list = new ArrayList();

	public JSONObject(string json)
		: this(Parse(json))
	{
	}

	private JSONObject(JsonElement element)
	{
		this.element = element;
		if (element.ValueKind == JsonValueKind.Array) {
			foreach (JsonElement item in element.EnumerateArray())
				list.Add(new JSONObject(item));
		}
	}

	private static JsonElement Parse(string json)
	{
		try {
			using (JsonDocument doc = JsonDocument.Parse(json)) {
				return doc.RootElement.Clone();
			}
		}
		catch (Exception) {
			return Parse("{}");
		}
	}

	private bool TryGet(string key, out JsonElement value)
	{
		value = default(JsonElement);
		return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out value);
	}

	public JSONObject getObject(string key)
	{
		JsonElement value;
		return TryGet(key, out value) ? new JSONObject(value) : null;
	}

	public string getString(string key)
	{
		JsonElement value;
		if (!TryGet(key, out value) || value.ValueKind == JsonValueKind.Null)
			return string.Empty;
		return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
	}

	public int getInteger(string key)
	{
		return (int)getNumber(key);
	}

	public ulong getULong(string key)
	{
		return (ulong)getNumber(key);
	}

	private double getNumber(string key)
	{
		JsonElement value;
		double number;
		if (!TryGet(key, out value))
			return 0;
		if (value.ValueKind == JsonValueKind.Number)
			return value.GetDouble();
		return value.ValueKind == JsonValueKind.String && double.TryParse(value.GetString(), out number) ? number : 0;
	}

	public override string ToString()
	{
		return element.GetRawText();
	}
}
